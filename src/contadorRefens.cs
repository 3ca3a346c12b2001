/*
 * Shows a hostage counter on the HUD as one visible slot for each rescued count from 0 to 3. Start
 * runs a coroutine that waits one second, then for objectives 1/7, 2/8 or 3/9 shows the bar, slot
 * 0 and the max1, max2 or max3 marker. atualizar is called after each rescue. It hides all slots
 * and shows the one matching refem in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class contadorRefens : MonoBehaviour
{
	public GameObject max1;
	public GameObject max2;
	public GameObject max3;
	public GameObject Slot0;
	public GameObject Slot1;
	public GameObject Slot2;
	public GameObject Slot3;
	public GameObject barra;
	public int objetivo;
	
	public contadorRefens()
	{
	}
	
	public virtual void Start()
	{
		StartCoroutine(iniciar());
	}
	
	public virtual void atualizar()
	{
		Slot0.gameObject.SetActive(false);
		Slot1.gameObject.SetActive(false);
		Slot2.gameObject.SetActive(false);
		Slot3.gameObject.SetActive(false);
		// A refem value outside 0–3 leaves every slot hidden.
		if (PlayerPrefs.GetInt("refem") == 0)
		{
			Slot0.gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt("refem") == 1)
		{
			Slot1.gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt("refem") == 2)
		{
			Slot2.gameObject.SetActive(true);
		}
		if (PlayerPrefs.GetInt("refem") == 3)
		{
			Slot3.gameObject.SetActive(true);
		}
	}
	
	public virtual IEnumerator iniciar()
	{
		yield return new WaitForSeconds(1);
		objetivo = PlayerPrefs.GetInt("objetivo");
		if (objetivo == 1 || objetivo == 7)
		{
			barra.gameObject.SetActive(true);
			Slot0.gameObject.SetActive(true);
			max1.gameObject.SetActive(true);
		}
		if (objetivo == 2 || objetivo == 8)
		{
			barra.gameObject.SetActive(true);
			Slot0.gameObject.SetActive(true);
			max2.gameObject.SetActive(true);
		}
		if (objetivo == 3 || objetivo == 9)
		{
			barra.gameObject.SetActive(true);
			Slot0.gameObject.SetActive(true);
			max3.gameObject.SetActive(true);
		}
	}
	
	public virtual void Main()
	{
	}
}
