/*
 * Connects to Tenjin with tenjinKey when the component starts and again each time the app resumes
 * from pause. Its static helpers for rounds, ad clicks and purchases do no more than log or read
 * values locally.
 */
using UnityEngine;

public class TenjinController : MonoBehaviour
{
    public static string tenjinKey = "YOUR_TENJIN_API_KEY";
    void Start()
    {
        Tenjin instance = Tenjin.getInstance(tenjinKey);
        instance.Connect();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// pauseStatus is true when the app goes to the background, and nothing is done then. On false,
    /// which means the app has resumed, the session is connected again.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {

        }
        else
        {
            Tenjin instance = Tenjin.getInstance(tenjinKey);
            instance.Connect();
        }
    }
  
    public static void sendRoundsPlayed()
    {
        int tempRoundsPlayed = UserDefaultsHandler.getRoundsPlayed();
    }

    public static void BannerAdClicked()
    {
        Debug.Log(" TenjinController BannerAdClicked ");
    }

    public static void InterstialAdClicked()
    {
        Debug.Log(" TenjinController InterstialAdClicked ");
    }

    public static void appPurchased(string ProductId, string CurrencyCode, int Quantity, double UnitPrice)
    {
    }

    public static void appPurchasedRecepit(string ProductId, string CurrencyCode, int Quantity, double UnitPrice,string TransactionId , string Receipt)
    {
        Debug.Log(" TenjinController in app purchase receipt = "+Receipt);
    }

}
