/*
 * Persists the game's settings, currency, scores, counters and unlock flags in Unity's PlayerPrefs
 * through static helpers, so any script can read or write them without an instance. Each setting
 * lives under a key held in a static string field, and per-item keys such as tube or mission
 * states are built by appending an index to a prefix field. Every value is stored as an int; flags
 * are written as 1 or 0 and read back as true only when exactly 1. Getters that check HasKey
 * supply their own default for a never-written key, while the rest rely on GetInt returning 0.
 * Some getters also write, so calling them advances or clears stored state.
 */
using UnityEngine;
using System.Globalization;

public class UserDefaultsHandler : MonoBehaviour
{

    /// <summary>
    /// These strings are the PlayerPrefs keys themselves. Changing a value points reads at a new
    /// key, so data saved under the old key is no longer found and the getters fall back to their
    /// defaults.
    /// </summary>
    public static string Sound = "Sound";
    public static string IAP_Purchased = "IAP_Purchased";
    public static string HighScore = "HighScore";
    public static string HighScoreReverse = "HighScoreReverse";
    public static string Gems = "Gems4";
    public static string PlayerSelected = "PlayerSelected";
    public static string ProgressBarPercentage = "ProgressBarPercentage";
    public static string ProgressBarLevel = "ProgressBarLevel3";
    public static string GamePlayId = "GamePlayId";
    public static string unlockAllCharacters = "unlockAllCharacters";
    public static string Score = "Score";
    public static string RatingPop = "RatingPop";
    public static string PlaneWheelGift = "PlaneWheelGift";
    public static string CurrenyMultiplier = "CurrencyMultiplier";
    public static string CurrenyMultiplierRound = "CurrencyMultiplierRound";
    public static string LevelBooster = "LevelBooster";
    public static string CharPrefix = "CubeTo";
    public static string CharTappedPrefix = "CubeTapped";
    /// <summary>
    /// CharTotalNumber is what getNumberOfChars reports.
    /// </summary>
    public static int CharPrice = 500;
    public static int CharTotalNumber = 51;
    public static int MissionCharTotalNumber = 15;
    /// <summary>
    /// Upper bound, exclusive, for the tube indices checked by isAnyTubeUnlockAble.
    /// </summary>
    public static int TubeTotalNumber = 20;

    /// <summary>
    /// MissionTotalNumber bounds the easy, medium and hard loop in getTotalMissionsCompleted, and
    /// StoryMissionTotalNumber bounds its advance loop, so together they cap the star count at 15 ×
    /// 3 + 20 = 65.
    /// </summary>
    public static int MissionTotalNumber = 15;
    public static int StoryMissionTotalNumber = 20;

    public static string RoundsPlayed = "RoundsPlayedQuaravan";

    public static string LastGameConfig = "LastGameConfigCount";
    public static string LastTubematCount = "LastTubematCount";
    public static string DayMode = "DayMode";
    public static string GameVersionType = "GameVersionType";
    public static string GameLaunchedFirst = "GameLaunchedFirst";
    public static string GameLaunchedFirstMixPanel = "GameLaunchedFirstMixPanel";
    public static string OneMoreLife = "OneMoreLife";
    public static string OneMoreLifeOldScore = "OneMoreLifeOldScore";
    public static string GameMode = "GameMode";

    public static string WheelSpinsNum = "WheelSpinsNum";
    public static string GemsSpend = "GemsSpend";


    /// <summary>
    /// Tube lock keys are this prefix plus a tube index, as isAnyTubeUnlockAble builds them, for
    /// example the prefix followed by "2" for tube 2.
    /// </summary>
    public static string TubePrefix = "GameTube";
    public static string SelectedTube = "SelectedTube";
    public static string HighScoreBeaten = "HighScoreBeaten";


    public static string AB_TEST_5 = "AB_TEST_5";
    public static string TotalGemsEarned = "TotalGemsEarned";

    /// <summary>
    /// Lock and complete keys are one of these prefixes followed by a mission index; getLockPrefix
    /// and getCompletePrefix pick the prefix for a difficulty.
    /// </summary>
    public static string M_EasyLockPrefix = "MissionEasyLock";
    public static string M_MediumLockPrefix = "MissionMediumLock";
    public static string M_HardLockPrefix = "MissionHardLock";

    public static string M_EasyCompletePrefix = "MissionEasyComplete";
    public static string M_MediumCompletePrefix = "MissionMediumComplete";
    public static string M_HardCompletePrefix = "MissionHardComplete";
    public static string M_AdvanceCompletePrefix = "MissionAdvanceComplete";
    public static string isCharRandomSelector = "isCharRandomSelector";
    public static string isVortexRandomSelector = "isVortexRandomSelector";
    public static string progressBarLevelScoreMulti = "progressBarLevelScoreMulti";

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Returns stars
    /// </summary>
    /// <returns></returns>
    public static int getTotalMissionsCompleted()
    {


        // Each mission index can contribute up to three stars, one per difficulty whose complete
        // key holds 1, and each story mission one more; a missing key or any other value adds
        // nothing. For example, easy and hard done for mission 0 plus advance mission 3 done gives
        // 3.
        int starCount = 0;
        for (int index = 0; index < MissionTotalNumber; index++)
        {
            if (PlayerPrefs.HasKey(M_EasyCompletePrefix + index) && PlayerPrefs.GetInt(M_EasyCompletePrefix + index) == 1)
            {
                starCount++;
            }
            if (PlayerPrefs.HasKey(M_MediumCompletePrefix + index) && PlayerPrefs.GetInt(M_MediumCompletePrefix + index) == 1)
            {
                starCount++;

            }
            if (PlayerPrefs.HasKey(M_HardCompletePrefix + index) && PlayerPrefs.GetInt(M_HardCompletePrefix + index) == 1)
            {
                starCount++;
            }
        }

        for (int index = 0; index < StoryMissionTotalNumber; index++)
        {
            if (PlayerPrefs.HasKey(M_AdvanceCompletePrefix + index) && PlayerPrefs.GetInt(M_AdvanceCompletePrefix + index) == 1)
            {
                starCount++;
            }
        }

        return starCount;
    }

    /// <summary>
    /// Absent key or any value other than 1 means the character is not chosen at random.
    /// </summary>
    public static bool isCharRandom()
    {
        if (PlayerPrefs.HasKey(isCharRandomSelector))
        {
            int isRandom = PlayerPrefs.GetInt(isCharRandomSelector);
            if (isRandom == 1)
            {
                return true;
            }

        }
        return false;
    }

    public static bool isVortexRandom()
    {
        if (PlayerPrefs.HasKey(isVortexRandomSelector))
        {
            int isRandom = PlayerPrefs.GetInt(isVortexRandomSelector);
            if (isRandom == 1)
            {
                return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Any difficulty value other than the three handled falls through to the easy prefix, so
    /// callers always get a usable key prefix.
    /// </summary>
    public static string getLockPrefix(MissionGenericController.MissionDifficulty difficulty)
    {
        switch (difficulty)
        {
            case MissionGenericController.MissionDifficulty.EASY:
                return M_EasyLockPrefix;
            case MissionGenericController.MissionDifficulty.MEDIUM:
                return M_MediumLockPrefix;
            case MissionGenericController.MissionDifficulty.HIGH:
                return M_HardLockPrefix;

        }
        return M_EasyLockPrefix;
    }

    /// <summary>
    /// Same mapping as getLockPrefix but for completion keys, which getTotalMissionsCompleted reads
    /// with these same prefixes.
    /// </summary>
    public static string getCompletePrefix(MissionGenericController.MissionDifficulty difficulty)
    {
        switch (difficulty)
        {
            case MissionGenericController.MissionDifficulty.EASY:
                return M_EasyCompletePrefix;
            case MissionGenericController.MissionDifficulty.MEDIUM:
                return M_MediumCompletePrefix;
            case MissionGenericController.MissionDifficulty.HIGH:
                return M_HardCompletePrefix;

        }
        return M_EasyCompletePrefix;
    }


    /// <summary>
    /// Tubes 
    /// </summary>
    /// <returns></returns>
    /// <param name="index">Index.</param>
    public static int getTubePriceForIndex(int index)
    {
        // The index is not used; every tube costs 500.
        int price = 500;
        return price;

    }

    /// <summary>
    /// Scans tube indices 2 through TubeTotalNumber - 1, so indices 0 and 1 are never considered. A
    /// tube with no stored key counts as locked, so with 500 or more gems and nothing saved the
    /// scan returns true at index 2.
    /// </summary>
    public static bool isAnyTubeUnlockAble()
    {
        for (int i = 2; i < UserDefaultsHandler.TubeTotalNumber; i++)
        {
            if (isTubeLockStatusInBool(TubePrefix + i) && getTubePriceForIndex(i) <= getGems())
            {
                return true;

            }
        }

        return false;

    }

    /// <summary>
    /// One More Chance
    /// </summary>
    /// <returns></returns>
    public static bool isOneMoreLife()
    {
        // Reading the flag consumes it: a stored 1 is reset to 0 before returning true, so a
        // second call returns false until saveOneMoreLife sets it again.
        if (PlayerPrefs.HasKey(OneMoreLife))
        {

            int isOneMoreLifeTrue = PlayerPrefs.GetInt(OneMoreLife);
            if (isOneMoreLifeTrue == 1)
            {
                PlayerPrefs.SetInt(OneMoreLife, 0);
                return true;

            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }

    public static void saveOneMoreLife()
    {
        PlayerPrefs.SetInt(OneMoreLife, 1);

    }

    /// <summary>
    /// Paired with getOneMoreLifeOldScore, which returns 0 if nothing was ever saved.
    /// </summary>
    public static void saveOneMoreLifeOldScore(int score)
    {
        PlayerPrefs.SetInt(OneMoreLifeOldScore, score);

    }

    public static int getOneMoreLifeOldScore()
    {
        int score = PlayerPrefs.GetInt(OneMoreLifeOldScore);
        return score;

    }



    /// <summary>
    /// Game Modes
    /// </summary>
    /// <returns></returns>
    public static int getGameMode()
    {
        // Returns 0 when no mode was saved, because GetInt defaults to 0.
        int gameMode = PlayerPrefs.GetInt(GameMode);
        return gameMode;

    }

    public static void saveGameMode(int gameMode)
    {
        PlayerPrefs.SetInt(GameMode, gameMode);

    }




    /// <summary>
    /// True only on the first call ever: any path that returns true also stores 1, so every later
    /// call, even within the same run, returns false. Callers needing the answer more than once
    /// must keep the first result.
    /// </summary>
    public static bool isGameLaunchedFirst()
    {
        if (PlayerPrefs.HasKey(GameLaunchedFirst))
        {

            int isGameLaunchedFirst = PlayerPrefs.GetInt(GameLaunchedFirst);
            if (isGameLaunchedFirst == 1)
            {
                return false;

            }
            else
            {
                PlayerPrefs.SetInt(GameLaunchedFirst, 1);
                return true;
            }
        }
        else
        {
            PlayerPrefs.SetInt(GameLaunchedFirst, 1);
            return true;
        }

    }

    /// <summary>
    /// Same one-shot behaviour as isGameLaunchedFirst but on its own key, so calling one never
    /// consumes the other.
    /// </summary>
    public static bool isGameLaunchedFirstMixPanel()
    {
        if (PlayerPrefs.HasKey(GameLaunchedFirstMixPanel))
        {

            int isGameLaunchedFirstMixPanel = PlayerPrefs.GetInt(GameLaunchedFirstMixPanel);
            if (isGameLaunchedFirstMixPanel == 1)
            {
                return false;

            }
            else
            {
                PlayerPrefs.SetInt(GameLaunchedFirstMixPanel, 1);
                return true;
            }
        }
        else
        {
            PlayerPrefs.SetInt(GameLaunchedFirstMixPanel, 1);
            return true;
        }

    }

    public static void saveAskForRatingPopUp(bool isAsk)
    {
        if (isAsk)
        {
            PlayerPrefs.SetInt(RatingPop, 1);
        }
        else
        {
            PlayerPrefs.SetInt(RatingPop, 0);
        }
    }


    /// <summary>
    /// A stored 1 means night and returns false; an absent key or any other value means day. This
    /// matches toggleDay, whose first call stores 1 and so switches from the default day to night.
    /// </summary>
    public static bool isDay()
    {
        if (PlayerPrefs.HasKey(DayMode))
        {

            int isDay = PlayerPrefs.GetInt(DayMode);
            if (isDay == 1)
            {
                return false;

            }
            else
            {
                return true;
            }


        }
        else
        {
            return true;
        }

    }

    public static void toggleDay()
    {
        // Starts at 1 so that toggling with no saved key moves from the implicit day state to
        // night.
        int isDay = 1;
        if (PlayerPrefs.HasKey(DayMode))
        {

            isDay = PlayerPrefs.GetInt(DayMode);
            if (isDay == 1)
            {
                isDay = 0;

            }
            else
            {
                isDay = 1;
            }


        }


        PlayerPrefs.SetInt(DayMode, isDay);
    }


    public static void savePlaneWheelGifted(bool isGift)
    {
        if (isGift)
        {
            PlayerPrefs.SetInt(PlaneWheelGift, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlaneWheelGift, 0);
        }
    }

    public static void saveLevelBooster(int levelBooster)
    {
        PlayerPrefs.SetInt(LevelBooster, levelBooster);
    }

    public static void saveGameVersion(int gameVer)
    {
        PlayerPrefs.SetInt(GameVersionType, gameVer);
    }

    public static void saveCurrencyMultiplier(int currencyMult)
    {
        PlayerPrefs.SetInt(CurrenyMultiplier, currencyMult);
    }

    public static void saveCurrencyMultiplierRound(int currencyMultRound)
    {
        PlayerPrefs.SetInt(CurrenyMultiplierRound, currencyMultRound);
    }


    public static string getFacebookUrl()
    {
        string url = "https://www.facebook.com/examplestudiogames/";
        return url;


    }



    public static void saveSound(bool isSound)
    {
        // getSound reads a missing key as 0, so sound counts as off until this has stored true.
        int isAudioOn = 0;
        if (isSound)
        {

            isAudioOn = 1;

        }
        PlayerPrefs.SetInt(Sound, isAudioOn);


    }

    public static void saveIAPPurchased()
    {
        PlayerPrefs.SetInt(IAP_Purchased, 1);


    }



    public static bool getSound()
    {
        int isAudioOn = PlayerPrefs.GetInt(Sound);
        bool isSound = false;
        if (isAudioOn == 1)
        {
            isSound = true;
        }

        return isSound;
    }

    public static void saveHighScore(int score)
    {


        // The last round's score is always stored, whether or not it is a new best.
        PlayerPrefs.SetInt(Score, score);


        int highScore = getHighScore();
        // Only a strictly greater score replaces the best. For example, a best of 120 and a score
        // of 100 store Score = 100 and leave HighScore at 120. This does not touch the
        // HighScoreBeaten counter, which saveHighScoreBeaten keeps.
        if (highScore < score)
        {
            PlayerPrefs.SetInt(HighScore, score);

        }
    }



    public static void saveRoundsPlayed()
    {
        // Read-then-increment; an unset count reads as 0, so the first call stores 1.
        int roundsPlayed = getRoundsPlayed();
        PlayerPrefs.SetInt(RoundsPlayed, roundsPlayed + 1);


    }
    public static void addGems(int gems)
    {
        // A negative amount lowers the balance, so the same method both rewards and charges.
        // Spending totals are kept separately through saveGemsSpend.
        PlayerPrefs.SetInt(Gems, (gems + getGems()));

        // Only non-negative amounts count toward lifetime earnings.
        if (gems >= 0)
        {
            if (PlayerPrefs.HasKey(TotalGemsEarned))
            {
                PlayerPrefs.SetInt(TotalGemsEarned, (gems + PlayerPrefs.GetInt(TotalGemsEarned)));
            }
            else
            {
                // With no earnings key yet, the total starts at the balance just written, which
                // includes gems held before tracking began. For example, a balance of 300 plus 50
                // stores 350 in both keys; a later add of 20 makes both 370.
                PlayerPrefs.SetInt(TotalGemsEarned, (getGems()));
            }
        }
    }



    public static void saveCharSelected(int selectedIndex)
    {

        PlayerPrefs.SetInt(PlayerSelected, selectedIndex);

    }

    public static void saveTubeSelected(int selectedIndex)
    {

        PlayerPrefs.SetInt(SelectedTube, selectedIndex);

    }


    public static void saveProgressBarPercentage(int percentage)
    {

        PlayerPrefs.SetInt(ProgressBarPercentage, percentage);

    }





    public static void saveProgressBarLevel(int level)
    {

        PlayerPrefs.SetInt(ProgressBarLevel, level);

    }

    public static void saveGamePlayId(int id)
    {

        PlayerPrefs.SetInt(GamePlayId, id);

    }

    public static void saveUnlockAllCharacters()
    {

        PlayerPrefs.SetInt(unlockAllCharacters, 1);

    }




    /// <summary>
    /// The key is supplied whole by the caller, not built from a prefix here. A stored 1 reads as
    /// locked in isPlaneLockStatusInBool.
    /// </summary>
    public static void savePlaneLockStatus(string planeKey, int lockedStatus)
    {

        PlayerPrefs.SetInt(planeKey, lockedStatus);


    }

    /// <summary>
    /// The key is the full tube key, prefix plus index, as read by isTubeLockStatusInBool; 1 means
    /// locked.
    /// </summary>
    public static void saveTubeLockStatus(string tubeName, int lockedStatus)
    {

        PlayerPrefs.SetInt(tubeName, lockedStatus);

    }
    /// <summary>
    /// Returns index 0 when nothing was selected yet.
    /// </summary>
    public static int getSelectedPlayer()
    {
        if (PlayerPrefs.HasKey(PlayerSelected))
        {

            int selectedPlayer = PlayerPrefs.GetInt(PlayerSelected); ;

            return selectedPlayer;
        }
        return 0;

    }

    public static int getSelectedTube()
    {
        if (PlayerPrefs.HasKey(SelectedTube))
        {

            int selectedTube = PlayerPrefs.GetInt(SelectedTube); ;

            return selectedTube;
        }
        return 0;

    }



    public static int getCurrencyMulti()
    {

        // Defaults to 1 when never saved, so multiplying a reward by this leaves it unchanged.
        if (PlayerPrefs.HasKey(CurrenyMultiplier))
        {
            return PlayerPrefs.GetInt(CurrenyMultiplier);
        }
        else
        {
            return 1;
        }


    }

    /// <summary>
    /// Hands out configuration indices in round-robin order and stores each one, so every call
    /// advances the cycle. The first call ever returns 0; with a count of 3, successive calls
    /// return 0, 1, 2, 0. A count of 1 or less keeps returning 0.
    /// </summary>
    public static int getGamePlayConfigNumber(int totalGameConfigCount)
    {
        int lastGameConfig = 0;
        if (PlayerPrefs.HasKey(LastGameConfig))
        {
            lastGameConfig = PlayerPrefs.GetInt(LastGameConfig);
            lastGameConfig++;
            if (lastGameConfig >= totalGameConfigCount)
            {
                lastGameConfig = 0;
            }
        }

        PlayerPrefs.SetInt(LastGameConfig, lastGameConfig);
        Debug.Log("lastGameConfig  " + lastGameConfig);

        return lastGameConfig;


    }

    /// <summary>
    /// One-based counterpart of getGamePlayConfigNumber: the first call returns 1, and with a count
    /// of 3 calls return 1, 2, 3, 1, since a value above the count wraps back to 1.
    /// </summary>
    public static int getTubeMatNumber(int totalTubeMatsCount)
    {
        int lastTubeMatCount = 1;
        if (PlayerPrefs.HasKey(LastTubematCount))
        {
            lastTubeMatCount = PlayerPrefs.GetInt(LastTubematCount);
            lastTubeMatCount++;
            if (lastTubeMatCount >= totalTubeMatsCount + 1)
            {
                lastTubeMatCount = 1;
            }
        }

        PlayerPrefs.SetInt(LastTubematCount, lastTubeMatCount);

        Debug.Log("lastTubeMat  " + lastTubeMatCount);
        return lastTubeMatCount;


    }
    public static int getLevelBooster()
    {

        // Defaults to 1 when never saved, unlike the round multiplier below, which defaults to 0.
        if (PlayerPrefs.HasKey(LevelBooster))
        {
            return PlayerPrefs.GetInt(LevelBooster);
        }
        else
        {
            return 1;
        }


    }

    public static int getCurrencyMultiRound()
    {

        return PlayerPrefs.GetInt(CurrenyMultiplierRound);

    }

    public static int getScore()
    {
        return PlayerPrefs.GetInt(Score);
    }
    public static int getHighScore()
    {
        return PlayerPrefs.GetInt(HighScore);
    }

    public static int getRoundsPlayed()
    {
        return PlayerPrefs.GetInt(RoundsPlayed);
    }



    public static int getGamePlayId()
    {
        return PlayerPrefs.GetInt(GamePlayId);
    }

    /// <summary>
    /// The balance updated by addGems; 0 when never written.
    /// </summary>
    public static int getGems()
    {
        return PlayerPrefs.GetInt(Gems);
    }

    public static int getGameVersion()
    {
        return PlayerPrefs.GetInt(GameVersionType);
    }

    public static int getProgressBarPercentage()
    {

        return PlayerPrefs.GetInt(ProgressBarPercentage);

    }

    public static int getProgressBarLevel()
    {

        return PlayerPrefs.GetInt(ProgressBarLevel);

    }

    /// <summary>
    /// Only a stored 1 unlocks all characters; saveUnlockAllCharacters is the only method here that
    /// writes this key.
    /// </summary>
    public static bool isUnlockAllCharacters()
    {
        int isUnlocked = PlayerPrefs.GetInt(unlockAllCharacters);
        if (isUnlocked == 1)
        {
            return true;
        }

        return false;

    }

    public static bool isAnyIAP_Purchased()
    {

        int isIAP_Purchased = PlayerPrefs.GetInt(IAP_Purchased);

        if (isIAP_Purchased == 1)
        {
            return true;
        }

        return false;


    }

    /// <summary>
    /// An unknown key reads as 1, so items with no stored status start locked.
    /// </summary>
    public static int getPlaneLockStatus(string planeKey)
    {
        if (PlayerPrefs.HasKey(planeKey))
        {
            return PlayerPrefs.GetInt(planeKey);
        }
        return 1;

    }

    /// <summary>
    /// Same rule as getPlaneLockStatus in boolean form: a missing key or 1 means locked, any other
    /// stored value means unlocked.
    /// </summary>
    public static bool isPlaneLockStatusInBool(string planeKey)
    {
        if (PlayerPrefs.HasKey(planeKey))
        {
            int status = PlayerPrefs.GetInt(planeKey);
            if (status == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;

    }

    /// <summary>
    /// Unlike the lock check, a missing key means not tapped. setPlaneTapped only ever writes 1, so
    /// the flag cannot be cleared through this class.
    /// </summary>
    public static bool isPlaneTappedInBool(string planeKey)
    {
        if (PlayerPrefs.HasKey(planeKey))
        {
            int status = PlayerPrefs.GetInt(planeKey);
            if (status == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;

    }

    public static void setPlaneTapped(string planeKey)
    {
        PlayerPrefs.SetInt(planeKey, 1);
    }



    /// <summary>
    /// Missing key means locked, which is what lets isAnyTubeUnlockAble offer tubes that were never
    /// saved.
    /// </summary>
    public static bool isTubeLockStatusInBool(string tubeKey)
    {
        if (PlayerPrefs.HasKey(tubeKey))
        {
            int status = PlayerPrefs.GetInt(tubeKey);
            if (status == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;

    }



    /// <summary>
    /// Returns false until saveAskForRatingPopUp(true) stores 1.
    /// </summary>
    public static bool isAskForRatingPopUp()
    {
        int isAsk = PlayerPrefs.GetInt(RatingPop);
        if (isAsk == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool isPlaneWheelGifted()
    {

        int isGift = PlayerPrefs.GetInt(PlaneWheelGift);
        if (isGift == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Every "0x" and "#" in the string is removed, then the first six characters are read as red,
    /// green and blue pairs. For example, "#FF8000" gives 255, 128, 0. Fewer than six characters
    /// makes Substring throw, and a non-hex pair makes byte.Parse throw.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        // Alpha is read only when exactly eight digits remain; other lengths keep 255 and ignore
        // any extra characters. The returned Color32 converts implicitly to a Color with channels
        // divided by 255.
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }


    public static void saveWheelsSpined()
    {
        // Counter starts at 1 on the first spin; getWheelsSpined returns 0 before any spin.
        if (PlayerPrefs.HasKey(WheelSpinsNum))
        {
            int wheelsSpined = PlayerPrefs.GetInt(WheelSpinsNum);
            wheelsSpined++;
            PlayerPrefs.SetInt(WheelSpinsNum, wheelsSpined);

        }
        else
        {

            PlayerPrefs.SetInt(WheelSpinsNum, 1);
        }
    }

    public static int getWheelsSpined()
    {
        int wheelsSpined = 0;
        if (PlayerPrefs.HasKey(WheelSpinsNum))
        {
            wheelsSpined = PlayerPrefs.GetInt(WheelSpinsNum);

        }
        return wheelsSpined;
    }


    public static void saveHighScoreBeaten()
    {
        // Same counting pattern as the wheel spins: the first call stores 1 and the getter returns
        // 0 before that.
        if (PlayerPrefs.HasKey(HighScoreBeaten))
        {
            int highScoreBeaten = PlayerPrefs.GetInt(HighScoreBeaten);
            highScoreBeaten++;
            PlayerPrefs.SetInt(HighScoreBeaten, highScoreBeaten);

        }
        else
        {

            PlayerPrefs.SetInt(HighScoreBeaten, 1);
        }
    }

    public static int getHighScoreBeaten()
    {
        int highScoreBeaten = 0;
        if (PlayerPrefs.HasKey(HighScoreBeaten))
        {
            highScoreBeaten = PlayerPrefs.GetInt(HighScoreBeaten);

        }
        return highScoreBeaten;
    }


    /// <summary>
    /// Accumulates a running spend total only; it does not change the gem balance, which addGems
    /// with a negative amount lowers.
    /// </summary>
    public static void saveGemsSpend(int gemSpend)
    {
        if (PlayerPrefs.HasKey(GemsSpend))
        {
            int gemsSpend = PlayerPrefs.GetInt(GemsSpend);
            gemsSpend += gemSpend;
            PlayerPrefs.SetInt(GemsSpend, gemsSpend);

        }
        else
        {

            PlayerPrefs.SetInt(GemsSpend, gemSpend);
        }
    }

    public static int getGemsSpend()
    {
        int gemsSpend = 0;
        if (PlayerPrefs.HasKey(GemsSpend))
        {
            gemsSpend = PlayerPrefs.GetInt(GemsSpend);

        }
        return gemsSpend;
    }


    /// <summary>
    /// HIGH is shown as "HARD"; any other difficulty value yields an empty string.
    /// </summary>
    public static string getMissionName(MissionGenericController.MissionDifficulty difficulty)
    {

        switch (difficulty)
        {

            case MissionGenericController.MissionDifficulty.EASY:
                return "EASY";
            case MissionGenericController.MissionDifficulty.MEDIUM:
                return "MEDIUM";
            case MissionGenericController.MissionDifficulty.HIGH:
                return "HARD";


        }


        return string.Empty;


    }

    public static string getBallSpritePath(int index)
    {
        // The sprite path uses the index as given, so index 0 maps to "CharSprite/Ball0".
        return "CharSprite/Ball" + index;

    }

    public static string getBallModelPath(int index)
    {
        // The model path is one-based, so index 0 maps to "Chars/Char1" while its sprite is
        // "CharSprite/Ball0"; callers pass the same zero-based index to both.
        return "Chars/Char" + (index + 1);

    }

    public static int getNumberOfChars()
    {
        int charTotal = CharTotalNumber;
        return charTotal;
    }





}
