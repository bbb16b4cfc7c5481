/*
 * Decides when to offer a currency multiplier. Each check counts as one game, and an offer is
 * allowed once enough games have passed while the gem balance sits in a band set by the character
 * price.
 */
using UnityEngine;

public class CurrencyMultiController : MonoBehaviour
{
    /// <summary>
    /// This field is static, so the count is shared and survives scene loads. It goes back to zero
    /// on an offer or a collection.
    /// </summary>
    static int gameCount = 0;
    public int gamesPerCurrencyMulti = 10;
    public static CurrencyMultiController Instance { get; private set; }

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
    public bool CanCurrencyMultiNow()
    {
        bool isRetentionAdReady = true;
        int x = UserDefaultsHandler.getGems();
        // These are integer percentages of the price. With CharPrice 1000, y is 100 and z is 300,
        // so 150 gems qualify but 100 or 300 do not.
        int y = (UserDefaultsHandler.CharPrice * 10) / 100;
        int z = (UserDefaultsHandler.CharPrice * 30) / 100;
        // The count goes up before the test, so every call counts as a game even when it returns
        // false.
        gameCount++;
        if (gameCount >= gamesPerCurrencyMulti && (x > y && x < z) && isRetentionAdReady)
        {
            gameCount = 0;
            return true;
        }
        return false;
    }

    public void currencyMultiCollected()
    {
        gameCount = 0;
    }

    public int getCurrencyMultiValue()
    {
        return 5;
    }

    public int getCurrencyMultiRoundValue()
    {
       return 2;
    }

}
