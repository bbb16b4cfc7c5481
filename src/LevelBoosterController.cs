/*
 * Decides whether to offer a level booster. A rewarded ad must be ready, the progress-bar
 * percentage must reach levelCrossLimit, and the progress level must be above the last level that
 * got an offer. That level is kept in a static field, so each level gets at most one offer.
 */
using UnityEngine;

public class LevelBoosterController : MonoBehaviour
{
    static int gameCount = 0;
    public int levelCrossLimit = 50;
    public static LevelBoosterController Instance { get; private set; }
    /// <summary>
    /// The starting value of -1 lets level 0 and above qualify on the first check. For example,
    /// after an offer at level 3, the next offer needs level 4 or higher.
    /// </summary>
    static int currentLevel=-1;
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
    public bool CanLevelBoosterNow()
    {
        bool isRetentionAdReady = AdDisplayer.IsRewardedAdReady();
        bool isLevelDone = true;
        bool isLevelPercentageCrossed = false;

        if(currentLevel < UserDefaultsHandler.getProgressBarLevel())
        {
            isLevelDone = false;
        }
        if(UserDefaultsHandler.getProgressBarPercentage() >= levelCrossLimit)
        {
            isLevelPercentageCrossed = true;
        }
        Debug.Log("current levl ="+ currentLevel+" getProgressBarLevel = "+UserDefaultsHandler.getProgressBarLevel());
       
        if(!isLevelDone && isLevelPercentageCrossed &&isRetentionAdReady)
        {
            currentLevel = UserDefaultsHandler.getProgressBarLevel();
            return true;
        }

        return false;
    }

    public void levelBoosterCollected()
    {
        gameCount = 0;
    }

    public int getLevelBoosterValue()
    {
        return 5;
    }

    public int getBasicLevelBoosterValue()
    {
        return 1;
    }
  
}
