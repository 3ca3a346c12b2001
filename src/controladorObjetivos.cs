/*
 * Runs a level's mission objective. Start reads objetivo from PlayerPrefs, resets the shared
 * qtdInimigos and refem keys to 0, and writes the mission text and a 0/N count. atualizarStatus
 * and atualizarTorres are called from outside once per counted kill, box or tower; they raise the
 * matching counter and refresh the text. Reaching the target starts finalizarFase. After timed
 * waits, that coroutine stores the unlocked phase in concluido, shows the accomplished panel,
 * plays a shot, disables the controls and asks sceneLoader to load fimgame.
 */
using UnityEngine.UI;
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class controladorObjetivos : MonoBehaviour
{
	public Text textoMissao;
	public Text textoContagem;
	/// <summary>
	/// Read once in Start; it picks both the mission text and which counter atualizarStatus
	/// advances.
	/// </summary>
	public int objetivo;
	public int qtdInimigos;
	public int qtdCaixa;
	public int qtdTorres;
	public GameObject controles;
	public AudioClip shot;
	public GameObject sceneLoader;
	public GameObject accomplished;
	
	public controladorObjetivos()
	{
	}
	
	public virtual void Start()
	{
		objetivo = PlayerPrefs.GetInt("objetivo");
		PlayerPrefs.SetInt("qtdInimigos", 0);
		PlayerPrefs.SetInt("refem", 0);
		if (objetivo == 1)
		{
			textoMissao.text = "Kill 15 Terrorists";
			textoContagem.text = "0/15";
		}
		if (objetivo == 2)
		{
			textoMissao.text = "Destroy 6 secret boxes";
			textoContagem.text = "0/6";
		}
		if (objetivo == 3)
		{
			textoMissao.text = "Kill 30 Terrorists";
			textoContagem.text = "0/30";
		}
		if (objetivo == 4)
		{
			textoMissao.text = "Destroy 12 secret boxes";
			textoContagem.text = "0/12";
		}
		if (objetivo == 5)
		{
			textoMissao.text = "Kill 40 terrorists";
			textoContagem.text = "0/40";
		}
		if (objetivo == 6)
		{
			textoMissao.text = "Destroy 18 secret  boxes";
			textoContagem.text = "0/18";
		}
		if (objetivo == 7)
		{
			textoMissao.text = "Destroy 3 towers";
			textoContagem.text = "0/3";
		}
	}
	
	/// <summary>
	/// Example: with objetivo 2 each call raises qtdCaixa, so the sixth call shows 6/6 and starts
	/// finalizarFase(3). Objective 7 and any other value not listed change nothing here.
	/// </summary>
	public virtual void atualizarStatus()
	{
		if (objetivo == 1)
		{
			qtdInimigos++;
			textoContagem.text = qtdInimigos.ToString() + "/15";
			// Uses == so only the call that reaches the target starts finalizarFase.
			if (qtdInimigos == 15)
			{
				StartCoroutine(finalizarFase(2));
			}
		}
		if (objetivo == 2)
		{
			qtdCaixa++;
			textoContagem.text = qtdCaixa.ToString() + "/6";
			if (qtdCaixa == 6)
			{
				StartCoroutine(finalizarFase(3));
			}
		}
		if (objetivo == 3)
		{
			qtdInimigos++;
			textoContagem.text = qtdInimigos.ToString() + "/30";
			if (qtdInimigos == 30)
			{
				StartCoroutine(finalizarFase(4));
			}
		}
		if (objetivo == 4)
		{
			qtdCaixa++;
			textoContagem.text = qtdCaixa.ToString() + "/12";
			if (qtdCaixa == 12)
			{
				StartCoroutine(finalizarFase(5));
			}
		}
		if (objetivo == 5)
		{
			qtdInimigos++;
			textoContagem.text = qtdInimigos.ToString() + "/40";
			if (qtdInimigos == 40)
			{
				StartCoroutine(finalizarFase(6));
			}
		}
		if (objetivo == 6)
		{
			qtdCaixa++;
			textoContagem.text = qtdCaixa.ToString() + "/18";
			if (qtdCaixa == 18)
			{
				StartCoroutine(finalizarFase(7));
			}
		}
	}
	
	/// <summary>
	/// Counts towers whatever objetivo is; the third call shows 3/3 and starts finalizarFase(8).
	/// </summary>
	public virtual void atualizarTorres()
	{
		qtdTorres++;
		textoContagem.text = qtdTorres.ToString() + "/3";
		if (qtdTorres == 3)
		{
			StartCoroutine(finalizarFase(8));
		}
	}
	
	/// <summary>
	/// faseLiberada is written to concluido. The shot sound plays about two seconds after the call,
	/// and the scene request goes out a second after that.
	/// </summary>
	public virtual IEnumerator finalizarFase(int faseLiberada)
	{
		yield return new WaitForSeconds(1);
		PlayerPrefs.SetInt("concluido", faseLiberada);
		accomplished.SetActive(true);
		yield return new WaitForSeconds(1);
		audio.PlayOneShot(shot);
		controles.SetActive(false);
		StartCoroutine(carregarFase("fimgame"));
	}
	
	public virtual IEnumerator carregarFase(string nome)
	{
		yield return new WaitForSeconds(1);
		// The SceneLoader on sceneLoader receives CarregarFase and loads the level.
		sceneLoader.SendMessage("CarregarFase", nome, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main()
	{
	}
}
