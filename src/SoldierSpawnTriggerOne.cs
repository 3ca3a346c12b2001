/*
 * Spawns two soldier prefabs, each at its spawn point's position and rotation, the first time an
 * object tagged Player enters this trigger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SoldierSpawnTriggerOne : MonoBehaviour
{
	public GameObject SpawnPoint7;
	public GameObject SpawnPoint8;
	public GameObject soldado7;
	public GameObject soldado8;
	/// <summary>
	/// Once set it stays true for the life of this component, so later Player entries spawn
	/// nothing.
	/// </summary>
	public bool criou;
	
	public SoldierSpawnTriggerOne()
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
				UnityEngine.Object.Instantiate(soldado7, SpawnPoint7.transform.position, SpawnPoint7.transform.rotation);
				UnityEngine.Object.Instantiate(soldado8, SpawnPoint8.transform.position, SpawnPoint8.transform.rotation);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
