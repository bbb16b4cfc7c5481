// Stand-in for the UI motion components (EMOpenCloseMotion, EMSimpleMotion): opening shows the
// object and closing hides it at once; a simple motion only prints its name.
using UnityEngine;

public class EMOpenCloseMotion : MonoBehaviour
{
	public void Open(bool forced)
	{
		gameObject.SetActive(true);
	}

	public void Close(bool forced)
	{
		gameObject.SetActive(false);
	}
}

public class EMSimpleMotion : MonoBehaviour
{
	public void PlayMotion()
	{
		PlayMotion("default");
	}

	public void PlayMotion(string motionName)
	{
		Engine.print("motion: " + name + " " + motionName);
	}
}
