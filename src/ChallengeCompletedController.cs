/*
 * Decides which locked characters have met their unlock conditions and unlocks them in PlayerPrefs
 * through UserDefaultsHandler. One instance survives scene loads, and the counters are static, so
 * round and wheel counts accumulate over the whole app session. getListChallengesComplete first
 * checks regular characters by index through isChallengeCompletedForCharIndex. It then checks
 * mission characters by the number of completed missions, and finally stores the current round's
 * gems and scores. Per-round checks read the live GameManagerBuildBox found by tag and return
 * false when none exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeCompletedController : MonoBehaviour
{
	public static ChallengeCompletedController Instance { get; private set; }
    /// <summary>
    /// Static, so values outlive scene reloads; roundNum and wheelSpinnedNum are only raised by the
    /// increment methods, and the last* values are written by getListChallengesComplete.
    /// </summary>
    public static int roundNum = 0, lastGem, lastScore, lastScoreWithoutGem, lastSecondChanceScore;
    public static int wheelSpinnedNum = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	void Awake ()
	{
		// A second controller, for example from reloading the scene that holds it, destroys
		// itself, so the first instance and its Instance reference stay.
		if (Instance) {
			Destroy (this.gameObject);
		} else {
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
	}
    /// <summary>
    /// Counts wheel spins for this session, checked against limits by isWheelSpinnedInOneSession.
    /// </summary>
    public void incrementWheel()
    {
        ChallengeCompletedController.wheelSpinnedNum++;
    }
    public void incrementRounds()
    {
        ChallengeCompletedController.roundNum++;
    }
    public int getRoundNum()
    {
        return ChallengeCompletedController.roundNum;
    }
    public int getWheelSpinned()
    {
        return ChallengeCompletedController.wheelSpinnedNum;
    }
    public int getLastGem()
    {
        return ChallengeCompletedController.lastGem;
    }
    public int getLastScore()
    {
        return ChallengeCompletedController.lastScore;
    }
    public int getLastScoreWithoutGem()
    {
        return ChallengeCompletedController.lastScoreWithoutGem;
    }
    public int getLastSecondChanceScore()
    {
        return ChallengeCompletedController.lastSecondChanceScore;
    }
    /// <summary>
    /// Runs the same regular-character unlock pass as getListChallengesComplete, but without
    /// mission characters, collecting indices or storing round values.
    /// </summary>
    public static void checkChallengesComplete()
    {
        int numberOfChars = UserDefaultsHandler.getNumberOfChars();
        for (int i = 0; i < numberOfChars; i++)
        {
            string index = UserDefaultsHandler.CharPrefix + i;
            // Only locked characters are evaluated; saving lock status 0 unlocks them, so later
            // passes skip them.
            if (UserDefaultsHandler.isPlaneLockStatusInBool(index))
            {
                if (isChallengeCompletedForCharIndex(i))
                {
                    UserDefaultsHandler.savePlaneLockStatus(index, 0);
                }

            }
        }
    }
    public static List<int> getListChallengesComplete()
    {
        List<int> unlockedChars = new List<int>();
        // The mission count is read once, before any unlocking in this call.
        int missionCompleted = UserDefaultsHandler.getTotalMissionsCompleted();
        int numberOfChars = UserDefaultsHandler.getNumberOfChars();
        for (int i = 0; i < numberOfChars; i++)
        {
            string index = UserDefaultsHandler.CharPrefix + i;
            if (UserDefaultsHandler.isPlaneLockStatusInBool(index))
            {
                if (isChallengeCompletedForCharIndex(i))
                {
                    unlockedChars.Add(i);
                    Debug.Log(" unlocked = " + i);
                    UserDefaultsHandler.savePlaneLockStatus(index, 0);
                }
            }
        }
        for (int i = 0; i < UserDefaultsHandler.MissionCharTotalNumber; i++)
        {
            // Mission characters use keys offset by 1000 so they stay separate from regular
            // indices; each needs three more completed missions than the one before. Example: i =
            // 0 uses CharPrefix + 1000 and needs 3 missions, and i = 2 needs 9.
            int missionIndex = 1000 + i;
            string index = UserDefaultsHandler.CharPrefix + missionIndex;
            if (UserDefaultsHandler.isPlaneLockStatusInBool(index))
            {
                int missionCharRequired = (i + 1) * 3;
                if (missionCharRequired <= missionCompleted)
                {
                    unlockedChars.Add(missionIndex);
                    Debug.Log(" unlocked = " + i);
                    UserDefaultsHandler.savePlaneLockStatus(index, 0);
                }
            }
        }
        // Values are stored after unlocking, so the checks above use the live manager, not these
        // fields. lastScoreWithoutGem changes only in a round that earned zero gems, so otherwise
        // it keeps its earlier value.
        GameManagerBuildBox gameManagerScript = getGameManagerObject();
        if (gameManagerScript != null)
        {
            lastGem = gameManagerScript.currentCurrency;
            lastScore  = gameManagerScript.FastScore;
            lastSecondChanceScore  = gameManagerScript.SecondChanceScore;
            if(lastGem==0)
            {
                lastScoreWithoutGem = gameManagerScript.FastScore;
            }
        }
        return unlockedChars;
    }
    /// <summary>
    /// Maps a character index to its challenge and threshold. Indices with no case, such as 0, 18
    /// or anything above 51, return false. Cases 34 and 39 break out to the final return false when
    /// their total is below the limit.
    /// </summary>
    public static bool isChallengeCompletedForCharIndex(int index)
    {
        switch (index)
        {
            case 1:
                return isScoreChallengeComplete(10);
            case 2:
                return isScoreChallengeComplete(50);
            case 3:
                return isScoreChallengeComplete(100);
            case 4:
                return isScoreChallengeComplete(150);
            case 5:
                return isScoreChallengeComplete(200);
            case 6:
                return isScoreChallengeComplete(250);
            case 7:
                return isScoreChallengeComplete(300);
            case 8:
                return isLevelChallengeComplete(5);
            case 9:
                return isLevelChallengeComplete(10);
            case 10:
                return isLevelChallengeComplete(15);
            case 11:
                return isLevelChallengeComplete(20);
            case 12:
                return isLevelChallengeComplete(25);
            case 13:
                return isLevelChallengeComplete(30);
            case 14:
                return isLevelChallengeComplete(35);
            case 15:
                return isLevelChallengeComplete(40);
            case 16:
                return isLevelChallengeComplete(45);
            case 17:
                return isLevelChallengeComplete(50);
            case 19:
                return isGemInOneRoundChallengeComplete(5);
            case 20:
                return isGemInOneRoundChallengeComplete(10);
            case 21:
                return isGemInOneRoundChallengeComplete(20);
            case 22:
                return isGemInOneRoundChallengeComplete(25);
            case 23:
                return isHighScoreBeaten(5);
            case 24:
                return isHighScoreBeaten(10);
            case 25:
                // These require the round score to equal the number exactly; scoring one more does
                // not count.
                return isDieExactlyComplete(99);
            case 26:
                return isDieExactlyComplete(21);
            case 27:
                return isDieExactlyComplete(47);
            case 28:
                return isDieExactlyComplete(72);
            case 29:
                return isSecondChanceScoreComplete(50);
            case 30:
                return isSecondChanceScoreComplete(30);
            case 31:
                return isTubeUnlocked(2);
            case 32:
                return isTubeUnlocked(4);
            case 33:
                // The tube loop counts indices 2 through TubeTotalNumber - 1, so this limit means
                // every one of those tubes must be unlocked.
                return isTubeUnlocked(UserDefaultsHandler.TubeTotalNumber-2);
            case 34:
                if(UserDefaultsHandler.getGemsSpend()>=5000)
                {
                    return true;
                }
                break;
            case 35:
                return isTotalGemsChallengeComplete(1000);
            case 36:
                return isTotalGemsChallengeComplete(2000);
            case 37:
                return isWheelSpinnedInOneSession(5);
            case 38:
                return isWheelSpinnedInOneSession(10);
            case 39:
                if(UserDefaultsHandler.getWheelsSpined()>=50)
                {
                    return true;
                }
                break;
            case 40:
                return isScoreWithoutGemComplete(20);
            case 41:
                return isScoreWithoutGemComplete(30);
            case 42:
                return isScoreWithoutGemComplete(50);
            case 43:
                return isScoreWithoutGemComplete(100);
            case 44:
                return isRoundsInOneSession(10);
            case 45:
                return isRoundsInOneSession(20);
            case 46:
                return isRoundsInOneSession(35);
            case 47:
                return isRoundsInOneSession(50);
            case 48:
                return isOverAllRoundsChallengeComplete(50);
            case 49:
                return isOverAllRoundsChallengeComplete(100);
            case 50:
                return isOverAllRoundsChallengeComplete(200);
            case 51:
                return isOverAllRoundsChallengeComplete(400);
            default:
                return false;
        }
        return false;
    }
    public static bool isWheelSpinnedInOneSession(int wheelLimit)
    {
        if (ChallengeCompletedController.wheelSpinnedNum >= wheelLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isRoundsInOneSession(int roundLimit)
    {
        if (ChallengeCompletedController.roundNum >= roundLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isTubeUnlocked(int unlockLimit)
    {
        int totalTube = 0;
        // Starts at 2, so tubes 0 and 1 never count. Example: a TubeTotalNumber of 10 gives 8
        // tubes checked.
        for (int i = 2; i < UserDefaultsHandler.TubeTotalNumber; i++)
        {
            string index = UserDefaultsHandler.TubePrefix + i;
            if (!UserDefaultsHandler.isTubeLockStatusInBool(index))
            {
                totalTube++;
            }
        }
        if (totalTube >= unlockLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isHighScoreBeaten(int scoreLimit)
    {
        int roundsPlayed = UserDefaultsHandler.getHighScoreBeaten();
        if (roundsPlayed >= scoreLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isScoreChallengeComplete(int scoreLimit)
    {
        int playerScore = UserDefaultsHandler.getHighScore();
        if(playerScore >= scoreLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isOverAllRoundsChallengeComplete(int roundsPlayedAllLimit)
    {
        int roundsPlayedAll = UserDefaultsHandler.getRoundsPlayed();
        if (roundsPlayedAll >= roundsPlayedAllLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isLevelChallengeComplete(int levelLimit)
    {
        int playerLevel = UserDefaultsHandler.getProgressBarLevel();
        if (playerLevel >= levelLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isTotalGemsChallengeComplete(int gemLimit)
    {
        // GetInt returns 0 for a missing key, so with no recorded total every positive limit
        // fails.
        int gemsEarnedTotal = PlayerPrefs.GetInt(UserDefaultsHandler.TotalGemsEarned);
        if (gemsEarnedTotal >= gemLimit)
        {
            return true;
        }
        return false;
    }
    public static bool isGemInOneRoundChallengeComplete(int gemLimit)
    {
        GameManagerBuildBox gameManagerScript = getGameManagerObject();
        if (gameManagerScript != null)
        {
            // Uses the gems collected in the current round, not a saved total.
            int gemsEarnedOneRound = gameManagerScript.currentCurrency;
            if (gemsEarnedOneRound >= gemLimit)
            {
                return true;
            }
        }
        return false;
    }
    public static bool isDieExactlyComplete(int scoreLimit)
    {
        GameManagerBuildBox gameManagerScript = getGameManagerObject();
        if (gameManagerScript != null)
        {
            int score = gameManagerScript.FastScore;
            if (score == scoreLimit)
            {
                return true;
            }
        }
        return false;
    }
    public static bool isScoreWithoutGemComplete(int scoreLimit)
    {
        GameManagerBuildBox gameManagerScript = getGameManagerObject();
        if (gameManagerScript != null)
        {
            int score = gameManagerScript.FastScore;
            // Example: a score of 25 with 0 gems passes a limit of 20, but the same score with 1
            // gem fails.
            if ((score >= scoreLimit) && (gameManagerScript.currentCurrency == 0))
            {
                return true;
            }
        }
        return false;
    }
    public static bool isSecondChanceScoreComplete(int scoreLimit)
    {
        GameManagerBuildBox gameManagerScript = getGameManagerObject();
        if (gameManagerScript != null)
        {
            int score = gameManagerScript.SecondChanceScore;
            if (score >= scoreLimit)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Searches by tag twice and returns null when no object has the tag, which makes every
    /// per-round check return false, for example outside the game scene.
    /// </summary>
    public static  GameManagerBuildBox getGameManagerObject()
    {
        if (GameObject.FindGameObjectWithTag("GameManager"))
        {
            GameManagerBuildBox gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
            return gameManagerScript;
        }
        else
        {
            return null;
        }
    }
}
