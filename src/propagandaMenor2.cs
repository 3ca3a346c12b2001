/*
 * Alternates two ad panels and links them to store pages. carrosel swaps between prop1 and prop2
 * every 4.2 seconds, ten times, and ends with prop2 shown. A click whose ray from the main camera
 * hits an object tagged rallyracing opens one page, as does baixarGame; baixarAqquario opens a
 * second page.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class propagandaMenor2 : MonoBehaviour
{
	public GameObject prop1;
	public GameObject prop2;
	
	public propagandaMenor2()
	{
	}
	
	public virtual void Start()
	{
		prop1.gameObject.SetActive(true);
		StartCoroutine(carrosel());
	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.tag == "rallyracing")
				{
					Application.OpenURL("market://details?id=com.examplelab.moto.racing.hd");
				}
			}
		}
	}
	
	public virtual IEnumerator carrosel()
	{
		// Even turns show prop1 and odd turns show prop2; the loop ends after turn 9, leaving
		// prop2 visible.
		int i = 0;
		while (i < 10)
		{
			if (i % 2 == 0)
			{
				prop1.gameObject.SetActive(true);
				prop2.gameObject.SetActive(false);
			}
			else
			{
				prop2.gameObject.SetActive(true);
				prop1.gameObject.SetActive(false);
			}
			yield return new WaitForSeconds(4.2f);
			i++;
		}
	}
	
	public virtual void baixarGame()
	{
		Application.OpenURL("market://details?id=com.examplelab.moto.racing.hd");
	}
	
	public virtual void baixarAqquario()
	{
		Application.OpenURL("market://details?id=com.examplestudio.aqquar.io");
	}
	
	public virtual void Main()
	{
	}
}
