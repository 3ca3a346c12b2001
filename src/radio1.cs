/*
 * Plays the Som clip once through this object's AudioSource each time a Player-tagged collider
 * enters its trigger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class radio1 : MonoBehaviour
{
	public AudioClip Som;
	
	public radio1()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			audio.PlayOneShot(Som);
		}
	}
	
	public virtual void Main()
	{
	}
}
