/*
 * A persistent singleton that wraps VoodooSauce purchasing. Awake registers this object as the
 * purchase delegate, and the SDK then calls back into the OnInitialize and OnPurchase methods.
 * Purchase and RestorePurchase set the shared isRestoreStarted flag before handing off to the SDK.
 * A completed purchase with a non-null product id enables premium status.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchaser : MonoBehaviour, IPurchaseDelegate
{
	[System.Serializable]
	public struct CoinPack
	{
		public string productName;
		public string priceString;
		public int coinValue;
	}

	[Header("Name of planes  products")]
	public string[] Characters;

	/// <summary>
	/// The stored ad status is 1 while ads show and -1 once they are removed. A missing key reads
	/// as enabled.
	/// </summary>
	const string AD_REMOVE_STATUS_PPKEY = "EM_REMOVE_ADS";
	const int AD_ENABLED = 1;
	const int AD_DISABLED = -1;

	[Header("Name of Remove Ads products")]
    public string removeAds = "com.pellalio.vortex.removeads";
	public string unlockAll = "unlockAll";

	public static event System.Action<string> PurchasePlayerCompleted = delegate(string a) {  };

	public static InAppPurchaser Instance { get; private set; }
	/// <summary>
	/// This is true after RestorePurchase and cleared by Purchase, so it shows which kind of
	/// request was started last.
	/// </summary>
	public static bool isRestoreStarted = false;
	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}
	void Awake () {
		if(Instance)
        {
			Destroy(this.gameObject);
        }else
        {
			Instance = this;
			VoodooSauce.RegisterPurchaseDelegate (this);
			// Carries over an earlier ad removal. The PlayerPrefs flag is checked only when the
			// SDK does not already report premium.
			if (!VoodooSauce.IsPremium ()) {
				Debug.Log ("checking is premium member");
				if (IsAdRemoved ()) {
					Debug.Log ("marking old ad removes as premium member");
					VoodooSauce.EnablePremium ();
				}
			}
			DontDestroyOnLoad(this.gameObject);
		}
	}
	public  void Purchase (string productName) {
		isRestoreStarted = false;
		VoodooSauce.Purchase (productName);
    }
	public void OnInitializeSuccess()
	{
		Debug.Log("InAppPurchaser OnInitializeSuccess");
	}
	public static bool IsAdRemoved()
	{
		return PlayerPrefs.GetInt (AD_REMOVE_STATUS_PPKEY, AD_ENABLED) == AD_DISABLED;
	}
	public  void RestorePurchase()
	{
		isRestoreStarted = true;
		VoodooSauce.RestorePurchases();
	}

	public string getlocalizedUnlockAllPrice()
    {
		string price = null;
		if (price == null)
		{
			return "9.99$";
		}
		return price;
	}

	public string getlocalizedPlanePrice()
    {
		string price = null;
		if (price == null)
		{
			return "0.99$";
		}
		return price;
	}



	public  void OnInitializeFailure(InitializationFailureReason reason)
	{
		Debug.Log(" OnInitializeFailure failed reason = " + reason);
	}

	public  void OnPurchaseComplete(string productId)
	{
		Debug.Log(" OnPurchaseComplete productId = " + productId);

		if (productId != null)
		{
				VoodooSauce.EnablePremium();
		}
	}

	public  void OnPurchaseFailure(string productId, PurchaseFailureReason reason)
	{
		Debug.Log(" OnPurchaseFailure failed  product id = " + productId + " reason = " + reason.ToString());
	}
	private void OnShopPurchase(string name)
	{
		// The unlockAll id takes the all-characters save path. Any other name is saved as one
		// plane's lock status with the value 0.
		if (name.Equals(unlockAll))
		{
			UserDefaultsHandler.saveUnlockAllCharacters();
		}
		else
		{
			UserDefaultsHandler.savePlaneLockStatus(name, 0);
		}
	}

	void OnRestoreCompleted()
	{
	}

	
}
