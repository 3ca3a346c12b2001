/*
 * Keeps the device screen from dimming or sleeping once this component starts.
 */
using UnityEngine;

[System.Serializable]
public class dontSleep : MonoBehaviour
{
	public dontSleep()
	{
	}
	
	public virtual void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public virtual void Main()
	{
	}
}
