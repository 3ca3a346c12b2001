/*
 * Acts as a weapon pickup. A Player-tagged collider entering stores shootgun under arma in
 * PlayerPrefs, shows ShotgunModel, hides the pistol and mp5 objects, and deactivates this pickup
 * so it fires only once.
 */
using System;
using UnityEngine;

[System.Serializable]
public class shootgun : MonoBehaviour
{
	public GameObject ShotgunModel;
	public GameObject pistola;
	public GameObject mp5;
	
	public shootgun()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			PlayerPrefs.SetString("arma", "shootgun");
			pistola.gameObject.SetActive(false);
			this.mp5.gameObject.SetActive(false);
			ShotgunModel.gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	public virtual void Main()
	{
	}
}
