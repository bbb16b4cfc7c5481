/*
 * Tests of the game-over screen. Each test opens a Session on RootScene, with stored preferences
 * given as "key value" strings, loads VortexGame and drives it with text commands. playRound
 * brings each round to the game-over screen. The tests then read UI texts, active objects and
 * UserDefaultsHandler values, and search the log string that session.run returns for sound, scene
 * and log lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The game-over screen: the level bar, the level-up, and the offers shown with the buttons.
	/// </summary>
	public class GameOverTests
	{
		/// <summary>
		/// Starts a run, scores rings, crashes with no video to offer one more life, and waits for the
		/// game-over screen.
		/// </summary>
		static string playRound(Session session, int rings)
		{
			// Starts the run, so the score calls and the crash below happen during play.
			session.run("press UI/btnTapToStart");
			for (int i = 0; i < rings; i++)
			{
				// Scores through the game manager directly, one call per ring, so no ring objects
				// have to be passed.
				session.run("call GameManager GameManagerBuildBox.incrementFastScore");
			}
			// Only this last call's log is returned. "ads none" makes the crash offer no
			// one-more-life video, so the round goes straight to game over. "ads watch" then
			// restores a watched video for later clicks, and the 1.2 seconds let the game-over
			// screen come up.
			return session.run("ads none", "enter " + Session.obstacles("CircularLongCubesWithCoin")[0] + "/Body Player", "ads watch", "wait 1.2");
		}

		[Fact]
		public void TheBarFillsByTheScoreAndAFullBarLevelsUp()
		{
			// The bar starts at 150 with the stored level at 4. After the 50-point round the bar
			// reads 250, which the later wait turns into a level-up.
			using (Session session = new Session("RootScene", "ProgressBarPercentage 150", "ProgressBarLevel3 4"))
			{
				session.run("load VortexGame");
				playRound(session, 50);
				Assert.Equal(250, session.find<EnergyBar>("UI/progressBarBG/progressBar").valueCurrent);
				// While the ball unlock pop-ups are up, the replay button stays hidden.
				Assert.False(session.isActive("UI/btnReplay"));
				// A 50-point score meets two ball challenges, the 10-point and the 50-point one.
				// Each okNextUnlock moves on to the next, and the last one closes the pop-up.
				Assert.Equal("Score \nat least 10 Points", session.find<Text>("UI/popUpUnlockChar/textChallenge").text);
				session.run("call UI/popUpUnlockChar BallPopUpController.okNextUnlock");
				Assert.Equal("Score \nat least 50 Points", session.find<Text>("UI/popUpUnlockChar/textChallenge").text);
				session.run("call UI/popUpUnlockChar BallPopUpController.okNextUnlock");
				Assert.False(session.isActive("UI/popUpUnlockChar"));

				// The level-up runs after the pop-ups close and takes time, so 2.5 seconds are
				// waited. Stored level 4 becomes 5, the label shows 6 (level plus one), and the
				// bar goes back to 0.
				string levelUp = session.run("wait 2.5");
				Assert.Contains("sound: soundLevelUnlocked", levelUp);
				Assert.Equal("6", session.find<Text>("UI/progressBarBG/textLvl").text);
				Assert.Equal(5, UserDefaultsHandler.getProgressBarLevel());
				Assert.Equal(0, UserDefaultsHandler.getProgressBarPercentage());
				Assert.True(session.isActive("UI/btnFortuneWheel"));
				// The fortune wheel button is offered after the level-up, but its scene is not in
				// the build, and the session reports that instead of loading it.
				Assert.Contains("scene not in the build: FortuneWheel", session.run("call UI UIManager.clickPlayFortuneWheel"));

				// Reaching level 5 meets the "Complete 5 Levels" ball challenge, whose pop-up is
				// up one second after replay.
				session.run("call UI UIManager.clickReplay", "wait 1");
				Assert.Equal("Complete 5 Levels", session.find<Text>("UI/popUpUnlockChar/textChallenge").text);
			}
		}

		[Fact]
		public void LevelUpOffersAndTheirVideoLevelUp()
		{
			// With the bar at 40, a 5-point round brings up the level-up-now badge with its
			// bounce, the booster and the replay button together.
			using (Session session = new Session("RootScene", "ProgressBarPercentage 40"))
			{
				session.run("load VortexGame");
				Assert.Contains("motion: levelUpNow LevelUpBounce", playRound(session, 5));
				Assert.True(session.isActive("UI/progressBarBG/levelUpNow"));
				Assert.True(session.isActive("UI/btnLevelBooster"));
				Assert.True(session.isActive("UI/btnReplay"));
				// The booster's video, watched by default, stores level 1 (shown as 2), hides the
				// booster and offers the fortune wheel.
				session.run("call UI UIManager.clickLevelBooster");
				Assert.Equal(1, UserDefaultsHandler.getProgressBarLevel());
				Assert.Equal("2", session.find<Text>("UI/progressBarBG/textLvl").text);
				Assert.True(session.isActive("UI/btnFortuneWheel"));
				Assert.False(session.isActive("UI/btnLevelBooster"));
				// A further video click does not raise the level again.
				session.run("call UI UIManager.clickVideoAds");
				Assert.Equal(1, UserDefaultsHandler.getProgressBarLevel());
			}
		}

		[Fact]
		public void DailyGiftOnceADay()
		{
			// A default session, whose gem total shows 0 before the gift lands.
			using (Session session = new Session())
			{
				session.run("load VortexGame");
				playRound(session, 1);
				Assert.True(session.isActive("UI/btnGift"));
				// The gift stores a random 20 to 100 gems at once, but the total label waits for
				// the reward display. After 1.6 seconds RewardUI is hidden and the total shows the
				// reward.
				session.run("call UI UIManager.clickGift");
				int reward = UserDefaultsHandler.getGems();
				Assert.InRange(reward, 20, 100);
				Assert.Equal("+" + reward, session.find<Text>("UI/RewardUI/textReward").text);
				Assert.Equal("0", session.find<Text>("UI/imgTotalCurrency/textTotalCurrency").text);
				session.run("wait 1.6");
				Assert.False(session.isActive("UI/RewardUI"));
				Assert.Equal("" + reward, session.find<Text>("UI/imgTotalCurrency/textTotalCurrency").text);
				session.run("call UI UIManager.clickReplay");
				playRound(session, 1);
				// A second round on the same day offers no gift.
				Assert.False(session.isActive("UI/btnGift"));
				// Moving the stored reward day one day back, in the yyyy-MM-dd form, makes the
				// next round offer the gift again.
				PlayerPrefs.SetString(DailyRewardController.LastRewardDay, System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
				session.run("call UI UIManager.clickReplay");
				playRound(session, 1);
				Assert.True(session.isActive("UI/btnGift"));
			}
		}

		[Fact]
		public void CurrencyMultiplierVideoPaysForItsRoundsThenFallsBack()
		{
			// Starts with 100 stored under Gems4. Setting gamesPerCurrencyMulti to 1 makes the
			// offer due after the very first round.
			using (Session session = new Session("RootScene", "Gems4 100"))
			{
				session.run("load VortexGame");
				session.find<CurrencyMultiController>("CurrencyMultiController").gamesPerCurrencyMulti = 1;
				playRound(session, 1);
				Assert.True(session.isActive("UI/btnCurrencyMulti"));
				// Watching the video hides the offer and stores a multiplier of 5.
				session.run("call UI UIManager.clickCurrencyMultiVideo");
				Assert.False(session.isActive("UI/btnCurrencyMulti"));
				Assert.Equal(5, UserDefaultsHandler.getCurrencyMulti());
				int[] paid = new int[4];
				for (int round = 0; round < 4; round++)
				{
					// Each round collects one currency pickup through the game manager and reads
					// what it paid, then crashes with no rings.
					session.run("call UI UIManager.clickReplay", "press UI/btnTapToStart", "call GameManager GameManagerBuildBox.incrementCurrency");
					paid[round] = session.find<GameManagerBuildBox>("GameManager").currentCurrency;
					playRound(session, 0);
				}
				// The multiplier pays 5 per pickup for three rounds; the fourth pays 1.
				Assert.Equal(new int[] { 5, 5, 5, 1 }, paid);
			}
		}

		[Fact]
		public void RandomBallButtonOrTheCoinsToGo()
		{
			// 300 under Gems4 is 200 short of the random ball. So the coming-soon button and the
			// coins-to-go text show instead of the random ball button.
			using (Session session = new Session("RootScene", "Gems4 300"))
			{
				session.run("load VortexGame");
				playRound(session, 1);
				Assert.False(session.isActive("UI/btnRandomChar"));
				Assert.True(session.isActive("UI/btnComingSoonChar"));
				Assert.Equal("200  COINS TO GO", session.find<Text>("UI/RandomCharacterText").text);
				// Raising Gems4 to 500 closes the gap. The next game-over screen, with its strip
				// sound, offers a new ball skin, and clicking it loads RandomCharUnlocker.
				session.run("prefs Gems4 500", "call UI UIManager.clickReplay");
				Assert.Contains("sound: soundGameOverStrip", playRound(session, 1));
				Assert.True(session.isActive("UI/btnRandomChar"));
				Assert.Equal("*NEW BALL SKIN*", session.find<Text>("UI/RandomCharacterText").text);
				Assert.Contains("scene: RandomCharUnlocker", session.run("call UI UIManager.clickRandomChar"));
			}
		}

		[Fact]
		public void TestGameOversSetAHighScoreGemsOrAFullMeterAndStopTheRun()
		{
			using (Session session = new Session("RootScene", "HighScore 7"))
			{
				// HighScoreGameOver ends the run with a high score one above the stored 7.
				session.run("load VortexGame", "press UI/btnTapToStart", "call GameManager PELLALIOGameManager.HighScoreGameOver");
				Assert.Equal("HIGH SCORE 8", session.find<Text>("UI/textHighScore").text);
				int gems = UserDefaultsHandler.getGems();
				// DiamondsGameOver adds 10000 gems.
				session.run("call UI UIManager.clickReplay", "press UI/btnTapToStart", "call GameManager PELLALIOGameManager.DiamondsGameOver");
				Assert.Equal(gems + 10000, UserDefaultsHandler.getGems());
				// MeterCompleteGameOver completes the level: after 2.5 seconds the log reports the
				// next level and the label shows 2.
				string meter = session.run("call UI UIManager.clickReplay", "press UI/btnTapToStart", "call GameManager PELLALIOGameManager.MeterCompleteGameOver", "wait 2.5");
				Assert.Contains("log: LevelCompleted next level", meter);
				Assert.Equal("2", session.find<Text>("UI/progressBarBG/textLvl").text);
				string ring = Session.obstacles("CShapeCheck")[0];
				// After these game overs the run is stopped, so passing a ring scores nothing.
				session.run("enter " + ring + " Player/Front", "exit " + ring + " Player/Center");
				Assert.Equal(0, session.find<GameManagerBuildBox>("GameManager").FastScore);
				// deleteGameOver removes the stored high score.
				session.run("call GameManager PELLALIOGameManager.deleteGameOver");
				Assert.False(PlayerPrefs.HasKey(UserDefaultsHandler.HighScore));
			}
		}
	}
}
