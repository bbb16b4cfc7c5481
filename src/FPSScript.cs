/*
 * Shows a smoothed frame time and frame rate in white text at the top left of the screen.
 */
using UnityEngine;

public class FPSScript : MonoBehaviour {

    float deltaTime = 0.0f;

    public FPSScript()
    {	
	}


    // Update is called once per frame
    void Update () {
        // This is an exponential moving average: each frame moves the estimate 10% toward the
        // latest frame time, so 0.016 followed by a 0.026 frame gives 0.017.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;


    }

     

    void OnGUI()
    {

        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h * 2 / 100);

        style.alignment = TextAnchor.UpperLeft;

        style.fontSize = h * 2 / 100;

        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);

    }
}
