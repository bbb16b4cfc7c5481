using UnityEngine;

public class FPS60 : MonoBehaviour {

	// Use this for initialization
    public FPS60()
    {	
	}
	
	void Start () {
        // Asks for 60 frames per second for the whole app. It is set once at startup.
        Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
