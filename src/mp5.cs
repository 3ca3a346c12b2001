/*
 * Acts as a weapon pickup. When a Player-tagged collider enters, it stores mp5 under arma in
 * PlayerPrefs, shows Mp5Model, hides the pistol and shotgun objects, and deactivates itself so it
 * fires only once.
 */
using System;
using UnityEngine;

[System.Serializable]
public class mp5 : MonoBehaviour
{
	public GameObject shootgun;
	public GameObject pistola;
	public GameObject Mp5Model;
	
	public mp5()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			PlayerPrefs.SetString("arma", "mp5");
			pistola.gameObject.SetActive(false);
			Mp5Model.gameObject.SetActive(true);
			this.shootgun.gameObject.SetActive(false);
			gameObject.SetActive(false);
		}
	}
	
	public virtual void Main()
	{
	}
}
