/*
 * Drives a two-digit kill counter on the HUD by switching on one GameObject per digit, with tens
 * digits 0–3 and unit digits 0–9. Start runs a coroutine that waits one second, reads objetivo
 * from PlayerPrefs and, for objectives 4/10, 5/11 or 6/12, shows the bar, a zero reading and the
 * max10, max20 or max30 marker. atualizar is called from outside on each counted kill. It rereads
 * qtdInimigos from PlayerPrefs and hides every digit. dezenas then picks the tens digit and hands
 * the remainder to unidades.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class contadorInimigos : MonoBehaviour
{
	public GameObject max10;
	public GameObject max20;
	public GameObject max30;
	public GameObject UnitDigit0;
	public GameObject UnitDigit1;
	public GameObject UnitDigit2;
	public GameObject UnitDigit3;
	public GameObject UnitDigit4;
	public GameObject UnitDigit5;
	public GameObject UnitDigit6;
	public GameObject UnitDigit7;
	public GameObject UnitDigit8;
	public GameObject UnitDigit9;
	public GameObject TensDigit0;
	public GameObject TensDigit1;
	public GameObject TensDigit2;
	public GameObject TensDigit3;
	public GameObject TensDigit4;
	/// <summary>
	/// Last units value passed to unidades; only dezenas writes it.
	/// </summary>
	public int unidade;
	public GameObject barra;
	public int objetivo;
	
	public contadorInimigos()
	{
	}
	
	public virtual void Start()
	{
		StartCoroutine(iniciar());
	}
	
	public virtual IEnumerator iniciar()
	{
		yield return new WaitForSeconds(1);
		objetivo = PlayerPrefs.GetInt("objetivo");
		// Objectives outside 4–6 and 10–12 match none of these branches, so the counter stays
		// hidden.
		if (objetivo == 4 || objetivo == 10)
		{
			barra.gameObject.SetActive(true);
			UnitDigit0.gameObject.SetActive(true);
			TensDigit0.gameObject.SetActive(true);
			max10.gameObject.SetActive(true);
		}
		if (objetivo == 5 || objetivo == 11)
		{
			barra.gameObject.SetActive(true);
			UnitDigit0.gameObject.SetActive(true);
			TensDigit0.gameObject.SetActive(true);
			max20.gameObject.SetActive(true);
		}
		if (objetivo == 6 || objetivo == 12)
		{
			barra.gameObject.SetActive(true);
			UnitDigit0.gameObject.SetActive(true);
			TensDigit0.gameObject.SetActive(true);
			max30.gameObject.SetActive(true);
		}
	}
	
	public virtual void atualizar()
	{
		zerarDezena();
		zerarUnidade();
		dezenas(PlayerPrefs.GetInt("qtdInimigos"));
	}
	
	/// <summary>
	/// Example: quantidade 27 falls in 20–29, so TensDigit2 is shown and 7 goes to unidades. Values
	/// below 0 or above 39 match no branch, so every digit stays hidden after atualizar.
	/// </summary>
	public virtual void dezenas(int quantidade)
	{
		if (quantidade >= 0 && quantidade <= 9)
		{
			zerarDezena();
			TensDigit0.gameObject.SetActive(true);
			unidade = quantidade;
			unidades(unidade);
		}
		if (quantidade >= 10 && quantidade <= 19)
		{
			zerarDezena();
			TensDigit1.gameObject.SetActive(true);
			unidade = quantidade - 10;
			unidades(unidade);
		}
		if (quantidade >= 20 && quantidade <= 29)
		{
			zerarDezena();
			TensDigit2.gameObject.SetActive(true);
			unidade = quantidade - 20;
			unidades(unidade);
		}
		if (quantidade >= 30 && quantidade <= 39)
		{
			zerarDezena();
			TensDigit3.gameObject.SetActive(true);
			unidade = quantidade - 30;
			unidades(unidade);
		}
	}
	
	/// <summary>
	/// Each branch clears all unit digits before showing one, so exactly one is visible for 0–9.
	/// Any other value changes nothing.
	/// </summary>
	public virtual void unidades(int unidad)
	{
		if (unidad == 0)
		{
			zerarUnidade();
			UnitDigit0.gameObject.SetActive(true);
		}
		if (unidad == 1)
		{
			zerarUnidade();
			UnitDigit1.gameObject.SetActive(true);
		}
		if (unidad == 2)
		{
			zerarUnidade();
			UnitDigit2.gameObject.SetActive(true);
		}
		if (unidad == 3)
		{
			zerarUnidade();
			UnitDigit3.gameObject.SetActive(true);
		}
		if (unidad == 4)
		{
			zerarUnidade();
			UnitDigit4.gameObject.SetActive(true);
		}
		if (unidad == 5)
		{
			zerarUnidade();
			UnitDigit5.gameObject.SetActive(true);
		}
		if (unidad == 6)
		{
			zerarUnidade();
			UnitDigit6.gameObject.SetActive(true);
		}
		if (unidad == 7)
		{
			zerarUnidade();
			UnitDigit7.gameObject.SetActive(true);
		}
		if (unidad == 8)
		{
			zerarUnidade();
			UnitDigit8.gameObject.SetActive(true);
		}
		if (unidad == 9)
		{
			zerarUnidade();
			UnitDigit9.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Hides tens digits 0–3 so the caller can then show a single one.
	/// </summary>
	public virtual void zerarDezena()
	{
		TensDigit0.gameObject.SetActive(false);
		TensDigit1.gameObject.SetActive(false);
		TensDigit2.gameObject.SetActive(false);
		TensDigit3.gameObject.SetActive(false);
	}
	
	public virtual void zerarUnidade()
	{
		UnitDigit0.gameObject.SetActive(false);
		UnitDigit1.gameObject.SetActive(false);
		UnitDigit2.gameObject.SetActive(false);
		UnitDigit3.gameObject.SetActive(false);
		UnitDigit4.gameObject.SetActive(false);
		UnitDigit5.gameObject.SetActive(false);
		UnitDigit6.gameObject.SetActive(false);
		UnitDigit7.gameObject.SetActive(false);
		UnitDigit8.gameObject.SetActive(false);
		UnitDigit9.gameObject.SetActive(false);
	}
	
	public virtual void Main()
	{
	}
}
