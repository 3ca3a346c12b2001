/*
 * Handles an ad banner's two buttons: baixar opens a store page and hides Banner, while fechar
 * only hides it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class interstitial : MonoBehaviour
{
	public GameObject Banner;
	
	public interstitial()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void baixar()
	{
		Application.OpenURL("market://details?id=com.examplestudio.terryfire.beatup.shooting");
		Banner.SetActive(false);
	}
	
	public virtual void fechar()
	{
		Banner.SetActive(false);
	}
	
	public virtual void Main()
	{
	}
}
