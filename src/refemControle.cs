/*
 * Acts as a hostage pickup. On Start it sets how many hostages the objective needs (1, 2 or 3 for
 * objectives 1/7, 2/8 or 3/9), and two seconds later resets refem in PlayerPrefs to 0. When the
 * player touches it, it raises refem, plays the rescue animation and sound, and refreshes the HUD
 * counter. Once refem reaches the target, it unlocks the next phase and loads fimgame. The pickup
 * destroys itself on every player touch.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class refemControle : MonoBehaviour
{
	public int refens;
	public int qtdRefens;
	public int qtdInimigos;
	public GameObject mulher;
	public AudioClip thanks;
	
	public refemControle()
	{
	}
	
	public virtual void Start()
	{
		StartCoroutine(zerar());
		int objetivo = PlayerPrefs.GetInt("objetivo");
		if (objetivo == 1 || objetivo == 7)
		{
			qtdRefens = 1;
		}
		if (objetivo == 2 || objetivo == 8)
		{
			qtdRefens = 2;
		}
		if (objetivo == 3 || objetivo == 9)
		{
			qtdRefens = 3;
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			if (PlayerPrefs.GetInt("refem") < qtdRefens)
			{
				refens = PlayerPrefs.GetInt("refem");
				refens++;
				mulher.animation.Play("came_up");
				audio.PlayOneShot(thanks);
				PlayerPrefs.SetInt("refem", refens);
				GameObject g = GameObject.Find("refens");
				((contadorRefens)g.GetComponent(typeof(contadorRefens))).atualizar();
			}
			if (PlayerPrefs.GetInt("refem") == qtdRefens)
			{
				liberarFase(PlayerPrefs.GetInt("objetivo"));
				Application.LoadLevel("fimgame");
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual IEnumerator zerar()
	{
		yield return new WaitForSeconds(2);
		PlayerPrefs.SetInt("refem", 0);
	}
	
	/// <summary>
	/// Unlocks the next phase by writing 1 under Fase plus that phase's number; for example,
	/// faseAtual 8 sets Fase9. Any other value unlocks nothing.
	/// </summary>
	public virtual void liberarFase(int faseAtual)
	{
		if (faseAtual == 1)
		{
			PlayerPrefs.SetInt("Fase" + 2, 1);
		}
		if (faseAtual == 2)
		{
			PlayerPrefs.SetInt("Fase" + 3, 1);
		}
		if (faseAtual == 3)
		{
			PlayerPrefs.SetInt("Fase" + 4, 1);
		}
		if (faseAtual == 7)
		{
			PlayerPrefs.SetInt("Fase" + 8, 1);
		}
		if (faseAtual == 8)
		{
			PlayerPrefs.SetInt("Fase" + 9, 1);
		}
		if (faseAtual == 9)
		{
			PlayerPrefs.SetInt("Fase" + 10, 1);
		}
	}
	
	public virtual void Main()
	{
	}
}
