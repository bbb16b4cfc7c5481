/*
 * Drives one game scene's screens as a MonoBehaviour: the start menu, the in-play HUD, the
 * game-over panel and the ABtest9 overlays, switching between them by activating GameObjects and
 * playing open and close motions. Game code calls gameOver, which saves the score and gems, swaps
 * the HUD for the game-over panel and adds this run's score to a stored level progress bar.
 * Crossing the bar's maximum levels the player up and offers the fortune wheel in place of the
 * usual buttons. All rewarded videos raise one completion event, so each click sets videoType
 * before showing the ad and OnCompleteVideoAdUI dispatches on it, while coin and multiplier
 * rewards use handlers added per click and removed once used. Gems, progress, level and character
 * lock states are read and written through UserDefaultsHandler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Facebook.Unity;

public class UIManager : MonoBehaviour
{
    // ABTest UI References
    [Header("ABTest UI References")]
    public GameObject ProgressBarScoreMulti;

    public Text textScoreMultiLevel;
    public Text textScoreMultiLevelNext;
    public Text textPlayerHeadScoreMulti;

    public GameObject MoPubAsk;
    public GameObject MoPubYes;
    public GameObject MoPubNo;

    // GameStart UI References
    [Header("GameStart UI References")]
    public GameObject btnVibration;
    public GameObject btnShop;
    public GameObject btnRemoveAds;
    public GameObject btnSound;
    public GameObject btnTapToStart;
    public GameObject imageGameLogo;
    public GameObject textTapToStart;
    public GameObject helpSliding;

    public GameObject helpFinger;

    public GameObject btnSetting;

    public GameObject indicatorNew;
    public GameObject btnMission;

    public GameObject btnSettingBg;
    public GameObject btnSettingContainer;

    public GameObject btnGameModeBg;
    public GameObject btnGameModeContainer;

    public Sprite soundOn;
    public Sprite soundOff;
    public Sprite vibrationOn;
    public Sprite vibrationOff;
    public Sprite dayLogo;
    public Sprite nightLogo;

    public Sprite sprGameModeInActive;

    // One More Life
    public Sprite sprOneMoreLifeBase;

    public Sprite sprOneMoreLifeVideo;

    // GamePlayTest UI References
    [Header("GamePlayTest UI References")]
    public GameObject btnTester;

    public GameObject btnDeleteAll;
    public GameObject btnHighScore;
    public GameObject btnDiamondCollect;
    public GameObject btnComleteMeter;

    // GamePlay UI References
    [Header("GamePlay UI References")]
    public GameObject textGameModeRevereseHead;

    public GameObject btnLeftTap;
    public GameObject btnRighttap;
    public GameObject btnOneMoreLife;
    public GameObject btnOneMoreLifeBackground;
    public GameObject imgHelp;

    public GameObject imgCurrency;
    public Text textOneMoreLife;
    public Text textScore;
    public Text textCurrency;
    public Text textGameVersion;
    public Text textOneMoreLifeSkip;
    public Text textOneMoreLifeContinue;
    public Text textSecondChance;
    public Text textScoreMulti;

    public Text textMissionHeading;

    public EnergyBar playerScoreMeter;

    // GameOver UI References
    [Header("GameOver UI References")]
    public Text textGameOverScore;

    public Text textHighScore;
    public Text textTotalCurrency;
    public GameObject imgTotalCurrency;
    public GameObject btnRestore;
    public GameObject btnReplay;
    public GameObject btnLike;
    public GameObject btnShare;
    public GameObject btnRandomChar;
    public GameObject btnGift;
    public GameObject btnVideoAds;
    public GameObject RewardUI;
    public GameObject imgNew;

    public GameObject btnComingSoonChar;
    public GameObject popUpUnlockChar;

    [Header("Screen Shots")]
    public GameObject ScreenShotFrame;

    public GameObject ScreenShotImage;
    private Texture2D ScreenShotSprite;
    private Sprite ScreenShotCreatedSprite;

    // GamePlay values
    [Header("GamePlay values")]
    private int currentScore;

    // Fortune wheel
    [Header("Fortune wheel")]
    public GameObject btnFortuneWheel;

    public GameObject btnFortuneWheelPlay;
    public Text RandomCharacterText;

    // Currency Multi
    [Header("Currency Multi")]
    public GameObject btnCurrencyMulti; // Replacement for Video Ads Currency Button

    public GameObject imageCurrencyMultiIndicator;

    // Level Booster
    [Header("Level Booster")]
    public GameObject btnLevelBooster;

    public GameObject levelKnob;
    public GameObject levelUpNow;

    // Progress Bar Variables
    [Header("Progress Bar Variables")]
    public GameObject progressBarBG;

    public GameObject progressBar;

    public Text textLvl;
    public GameObject lvlIndicator;
    public GameObject lvlGLow;
    /// <summary>
    /// Converts score into progress-bar units in incrementSlider; with the default 2, a score of 30
    /// adds 60 before the level booster factor is applied.
    /// </summary>
    public int ProgressBarMultiplier = 2;

    /// <summary>
    /// Progress after this run's increment. Unlike the stored percentage it is not wrapped, so it
    /// can exceed maxProgressBar, and isNextLevel tests exactly that excess.
    /// </summary>
    private int currentProgressBarValue;
    /// <summary>
    /// Makes sure the level-up runs only once, even when both the delayed Invoke and the booster
    /// video reach LevelCompleted. OnCompleteLevelBoosterVideo clears it to allow another run.
    /// </summary>
    private bool isLevelAnimationDone;
    /// <summary>
    /// Start sets this back to 200 whatever the Inspector holds, then copies it into the progress
    /// bar's valueMax.
    /// </summary>
    public int maxProgressBar = 200;

    // Scripts
    [Header("Scripts")]
    public GameManagerBuildBox GameManager;

    // One More Life Variables
    [Header("One More Life Variables")]
    public int oneMoreLifeMaxTimer = 5;

    /// <summary>
    /// Seconds left on the one-more-life countdown. It is decremented after each display, and the
    /// countdown ends once it drops below zero.
    /// </summary>
    private int oneMoreLifeCurrentTime;
    /// <summary>
    /// Set when the player taps one more life; after that, pending countdown ticks neither show
    /// numbers nor end the game.
    /// </summary>
    public bool isOneMoreLifeVideoStarted;
    private bool isRestoreButtonClicked;
    /// <summary>
    /// Records whether the one-more-life video reached completion, so the close callback that
    /// follows can tell a finished video from one that was skipped.
    /// </summary>
    private bool isRewardedVideoWatched;

    /// <summary>
    /// Enables premium through the SDK call; the remove-ads button is hidden separately by
    /// adsRemoved.
    /// </summary>
    public void purchaseRemoveAds()
    {
        VoodooSauce.EnablePremium();
    }

    /// <summary>
    /// Picks the vibration button sprite from the stored vibration setting. It is called at start
    /// and after each toggle, so the icon follows the setting.
    /// </summary>
    void setVibrationBtnImage()
    {
        if (PellalioVibration.isVibrationOn())
            btnVibration.GetComponent<Image>().sprite = vibrationOn;
        else
            btnVibration.GetComponent<Image>().sprite = vibrationOff;
    }

    /// <summary>
    /// Initial scene setup. The progress bar maximum must be in place before any game-over fills
    /// the bar, and the gameplay and game-over widgets are hidden so only start-screen elements
    /// remain visible.
    /// </summary>
    void Start()
    {
        setVibrationBtnImage();

        maxProgressBar = 200;

        progressBar.GetComponent<EnergyBar>().valueMax = maxProgressBar;

        hideGamePlayUI();
        hideGameOverUI();

        SetSoundUI();

        // The unlocked-character popup is deferred by one second; showGameOverUI calls it again
        // later in the scene.
        Invoke("showUnlockChar", 1.0f);

        checkAnyShopCharNew();

        // The flag is set when leaving for the fortune wheel scene, so the app rater is tried only
        // on the first return from it. Clearing it right away keeps later loads of this scene from
        // asking again.
        if (PellalioGameState.Instance.getComingFromFortuneWheel())
        {
            VoodooSauce.TryToShowAppRater();
        }
        PellalioGameState.Instance.setComingFromFortuneWheel(false);

        checkMoPubUi();
    }

    /// <summary>
    /// Decides which ABtest9 overlay or cross promotion to show when the scene opens. All panels
    /// are closed first so that none stays visible from the scene's saved state.
    /// </summary>
    void checkMoPubUi()
    {
        abtest9CloseWindow();

        // Members of this cohort see the ask panel once, and the PlayerPrefs key marks it as
        // shown. On later launches they get the cross promotion like everyone else; mission mode
        // never shows the promotion.
        if (VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_MoPub)
        {
            if (!PlayerPrefs.HasKey("ABtest9_MoPub"))
            {
                MoPubAsk.SetActive(true);
                PlayerPrefs.SetInt("ABtest9_MoPub", 1);
            }
            else
            {
                if (GameManager.gameMode != GameManagerBuildBox.GameMode.MISSION)
                {
                    VoodooSauce.ShowCrossPromo();
                }
            }
        }
        else
        {
            if (GameManager.gameMode != GameManagerBuildBox.GameMode.MISSION)
            {
                VoodooSauce.ShowCrossPromo();
            }
        }
    }

    /// <summary>
    /// Tracks the player's answer as a custom event and replaces the ask panel with the matching
    /// answer panel; abtest9CloseWindow hides that panel again.
    /// </summary>
    public void abtest9MoPubYes()
    {
        VoodooSauce.TrackCustomEvent("MoPubYes");
        MoPubAsk.SetActive(false);
        MoPubYes.SetActive(true);
    }

    public void abtest9MoPubNo()
    {
        VoodooSauce.TrackCustomEvent("MoPubNo");
        MoPubAsk.SetActive(false);
        MoPubNo.SetActive(true);
    }

    /// <summary>
    /// Hides all three ABtest9 panels. It serves both as a close-button handler and as the reset at
    /// scene start.
    /// </summary>
    public void abtest9CloseWindow()
    {
        MoPubAsk.SetActive(false);
        MoPubYes.SetActive(false);
        MoPubNo.SetActive(false);
    }

    /// <summary>
    /// Lights the shop's new indicator when any character is unlocked but not yet tapped in the
    /// shop or, failing that, when a tube can be unlocked.
    /// </summary>
    private void checkAnyShopCharNew()
    {
        indicatorNew.SetActive(false);

        // Index 0 is not checked. The loop stops at the first match, since one is enough to show
        // the indicator.
        for (int i = 1; i < UserDefaultsHandler.CharTotalNumber; i++)
        {
            string lockStatus = UserDefaultsHandler.CharPrefix + i;
            string tappedStatus = UserDefaultsHandler.CharTappedPrefix + i;

            if (!UserDefaultsHandler.isPlaneLockStatusInBool(lockStatus))
            {
                if (!UserDefaultsHandler.isPlaneTappedInBool(tappedStatus))
                {
                    indicatorNew.SetActive(true);
                    break;
                }
            }
        }

        // The tube check runs only when no character has already switched the indicator on.
        if (!indicatorNew.activeSelf)
        {
            if (UserDefaultsHandler.isAnyTubeUnlockAble())
            {
                indicatorNew.SetActive(true);
            }
        }
    }

    void Update()
    {
    }

    // Ad Controller Call Backs	#############################

    public enum VideoAdType
    {
        /// <summary>
        /// Only the first two values have branches in the shared callbacks. VIDEO_REWARD marks ads
        /// whose reward comes from a per-click handler instead.
        /// </summary>
        VIDEO_ONE_MORE_LIFE,
        VIDEO_METER_COMPLETE,
        VIDEO_REWARD,
    }

    /// <summary>
    /// Which rewarded flow the next ad completion or close belongs to; each click sets it just
    /// before showing the ad.
    /// </summary>
    private VideoAdType videoType;

    private void OnEnable()
    {
        // These handlers stay subscribed while the component is enabled. The coin and
        // currency-multiplier handlers are instead added per click and removed when they fire or
        // when the video closes.
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteVideoAdUI;
        AdDisplayer.CompleteRewardedAdClosed += OnCloseVideoAdUI;
    }

    /// <summary>
    /// Mirrors OnEnable, so a disabled or destroyed UIManager no longer receives the shared ad
    /// callbacks.
    /// </summary>
    private void OnDisable()
    {
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteVideoAdUI;
        AdDisplayer.CompleteRewardedAdClosed -= OnCloseVideoAdUI;
    }

    /// <summary>
    /// All rewarded flows share one ad completion event, so videoType must be set before the ad is
    /// shown. Every click that shows a rewarded video does this.
    /// </summary>
    public void OnCompleteVideoAdUI()
    {
        // A VIDEO_REWARD completion falls through to the default and does nothing here; its reward
        // is paid by the handler the click subscribed.
        switch (videoType)
        {
            case VideoAdType.VIDEO_ONE_MORE_LIFE:
                OnCompleteOneMoreLifeVideo();
                break;

            case VideoAdType.VIDEO_METER_COMPLETE:
                OnCompleteLevelBoosterVideo();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Closing drops the per-click coin and multiplier handlers and is otherwise only meaningful
    /// for the one-more-life video. A closed level-boost video without completion leaves the
    /// progress unchanged.
    /// </summary>
    public void OnCloseVideoAdUI()
    {
        // Both per-click handlers are dropped on every close. A video closed before completion
        // therefore leaves no handler behind to pay out on a later ad.
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteRewardedAdToEarnCoins;
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteCurrencyMultiVideo;
        switch (videoType)
        {
            case VideoAdType.VIDEO_ONE_MORE_LIFE:
                OnCompleteOneMoreLifeVideoClosed();
                break;

            case VideoAdType.VIDEO_METER_COMPLETE:
                break;

            default:
                break;
        }
    }

    // Ad Controller Call Backs	END	#############################

    public void setDayState()
    {
        // Tube 1 gets white texts and the night logo; any other tube gets the hex color and the
        // day logo. The version text is included in both branches.
        if (UserDefaultsHandler.getSelectedTube() != 1)
        {
            Color color = UserDefaultsHandler.hexToColor("151515FF");
            textScore.color = color;
            textGameOverScore.color = color;
            textHighScore.color = color;
            textGameVersion.color = color;
            textMissionHeading.color = color;
            imageGameLogo.GetComponent<Image>().sprite = dayLogo;
        }
        else
        {
            textScore.color = Color.white;
            textGameOverScore.color = Color.white;
            textHighScore.color = Color.white;
            textMissionHeading.color = Color.white;
            textGameVersion.color = Color.white;
            imageGameLogo.GetComponent<Image>().sprite = nightLogo;
        }
    }

    /// <summary>
    /// Sets up the start screen for the current game mode. Mission mode hides the menu buttons and
    /// the logo and shows a heading with the mission number instead.
    /// </summary>
    public void showGameStartUI()
    {
        if (GameManager.gameMode == GameManagerBuildBox.GameMode.MISSION)
        {
            Debug.Log("showGameStartUI MISSION");
            ProgressBarScoreMulti.SetActive(false);
            btnVibration.SetActive(false);
            btnShop.SetActive(false);
            btnRemoveAds.SetActive(false);
            btnTapToStart.SetActive(false);
            imageGameLogo.SetActive(false);
            textTapToStart.SetActive(false);
            btnSetting.SetActive(false);
            btnMission.SetActive(false);
            // btnTapToStart is switched off with the other buttons above and back on here, so it
            // stays visible in mission mode.
            btnTapToStart.SetActive(true);
            helpSliding.SetActive(true);

            textMissionHeading.enabled = true;
            string heading = "STORY";
            int missionNum = PellalioGameState.Instance.getMissionNum();
            if (PellalioGameState.Instance.getMissionType() == PellalioGameState.MissionTypes.ARCADE)
            {
                heading = "ARCADE";
                // Arcade numbers continue past the story ones, one block per difficulty value. For
                // example, with 20 missions per block and difficulty value 2, mission 3 is shown
                // as 43.
                missionNum += UserDefaultsHandler.MissionTotalNumber * (int)PellalioGameState.Instance.getMissionDifficult();
            }
            textMissionHeading.text = heading + "\n" + missionNum;
        }
        else
        {
            textMissionHeading.enabled = false;

            // Outside mission mode the start screen also shows the sound and restore buttons and
            // applies the day or night colors. Remove-ads is shown only while ads have not been
            // removed.
            btnSound.SetActive(true);
            btnTapToStart.SetActive(true);
            imageGameLogo.SetActive(true);
            textTapToStart.SetActive(true);
            helpSliding.SetActive(true);
            btnRestore.SetActive(true);

            setDayState();

            if (!AdDisplayer.IsAdRemoved())
            {
                btnRemoveAds.SetActive(true);
            }
            else
            {
                btnRemoveAds.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Switches from the start screen to the in-play HUD. In mission mode only the start screen is
    /// hidden, and no score or currency widgets appear.
    /// </summary>
    public void showGamePlayUI()
    {
        hideGameStartUI();

        if (GameManager.gameMode != GameManagerBuildBox.GameMode.MISSION)
        {
            textScore.enabled = true;

            // The multiplier indicator is shown only while the stored currency multiplier is above
            // 1; hideGamePlayUI hides it again.
            if (UserDefaultsHandler.getCurrencyMulti() > 1)
            {
                imageCurrencyMultiIndicator.SetActive(true);
            }

            imgCurrency.SetActive(true);
            easyOpen(imgCurrency);

            // The top score-multiplier meter is visible only for the two TopMeter cohorts.
            // fillScoreMultiMeter and resetScoreMultiMeter apply the same cohort test.
            if (VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeter
                || VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeterReset)
            {
                this.ProgressBarScoreMulti.SetActive(true);
            }
            else
            {
                this.ProgressBarScoreMulti.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Sets the meter's current value for the TopMeter cohorts; other players see no change. The
    /// value is in the same units as the maximum given to resetScoreMultiMeter.
    /// </summary>
    public void fillScoreMultiMeter(int val)
    {
        if (VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeter
            || VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeterReset)
        {
            this.ProgressBarScoreMulti.GetComponent<EnergyBar>().valueCurrent = val;
        }
    }

    /// <summary>
    /// For the TopMeter cohorts, empties the meter, sets its new maximum and refreshes the level
    /// labels.
    /// </summary>
    public void resetScoreMultiMeter(int maxVal)
    {
        if (VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeter
            || VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeterReset)
        {
            this.ProgressBarScoreMulti.GetComponent<EnergyBar>().valueCurrent = 0;
            this.ProgressBarScoreMulti.GetComponent<EnergyBar>().valueMax = maxVal;
            setScoreMultiLevels();
        }
    }

    /// <summary>
    /// The stored level is zero-based while the labels are one-based: a stored 3 shows 4 as current
    /// and 5 as next. A missing key reads as 0, giving 1 and 2.
    /// </summary>
    private void setScoreMultiLevels()
    {
        int currentLevel = PlayerPrefs.GetInt(UserDefaultsHandler.progressBarLevelScoreMulti);
        this.textScoreMultiLevel.text = "" + (currentLevel + 1);
        this.textScoreMultiLevelNext.text = "" + (currentLevel + 2);
    }

    /// <summary>
    /// Refreshes the labels and shows the meter full. Unlike the fill and reset methods, it applies
    /// no cohort check.
    /// </summary>
    public void scoreMultiMeterComplete()
    {
        this.setScoreMultiLevels();

        ProgressBarScoreMulti.GetComponent<EnergyBar>().valueCurrent =
            ProgressBarScoreMulti.GetComponent<EnergyBar>().valueMax;
    }

    /// <summary>
    /// Shows the debugging buttons; hideTestButtons, called from hideGamePlayUI, hides them again.
    /// </summary>
    public void showTestButtons()
    {
        btnTester.SetActive(true);
        btnDeleteAll.SetActive(true);
        btnHighScore.SetActive(true);
        btnDiamondCollect.SetActive(true);
        btnComleteMeter.SetActive(true);
    }

    /// <summary>
    /// Builds the game-over panel and advances the level progress bar by this run's score. The
    /// order matters: the bar is first set to the stored percentage, then
    /// setCurrentProgressBarValue adds the increment and saves it, then isNextLevel decides between
    /// a level-up and the normal buttons.
    /// </summary>
    public void showGameOverUI()
    {
        ProgressBarScoreMulti.SetActive(false);
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOver, true);

        textGameOverScore.enabled = true;
        textHighScore.enabled = true;
        imgTotalCurrency.SetActive(true);
        easyOpen(imgTotalCurrency);
        bool canShowButtons = true;
        bool isLevelUpShown = false;

        int level = UserDefaultsHandler.getProgressBarLevel();
        int progress = UserDefaultsHandler.getProgressBarPercentage();
        this.progressBar.GetComponent<EnergyBar>().valueCurrent = progress;
        this.textLvl.text = "" + (level + 1);

        setCurrentProgressBarValue();
        progressBarBG.SetActive(true);
        easyOpen(progressBarBG);
        levelUpNow.SetActive(false);

        // On a level-up the usual buttons are withheld, and LevelCompleted runs after 2.5 seconds;
        // LevelAnimation then shows the fortune wheel button in their place.
        if (this.isNextLevel())
        {
            canShowButtons = false;
            Invoke("LevelCompleted", 2.5f);
        }
        else
        {
            if (AdDisplayer.IsRewardedAdReady() && !isLevelUpShown)
            {
                // The level-up hint needs a ready rewarded ad and enough progress. With
                // maxProgressBar at 200, the threshold is 200 * 10 / 100 = 20 units.
                int sixtyPercent = ((maxProgressBar * 10) / 100);
                if (this.currentProgressBarValue >= sixtyPercent)
                {
                    this.levelUpNow.SetActive(true);
                }
            }
        }
        // Moves the bar from the stored percentage to the new value, and bounces the level-up hint
        // if it was just shown.
        updateProgressBar();

        if (canShowButtons)
        {
            btnReplay.SetActive(true);
            btnLike.SetActive(true);
            btnShare.SetActive(true);
            easyOpen(btnReplay);
            easyOpen(btnLike);
            easyOpen(btnShare);
            checkGiftBtn();
            checkLevelBooster();
            checkRandomCharacter();
            // The multiplier offer appears only when CurrencyMultiController allows it; otherwise
            // btnCurrencyMulti stays as hideGameOverUI left it.
            if (CurrencyMultiController.Instance.CanCurrencyMultiNow())
            {
                checkCurrencyMulti();
            }

            StartCoroutine(SaveScreenshot());
        }

        // Called whether or not a level-up happened, so unlocks from newly completed challenges
        // can pop up over the game-over panel.
        showUnlockChar();
    }

    /// <summary>
    /// Passes the list of completed challenges to the popup controller, then refreshes the shop's
    /// new indicator, since those unlocks may add new characters.
    /// </summary>
    public void showUnlockChar()
    {
        popUpUnlockChar.GetComponent<BallPopUpController>().showUnlockBalls(ChallengeCompletedController.getListChallengesComplete());
        checkAnyShopCharNew();
    }

    public void adsRemoved()
    {
        btnRemoveAds.SetActive(false);
    }

    /// <summary>
    /// The settings and game-mode panels open with their background and an open motion. The
    /// matching close handlers only play the close motion and leave both objects active.
    /// </summary>
    public void clickSetting()
    {
        btnSettingBg.SetActive(true);
        btnSettingContainer.SetActive(true);
        easyOpen(btnSettingContainer);
    }

    public void clickSettingClosed()
    {
        easyClose(btnSettingContainer);
    }

    public void clickGameModes()
    {
        btnGameModeBg.SetActive(true);
        btnGameModeContainer.SetActive(true);
        easyOpen(btnGameModeContainer);
    }

    public void clickGameModesClosed()
    {
        easyClose(btnGameModeContainer);
    }

    /// <summary>
    /// Runs all three hide routines; the start-screen part finishes its deactivation 0.6 seconds
    /// later.
    /// </summary>
    public void hideAllUI()
    {
        hideGameStartUI();
        hideGamePlayUI();
        hideGameOverUI();
    }

    /// <summary>
    /// Hides the start screen in two stages: forced close motions now, then hideGameStartUiGap
    /// deactivates the objects after 0.6 seconds. The help finger's tweens are killed without being
    /// completed, so the finger stops where it is.
    /// </summary>
    public void hideGameStartUI()
    {
        btnTapToStart.SetActive(false);
        textMissionHeading.enabled = false;

        // Stop help finger Motion
        helpFinger.transform.DOKill(false);

        easyForcedClose(btnVibration);
        easyForcedClose(btnShop);
        easyForcedClose(btnRemoveAds);
        easyForcedClose(helpSliding);
        easyForcedClose(imageGameLogo);
        easyForcedClose(textTapToStart);
        easyForcedClose(btnSetting);
        easyForcedClose(btnMission);

        Invoke("hideGameStartUiGap", 0.6f);
    }

    /// <summary>
    /// Deactivates the start-screen objects 0.6 seconds after hideGameStartUI started their close
    /// motions. btnTapToStart and textMissionHeading were already hidden there.
    /// </summary>
    public void hideGameStartUiGap()
    {
        btnVibration.SetActive(false);
        btnShop.SetActive(false);
        btnRemoveAds.SetActive(false);
        btnTapToStart.SetActive(false);
        imageGameLogo.SetActive(false);
        textTapToStart.SetActive(false);
        helpSliding.SetActive(false);
        btnSetting.SetActive(false);
        btnMission.SetActive(false);
    }

    public void hideTestButtons()
    {
        btnTester.SetActive(false);
        btnDeleteAll.SetActive(false);
        btnHighScore.SetActive(false);
        btnDiamondCollect.SetActive(false);
        btnComleteMeter.SetActive(false);
    }

    /// <summary>
    /// Resets the in-play HUD. The score multiplier text is enabled rather than hidden here, and
    /// the test buttons are hidden along with the rest.
    /// </summary>
    public void hideGamePlayUI()
    {
        hideTestButtons();
        textScoreMulti.enabled = true;
        imgHelp.SetActive(false);
        imgCurrency.SetActive(false);
        textScore.enabled = false;
        imageCurrencyMultiIndicator.SetActive(false);
        btnLeftTap.SetActive(false);
        btnRighttap.SetActive(false);
        btnOneMoreLifeBackground.SetActive(false);
    }

    /// <summary>
    /// Hides every game-over widget, including the fortune wheel, level booster and multiplier
    /// buttons that showGameOverUI or LevelAnimation may have shown.
    /// </summary>
    public void hideGameOverUI()
    {
        textGameOverScore.enabled = false;
        textHighScore.enabled = false;
        imgTotalCurrency.SetActive(false);
        btnReplay.SetActive(false);
        btnLike.SetActive(false);
        btnShare.SetActive(false);
        btnRandomChar.SetActive(false);
        btnGift.SetActive(false);
        btnVideoAds.SetActive(false);
        btnFortuneWheel.SetActive(false);
        btnFortuneWheelPlay.SetActive(false); 
        progressBarBG.SetActive(false);
        ScreenShotFrame.SetActive(false);
        btnCurrencyMulti.SetActive(false);
        btnLevelBooster.SetActive(false);
        imgNew.SetActive(false);
    }

    // One More Life
    public void showOneMoreLifeBtn()
    {
        // Shows the second-chance offer with the video sprite and starts a fresh countdown from
        // oneMoreLifeMaxTimer. The label is moved to y = 43 in local coordinates before the
        // background is shown.
        Vector2 pos = textOneMoreLife.transform.localPosition;
        textOneMoreLifeSkip.enabled = false;
        textOneMoreLifeContinue.enabled = false;
        textSecondChance.enabled = false;
        textOneMoreLifeContinue.enabled = true;
        textSecondChance.enabled = true;
        textOneMoreLifeContinue.text = "TOUCH TO START AGAIN";
        pos.y = 43.0f;
        btnOneMoreLife.GetComponent<Image>().sprite = sprOneMoreLifeVideo;

        textOneMoreLife.transform.localPosition = pos;
        btnOneMoreLifeBackground.SetActive(true);
        easyOpen(btnOneMoreLife);

        oneMoreLifeCurrentTime = oneMoreLifeMaxTimer;
        startOneMoreLifeTimer();
    }

    /// <summary>
    /// One tick of the countdown, rescheduled with Invoke every second. With the default 5 it shows
    /// 5, 4, 3, 2, 1, 0, and the tick after 0 finds -1 and ends the game, about six seconds in all.
    /// Tapping one more life sets isOneMoreLifeVideoStarted, so pending ticks do nothing.
    /// </summary>
    public void startOneMoreLifeTimer()
    {
        if (!isOneMoreLifeVideoStarted)
        {
            if (oneMoreLifeCurrentTime >= 0)
            {
                this.textOneMoreLife.text = "" + oneMoreLifeCurrentTime;
                oneMoreLifeCurrentTime -= 1;
                Invoke("startOneMoreLifeTimer", 1.0f);
                btnOneMoreLife.GetComponent<EMSimpleMotion>().PlayMotion("Motion288dc");
            }
            else
            {
                GameManager.CompleteGameOver(0f);
            }
        }
    }

    /// <summary>
    /// Counts logo taps; clickLogo logs the count and wraps it back to 0 on the tenth tap.
    /// </summary>
    private int logoClicked = 0;

    public void clickLogo()
    {
        logoClicked++;
        Debug.Log("logo clicked count = " + logoClicked);

        if (logoClicked >= 10)
        {
            logoClicked = 0;
        }
    }

    public void clickGC()
    {
    }

    /// <summary>
    /// Flips the stored vibration setting, then redraws the button to match.
    /// </summary>
    public void clickVibration()
    {
        PellalioVibration.toogleVibration();
        setVibrationBtnImage();
    }

    public void clickRate()
    {
        Application.OpenURL("market://details?id=YOUR_ID");
    }

    public void clickShop()
    {
        ScenePlayer.sceneShopGame();
    }

    public void clickMission()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("MissionsButtonPressed");
        ScenePlayer.sceneMissionGame();
    }

    /// <summary>
    /// Same pattern for sound: toggle mute, then SetSoundUI reads the new state.
    /// </summary>
    public void clickSound()
    {
        SoundManager.Instance.ToggleMute();
        SetSoundUI();
    }

    public void clickRemoveAds()
    {
        InAppPurchaser.Instance.Purchase(InAppPurchaser.Instance.removeAds);
    }

    public void clickShare()
    {
    }

    public void clickRestore()
    {
        InAppPurchaser.Instance.RestorePurchase();
    }

    /// <summary>
    /// Destroys the screenshot sprite, if one was created, before loading the basic game scene.
    /// </summary>
    public void clickReplay()
    {
        if (this.ScreenShotCreatedSprite != null)
        {
            Destroy(this.ScreenShotCreatedSprite);
        }
        ScenePlayer.sceneBasicGame();
    }

    /// <summary>
    /// Repeats the gem check, so the unlocker scene opens only while the player can still pay the
    /// character price.
    /// </summary>
    public void clickRandomChar()
    {
        if (isRandomChar())
        {
            ScenePlayer.sceneRandomCharUnlocker();
        }
    }

    /// <summary>
    /// The flag makes the next Start of this scene try the app rater and then clear it.
    /// </summary>
    public void clickPlayFortuneWheel()
    {
        PellalioGameState.Instance.setComingFromFortuneWheel(true);
        ScenePlayer.sceneFortuneWheel();
    }

    /// <summary>
    /// The button is hidden first so the reward cannot be taken twice. The random amount is shown
    /// through the reward panel before the daily reward is marked collected.
    /// </summary>
    public void clickGift()
    {
        btnGift.SetActive(false);

        int rewardValue = DailyRewardController.Instance.GetRandomReward();
        showRewardUI(rewardValue);
        DailyRewardController.Instance.rewardCollected();
    }

    public void clickLike()
    {
        string fbUrl = UserDefaultsHandler.getFacebookUrl();
        Application.OpenURL(fbUrl);
    }

    /// <summary>
    /// The coin handler is subscribed before the ad is shown and removes itself when it fires;
    /// OnCloseVideoAdUI removes it if the ad closes without completing. VIDEO_REWARD keeps the
    /// shared completion switch from also acting.
    /// </summary>
    public void clickVideoAds()
    {
        btnVideoAds.SetActive(false);
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteRewardedAdToEarnCoins;
        this.videoType = VideoAdType.VIDEO_REWARD;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    public void clickTapToStart()
    {
        hideGameStartUI();
        showGamePlayUI();
    }

    public void clickTest()
    {
        int xyz = Random.Range(10, 100);
    }


    /// <summary>
    /// Clears every PlayerPrefs key, including the ABtest9 ask flag and the score-multiplier level
    /// read in setScoreMultiLevels.
    /// </summary>
    public void clickDeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

    public void clickCurrency(int val)
    {
        UserDefaultsHandler.addGems(val);
    }

    /// <summary>
    /// Same one-shot subscription as clickVideoAds, with OnCompleteCurrencyMultiVideo as the
    /// handler.
    /// </summary>
    public void clickCurrencyMultiVideo()
    {
        btnCurrencyMulti.SetActive(false);
        AdDisplayer.CompleteRewardedAdToEarnCoins += OnCompleteCurrencyMultiVideo;
        this.videoType = VideoAdType.VIDEO_REWARD;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    /// <summary>
    /// No per-click handler is added here. The permanently subscribed OnCompleteVideoAdUI routes
    /// VIDEO_METER_COMPLETE to OnCompleteLevelBoosterVideo.
    /// </summary>
    public void clickLevelBooster()
    {
        levelUpNow.SetActive(false);
        this.videoType = VideoAdType.VIDEO_METER_COMPLETE;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    /// <summary>
    /// Stops the countdown through isOneMoreLifeVideoStarted and clears isRewardedVideoWatched
    /// before showing the ad, so the close callback can tell whether this video was completed.
    /// </summary>
    public void clickOneMoreLife()
    {
        Debug.Log("clickOneMoreLife");
        btnOneMoreLifeBackground.SetActive(false);
        isOneMoreLifeVideoStarted = true;
        isRewardedVideoWatched = false;
        this.videoType = VideoAdType.VIDEO_ONE_MORE_LIFE;
        AdDisplayer.Instance.ShowRewardedAdToEarnCoins();
    }

    public void OnCompleteOneMoreLifeVideo()
    {
        Debug.Log("OnCompleteOneMoreLifeVideo in UiManager");
        this.isRewardedVideoWatched = true;
        GameManager.startOneMoreLife();
    }

    /// <summary>
    /// Runs on every close of a one-more-life video. If completion already resumed play, nothing
    /// more happens; otherwise the game over is completed with no delay.
    /// </summary>
    public void OnCompleteOneMoreLifeVideoClosed()
    {
        if (this.isRewardedVideoWatched)
        {
            // Already Handeled response in OnCompleteOneMoreLifeVideo
        }
        else
        {
            // show the game over screen
            Debug.Log("OnCompleteOneMoreLifeVideoClosed in UiManager");
            GameManager.CompleteGameOver(0f);
        }
    }

    /// <summary>
    /// Called when a run ends. currentScore is stored first because showGameOverUI, through
    /// incrementSlider, turns it into progress.
    /// </summary>
    public void gameOver(int score, int currency)
    {
        currentScore = score;
        updateScoreBoard(score, currency);
        hideGamePlayUI();
        showGameOverUI();
    }

    /// <summary>
    /// The high score is saved before it is read back, so a new record appears on the label
    /// straight away. The run's gems are added here, so the total shown afterwards includes them.
    /// </summary>
    public void updateScoreBoard(int score, int currency)
    {
        UserDefaultsHandler.saveHighScore(score);
        UserDefaultsHandler.addGems(currency);
        var highScore = UserDefaultsHandler.getHighScore();
        textGameOverScore.text = "" + score;
        textHighScore.text = "" + TinyLocalization.LocalizationManager.Instance.GetLocalizedText("HIGH_SCORE") + " " + highScore;
        updateGameOverCurrency();
    }

    /// <summary>
    /// Reads the gem total back from storage rather than using the run's value, so it includes gems
    /// added by updateScoreBoard and by rewards.
    /// </summary>
    public void updateGameOverCurrency()
    {
        var currencyCount = UserDefaultsHandler.getGems();
        textTotalCurrency.text = "" + currencyCount;
    }

    public void updateScore(int score)
    {
        textScore.text = "" + score;
    }

    public void updateCurrency(int currency)
    {
        textCurrency.text = "" + currency;
    }

    // Ad Controller Call Backs

    private void OnCompleteRewardedAdToEarnCoins()
    {
        // One-shot handler: it unsubscribes itself first, then shows the ad's coin amount. It
        // rechecks the character offer because the new coins may reach the price.
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteRewardedAdToEarnCoins;
        RewardUI.GetComponent<RewardUIController>().isMoreCoinsShow = false;
        showRewardUI(AdDisplayer.Instance.rewardedCoins);
        checkRandomCharacter();
    }

    private void checkVideoAdBtn()
    {
    }

    // Currency Video Controller

    private void checkCurrencyMulti()
    {
        // Shows and animates the currency multiplier button; showGameOverUI calls this only after
        // CanCurrencyMultiNow agrees.
        btnCurrencyMulti.SetActive(true);
        easyOpen(btnCurrencyMulti);
    }

    /// <summary>
    /// One-shot handler that records the collection with CurrencyMultiController and stores its
    /// multiplier and round count. showGamePlayUI reads the stored multiplier to decide on the
    /// indicator in the next run.
    /// </summary>
    public void OnCompleteCurrencyMultiVideo()
    {
        AdDisplayer.CompleteRewardedAdToEarnCoins -= OnCompleteCurrencyMultiVideo;
        CurrencyMultiController.Instance.currencyMultiCollected();
        UserDefaultsHandler.saveCurrencyMultiplier(CurrencyMultiController.Instance.getCurrencyMultiValue());
        UserDefaultsHandler.saveCurrencyMultiplierRound(CurrencyMultiController.Instance.getCurrencyMultiRoundValue());
    }

    // Level Booster Controller

    private void checkLevelBooster()
    {
        // Offers the level booster video on the game-over panel only when LevelBoosterController
        // allows it.
        if (LevelBoosterController.Instance.CanLevelBoosterNow())
        {
            btnLevelBooster.SetActive(true);
            easyOpen(btnLevelBooster);
        }
        else
        {
            btnLevelBooster.SetActive(false);
        }
    }

    /// <summary>
    /// Forces a level-up after the booster video. maxProgressBar + 1 (201 with the default maximum)
    /// passes isNextLevel, and clearing isLevelAnimationDone lets LevelCompleted run even if it
    /// already ran during this game over. The stored percentage is reset to 0.
    /// </summary>
    public void OnCompleteLevelBoosterVideo()
    {
        currentProgressBarValue = maxProgressBar + 1;
        isLevelAnimationDone = false;

        UserDefaultsHandler.saveProgressBarPercentage(0);
        progressBar.GetComponent<EnergyBar>().valueCurrent = currentProgressBarValue; // levelup now
        LevelCompleted();
    }

    // Progress Bar COntroller

    private void setCurrentProgressBarValue()
    {
        // Adds this run's increment to the stored percentage. With stored 150, score 20,
        // multiplier 2 and booster 1, the new value is 190 and is saved. With score 30 it is 210:
        // the full value is kept for display and isNextLevel, but 0 is saved, so the excess over
        // the maximum does not carry into the next level.
        int val = incrementSlider();
        int percentage = UserDefaultsHandler.getProgressBarPercentage();
        int newPercentage = percentage + val;
        currentProgressBarValue = newPercentage;
        if (newPercentage >= maxProgressBar)
            newPercentage = 0;

        UserDefaultsHandler.saveProgressBarPercentage(newPercentage);
    }

    /// <summary>
    /// Besides answering, a level-up resets the stored level booster to the controller's basic
    /// value. Each call that returns true writes it again.
    /// </summary>
    public bool isNextLevel()
    {
        if (this.currentProgressBarValue >= this.maxProgressBar)
        {
            UserDefaultsHandler.saveLevelBooster(LevelBoosterController.Instance.getBasicLevelBoosterValue());
            return true;
        }
        return false;
    }

    /// <summary>
    /// Players in the TopMeter cohort progress by the game's ABtest9 meter score; all others,
    /// TopMeterReset included, use the run's score. Either value is multiplied by
    /// ProgressBarMultiplier and the stored level booster.
    /// </summary>
    public int incrementSlider()
    {
        if (VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeter)
        {
            return GameManager.ABtest9MeterScore * ProgressBarMultiplier * UserDefaultsHandler.getLevelBooster();
        }
        return currentScore * ProgressBarMultiplier * UserDefaultsHandler.getLevelBooster();
    }

    /// <summary>
    /// Shows currentProgressBarValue and the one-based level label, and bounces the level-up hint
    /// when showGameOverUI has activated it.
    /// </summary>
    public void updateProgressBar()
    {
        progressBar.GetComponent<EnergyBar>().valueCurrent = currentProgressBarValue;

        int level = UserDefaultsHandler.getProgressBarLevel();
        this.textLvl.text = "" + (level + 1);

        if (this.levelUpNow.activeSelf)
        {
            levelUpNow.GetComponent<EMSimpleMotion>().PlayMotion("LevelUpBounce");
        }
    }

    /// <summary>
    /// Applies a level-up at most once per isLevelAnimationDone reset. It bumps the stored level
    /// and shows the new one-based number (stored level + 2, read before the save). It also resets
    /// the stored percentage and clears the game-over buttons so the fortune wheel can take their
    /// place.
    /// </summary>
    public void LevelCompleted()
    {
        if (!this.isLevelAnimationDone)
        {
            this.isLevelAnimationDone = true;

            if (this.isNextLevel())
            {
                Debug.Log("LevelCompleted next level");
                int level = UserDefaultsHandler.getProgressBarLevel();
                this.textLvl.text = "" + (level + 2);
                UserDefaultsHandler.saveProgressBarLevel(level + 1);
                levelKnob.SetActive(false);
                UserDefaultsHandler.saveProgressBarPercentage(0);
                btnReplay.SetActive(false);
                btnLike.SetActive(false);
                btnShare.SetActive(false);
                btnRandomChar.SetActive(false);
                btnComingSoonChar.SetActive(false);
                btnLevelBooster.SetActive(false);
                LevelAnimation();
            }
        }
    }

    /// <summary>
    /// Plays the unlock sound and the indicator and glow motions, then offers the fortune wheel.
    /// </summary>
    public void LevelAnimation()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.soundLevelUnlocked, true);
        lvlGLow.SetActive(true);
        lvlIndicator.GetComponent<EMSimpleMotion>().PlayMotion();
        lvlGLow.GetComponent<EMSimpleMotion>().PlayMotion();

        showFortuneWheelScreenUI();
    }

    private void showFortuneWheelScreenUI()
    {
        btnFortuneWheel.SetActive(true);
        easyOpen(btnFortuneWheel);
    }

    /// <summary>
    /// Chooses between the unlock button, the coming-soon button and neither. Both buttons are
    /// hidden first, so each call starts from the same state; it runs at game over and again after
    /// every reward.
    /// </summary>
    private void checkRandomCharacter()
    {
        btnRandomChar.SetActive(false);
        btnComingSoonChar.SetActive(false);

        if (isAnyCharLocked())
        {
            if (isRandomChar())
            {
                RandomCharacterText.text = "*NEW BALL SKIN*";

                if (btnRandomChar.activeSelf)
                {

                }
                else
                {
                    SoundManager.Instance.PlaySound(SoundManager.Instance.soundGameOverStrip, true);
                }

                btnRandomChar.SetActive(true);
                easyOpen(btnRandomChar);
            }
            else
            {
                // Example: with a price of 1000, the coming-soon button appears from 500 gems, and
                // at 600 gems it reads "400  COINS TO GO".
                if (isRandomCharComingSoon())
                {
                    RandomCharacterText.text = getRemainingplaneWinAmount() + "  COINS TO GO";
                    btnComingSoonChar.SetActive(true);
                    easyOpen(btnComingSoonChar);
                }
                else
                {
                    btnRandomChar.SetActive(false);
                    btnComingSoonChar.SetActive(false);
                }
            }
        }
        else
        {
            btnRandomChar.SetActive(false);
        }
    }

    /// <summary>
    /// True when any character from index 2 up is still locked; the unlock-all flag short-circuits
    /// to false. Indices 0 and 1 are not checked.
    /// </summary>
    private bool isAnyCharLocked()
    {
        if (UserDefaultsHandler.isUnlockAllCharacters())
        {
            return false;
        }

        for (int i = 2; i < UserDefaultsHandler.CharTotalNumber; i++)
        {
            string planeStatus = UserDefaultsHandler.CharPrefix + i;
            bool isLockedPlane = UserDefaultsHandler.isPlaneLockStatusInBool(planeStatus);

            if (isLockedPlane)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The threshold is half the character price in integer math, for example 500 for a price of
    /// 1000 and 37 for a price of 75.
    /// </summary>
    private bool isRandomCharComingSoon()
    {
        int money = UserDefaultsHandler.getGems();
        int seventyPercent = (UserDefaultsHandler.CharPrice * 50) / 100;

        if (money >= seventyPercent)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Price minus current gems. checkRandomCharacter shows this only when gems are below the
    /// price, so the result is positive there.
    /// </summary>
    private int getRemainingplaneWinAmount()
    {
        int money = UserDefaultsHandler.getGems();
        return (UserDefaultsHandler.CharPrice - money);
    }

    /// <summary>
    /// The single affordability test, used both to show the unlock button and to gate
    /// clickRandomChar.
    /// </summary>
    private bool isRandomChar()
    {
        int money = UserDefaultsHandler.getGems();
        if (money >= UserDefaultsHandler.CharPrice)
        {
            return true;
        }
        return false;
    }

    // Reward UI

    private void showRewardUI(int rewardValue)
    {
        // Adds the completion handler on each call. The handler removes itself when the reward
        // animation ends, so one subscription is active per shown reward.
        RewardUI.SetActive(true);
        RewardUI.GetComponent<RewardUIController>().Reward(rewardValue);
        RewardUI.GetComponent<RewardUIController>().CompletedRewardedUIAnimation += CompletedRewardedUIAnimation;
    }

    /// <summary>
    /// After the reward animation, the game-over gem total is refreshed and the character offer
    /// rechecked, since the reward may change both.
    /// </summary>
    private void CompletedRewardedUIAnimation()
    {
        RewardUI.GetComponent<RewardUIController>().CompletedRewardedUIAnimation -= CompletedRewardedUIAnimation;
        updateGameOverCurrency();
        checkRandomCharacter();
    }

    IEnumerator SaveScreenshot()
    {
        int highScore = UserDefaultsHandler.getHighScore();

        yield return new WaitForSeconds(1.1f);
    }

    /// <summary>
    /// Shows the daily gift button only when DailyRewardController says a reward is due.
    /// </summary>
    void checkGiftBtn()
    {
        if (DailyRewardController.Instance.CanRewardNow())
        {
            btnGift.SetActive(true);
            easyOpen(btnGift);
        }
        else
        {
            btnGift.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the sound sprite from the current mute state; called at start and after each toggle.
    /// </summary>
    void SetSoundUI()
    {
        Sprite image = soundOn;

        if (SoundManager.Instance.IsMuted())
        {
            image = soundOff;
        }

        btnSound.GetComponent<Image>().sprite = image;
    }

    #region simple function lib

    // EMOpenCloseMotion Simplified Functions
    private void easyClose(Text text)
    {
        // The Text and GameObject overloads are the same wrappers: each looks up an
        // EMOpenCloseMotion and does nothing when the object has none, relying on the Unity
        // object's bool conversion for that test. Close(true) is the forced variant used when
        // hiding the start screen.
        EMOpenCloseMotion emOpenClose = text.GetComponent<EMOpenCloseMotion>();
        if (emOpenClose)
        {
            emOpenClose.Close(false);
        }
    }

    private void easyForcedClose(Text text)
    {
        EMOpenCloseMotion emOpenClose = text.GetComponent<EMOpenCloseMotion>();
        if (emOpenClose)
        {
            emOpenClose.Close(true);
        }
    }

    private void easyOpen(Text text)
    {
        EMOpenCloseMotion emOpenClose = text.GetComponent<EMOpenCloseMotion>();
        if (emOpenClose)
        {
            emOpenClose.Open(false);
        }
    }

    private void easyClose(GameObject gameObject)
    {
        EMOpenCloseMotion emOpenClose = gameObject.GetComponent<EMOpenCloseMotion>();
        if (emOpenClose)
        {
            emOpenClose.Close(false);
        }
    }

    private void easyForcedClose(GameObject gameObject)
    {
        EMOpenCloseMotion emOpenClose = gameObject.GetComponent<EMOpenCloseMotion>();
        if (emOpenClose)
        {
            emOpenClose.Close(true);
        }
    }

    private void easyOpen(GameObject gameObject)
    {
        EMOpenCloseMotion emOpenClose = gameObject.GetComponent<EMOpenCloseMotion>();
        if (emOpenClose)
        {
            emOpenClose.Open(false);
        }
    }

    #endregion
}
