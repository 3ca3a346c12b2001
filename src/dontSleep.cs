using UnityEngine;

[System.Serializable]
public class dontSleep : MonoBehaviour
{
	public dontSleep()
	{
	}
	
	public virtual void Start()
	{
		// -1 is Unity's SleepTimeout.NeverSleep.
		Screen.sleepTimeout = -1;
	}
	
	public virtual void Main()
	{
	}
}
