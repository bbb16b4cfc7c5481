/*
 * A Button that invokes onClick on every frame while it is held down, as well as the usual click
 * on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TapToStartButton : Button
{
	public void Update()
	{
		if (IsPressed())
		{
			onClick.Invoke();
		}
	}
}
