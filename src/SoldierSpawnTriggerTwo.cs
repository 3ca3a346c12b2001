/*
 * Works as a one-shot trigger: the first Player-tagged collider to enter creates soldado9,
 * soldado10 and soldado11, each at the position and rotation of its matching spawn point.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SoldierSpawnTriggerTwo : MonoBehaviour
{
	public GameObject SpawnPoint9;
	public GameObject SpawnPoint10;
	public GameObject SpawnPoint11;
	public GameObject soldado9;
	public GameObject soldado10;
	public GameObject soldado11;
	/// <summary>
	/// False until the first Player entry; once true, re-entering the trigger spawns nothing.
	/// </summary>
	public bool criou;
	
	public SoldierSpawnTriggerTwo()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if (!criou)
			{
				criou = true;
				UnityEngine.Object.Instantiate(soldado9, SpawnPoint9.transform.position, SpawnPoint9.transform.rotation);
				UnityEngine.Object.Instantiate(soldado10, SpawnPoint10.transform.position, SpawnPoint10.transform.rotation);
				UnityEngine.Object.Instantiate(soldado11, SpawnPoint11.transform.position, SpawnPoint11.transform.rotation);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
