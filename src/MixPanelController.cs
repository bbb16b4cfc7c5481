/*
 * A persistent singleton that reports whether tracking is switched on. It judges this only by
 * whether the MixPanelTrackYes key exists in PlayerPrefs.
 */
using UnityEngine;

public class MixPanelController : MonoBehaviour
{
	public static string MixPanelTrackYes = "MixPanelTrackYes";
	public static bool isFirstTimeLaunch = false; 

	public static MixPanelController Instance { get; private set; }

	void Awake()
	{
		if (Instance)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}


	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey(MixPanelTrackYes))
		{
			Debug.Log("Mix panel launched once");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Returns true whenever the key is present, whatever value it holds. Nothing in this class
	/// writes that key.
	/// </summary>
	public static bool isMixPanelTracking()
	{
		if (PlayerPrefs.HasKey(MixPanelTrackYes))
		{
			return true;
		}
		return false;
	}

	public void CheckFirstTrack()
	{
	}

	public static void adTrackingVariable(string adVar)
	{
		Debug.Log("Mix Panel RV_OportunityPresented");
	}
	public static void roundsPlayed()
	{
	}

	public static void RVClicked()
	{
	}

	public static void Purchase(string name, float price, int tierVal)
	{
	}
}
