using System;
using UnityEngine;

[System.Serializable]
public class SceneLoader : MonoBehaviour
{
	public SceneLoader()
	{
	}
	
	// Receives the CarregarFase message that controladorObjetivos sends when a mission ends.
	public virtual void CarregarFase(string nome)
	{
		Application.LoadLevel(nome);
	}
	
	public virtual void Main()
	{
	}
}
