/*
 * Rotates two ad panels and opens a store page when they are tapped. Start shows prop1 and starts
 * carrosel, which swaps prop1 and prop2 every four seconds for ten turns and ends with prop2
 * showing. Update casts a ray from the main camera on each click and opens the page only when it
 * hits an object tagged carracing. baixarGame opens the same page from a button.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class propagandaMenor : MonoBehaviour
{
	public GameObject prop1;
	public GameObject prop2;
	
	public propagandaMenor()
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
				if (hit.transform.tag == "carracing")
				{
					Application.OpenURL("market://details?id=com.examplegames.car.racing");
				}
			}
		}
	}
	
	public virtual IEnumerator carrosel()
	{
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
			yield return new WaitForSeconds(4);
			i++;
		}
	}
	
	public virtual void baixarGame()
	{
		Application.OpenURL("market://details?id=com.examplegames.car.racing");
	}
	
	public virtual void Main()
	{
	}
}
