/*
 * Loads the scene named menu as soon as this component starts.
 */
using System;
using UnityEngine;

[System.Serializable]
public class carregarJogo : MonoBehaviour
{
	public carregarJogo()
	{
	}
	
	public virtual void Start()
	{
		Application.LoadLevel("menu");
	}
	
	public virtual void Main()
	{
	}
}
