/*
 * Gives a box, tower or enemy a float health, vida, which drops by an amount set by the tag of the
 * trigger collider or particle system that hits it. Most hits also start efeitoDano, which briefly
 * turns the mesh plain white and then restores it. Once vida is no longer positive, morreu is set
 * and morreuInimigo runs. That method spawns the inimigoMorto replacement, notifies the objective
 * controller or kill counter found by object name, and destroys this object. Some tags also add
 * one to qtdInimigos in PlayerPrefs before notifying.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class danoObjetos : MonoBehaviour
{
	/// <summary>
	/// Remaining health; a single hit removes between 0.5 and 10 depending on the tag.
	/// </summary>
	public float vida;
	public GameObject inimigoMorto;
	/// <summary>
	/// Stops a second death notification when more hits arrive before the deferred Destroy takes
	/// effect.
	/// </summary>
	public bool morreu;
	public MeshRenderer skinned;
	public Texture texturaNormal;
	public Color corOriginal;
	public AudioClip meele;
	public bool caixaVermelha;
	public bool torre;
	public int objetivo;
	
	public danoObjetos()
	{
	}
	
	public virtual void Start()
	{
		objetivo = PlayerPrefs.GetInt("objetivo");
		// Caches the first MeshRenderer in this object or its children, plus its texture, which
		// efeitoDano puts back after the flash.
		skinned = (MeshRenderer)GetComponentInChildren(typeof(MeshRenderer));
		texturaNormal = skinned.material.mainTexture;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "balaPlayer")
		{
			StartCoroutine(efeitoDano());
			vida -= 1;
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					morreuInimigo();
				}
			}
		}
		if (other.tag == "bala_shotgun")
		{
			StartCoroutine(efeitoDano());
			vida -= 3;
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					morreuInimigo();
				}
			}
		}
		if (other.tag == "balaEric")
		{
			StartCoroutine(efeitoDano());
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					morreuInimigo();
				}
			}
			vida -= 1;
		}
		if (other.tag == "balaAssault")
		{
			StartCoroutine(efeitoDano());
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					morreuInimigo();
				}
			}
			vida -= 2;
		}
		if (other.tag == "meele")
		{
			StartCoroutine(efeitoDano());
			vida -= 0.5f;
			audio.PlayOneShot(meele);
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					morreuInimigo();
				}
			}
			vida -= 0.5f;
		}
		if (other.tag == "espada")
		{
			StartCoroutine(efeitoDano());
			vida -= 2;
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					morreuInimigo();
				}
			}
		}
		if (other.tag == "granada")
		{
			StartCoroutine(efeitoDano());
			audio.PlayOneShot(meele);
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					morreuInimigo();
				}
			}
			vida -= 4;
		}
		if (other.tag == "balaRocket")
		{
			// A rocket hit removes 10, so any vida of 10 or less ends on one hit.
			vida -= 10;
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					morreuInimigo();
				}
			}
		}
	}
	
	/// <summary>
	/// Particle hits arrive through this callback rather than through trigger events, so they are
	/// handled here.
	/// </summary>
	public virtual void OnParticleCollision(GameObject other)
	{
		if (other.tag == "amarela")
		{
			StartCoroutine(efeitoDano());
			audio.PlayOneShot(meele);
			vida -= 4;
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					morreuInimigo();
				}
			}
		}
		if (other.tag == "balaFlame")
		{
			StartCoroutine(efeitoDano());
			audio.PlayOneShot(meele);
			vida -= 0.5f;
			if (!(vida > 0))
			{
				if (!morreu)
				{
					morreu = true;
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					morreuInimigo();
				}
			}
		}
	}
	
	public virtual void morreuInimigo()
	{
		UnityEngine.Object.Instantiate(inimigoMorto, transform.position, transform.rotation);
		// Boxes count only toward box objectives 2, 4 and 6; on other objectives they just spawn
		// the replacement and vanish.
		if (caixaVermelha && (objetivo == 2 || objetivo == 4 || objetivo == 6))
		{
			GameObject g = GameObject.Find("Main Camera");
			((controladorObjetivos)g.GetComponent(typeof(controladorObjetivos))).atualizarStatus();
		}
		if (torre)
		{
			GameObject t = GameObject.Find("Main Camera");
			((controladorObjetivos)t.GetComponent(typeof(controladorObjetivos))).atualizarTorres();
		}
		// Anything else is an enemy: the HUD shows the kill count, and kill objectives count it.
		if (!caixaVermelha && !torre)
		{
			GameObject h = GameObject.Find("inimigos");
			((contadorInimigos)h.GetComponent(typeof(contadorInimigos))).atualizar();
			if (objetivo == 1 || objetivo == 3 || objetivo == 5)
			{
				GameObject k = GameObject.Find("Main Camera");
				((controladorObjetivos)k.GetComponent(typeof(controladorObjetivos))).atualizarStatus();
			}
		}
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual IEnumerator efeitoDano()
	{
		audio.PlayOneShot(meele);
		// With the texture cleared and the color set to white, the whole mesh flashes for 0.05
		// seconds, then the texture and corOriginal return.
		skinned.material.mainTexture = null;
		skinned.material.color = Color.white;
		yield return new WaitForSeconds(0.05f);
		skinned.material.mainTexture = texturaNormal;
		skinned.material.color = corOriginal;
	}
	
	public virtual void Main()
	{
	}
}
