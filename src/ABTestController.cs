/*
 * Debug helper that forces a cohort index on the VoodooSettings asset and reloads RootScene, or
 * jumps straight to the basic game scene; the three static strings are test key names.
 */
using UnityEngine;
using VoodooSauceInternal;

public class ABTestController : MonoBehaviour {
	public static string ABtest9_TopMeter = "ABtest9_TopMeter";
	public static string ABtest9_TopMeterReset = "ABtest9_TopMeterReset";
	public static string ABtest9_MoPub = "ABtest9_MoPub";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void setABTest(int idtest){
		VoodooSettings voodooSettings = Resources.Load<VoodooSettings>("VoodooSettings");
		// Stores the id offset by three, so idtest 0 writes cohort index 3, before RootScene is
		// reloaded.
		voodooSettings.DebugForcedCohort.index = idtest + 3;

		Application.LoadLevel ("RootScene");
	}

	public void playGameScene(){
		ScenePlayer.sceneBasicGame ();
	}
}
