/*
 * Tests of stored rules, called directly with no scene loaded. Most tests start from
 * Session.freshLaunch(), set PlayerPrefs or UserDefaultsHandler values, and ask
 * UserDefaultsHandler, a controller or the localization for the answer. Controllers are added to
 * new GameObjects so their methods can be called on their own.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The stored rules the screens and the run rest on.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void GemsAddUpAndOneMoreLifeIsReadOnce()
		{
			Session.freshLaunch();
			PlayerPrefs.SetInt(UserDefaultsHandler.Gems, 50);
			// 50 stored, then +10, -30 and +5: the balance is 35, while the earned total ends at
			// 65.
			UserDefaultsHandler.addGems(10);
			UserDefaultsHandler.addGems(-30);
			UserDefaultsHandler.addGems(5);
			Assert.Equal(35, UserDefaultsHandler.getGems());
			Assert.Equal(65, PlayerPrefs.GetInt(UserDefaultsHandler.TotalGemsEarned));

			Assert.False(UserDefaultsHandler.isOneMoreLife());
			// The one-more-life flag reads true once after saving, and false on the read after
			// that.
			UserDefaultsHandler.saveOneMoreLife();
			Assert.True(UserDefaultsHandler.isOneMoreLife());
			Assert.False(UserDefaultsHandler.isOneMoreLife());
		}

		[Fact]
		public void HexToColorReadsAlphaOnlyFromEightDigits()
		{
			// Six digits leave alpha at 1. Eight digits read the last pair as alpha, 0x80 giving
			// 128/255, and both a # and a 0x prefix are accepted.
			Color orange = UserDefaultsHandler.hexToColor("#FF8000");
			Assert.Equal(new float[] { 1f, 128 / 255f, 0f, 1f }, new float[] { orange.r, orange.g, orange.b, orange.a });
			Assert.Equal(128 / 255f, UserDefaultsHandler.hexToColor("0x00FF0080").a);
		}

		[Fact]
		public void ChallengesReportEachUnlockOnce()
		{
			Session.freshLaunch();
			// A high score of 60 and six easy missions done unlock balls 1, 2, 1000 and 1001. A
			// second call returns nothing, so each unlock is reported once.
			PlayerPrefs.SetInt(UserDefaultsHandler.HighScore, 60);
			for (int i = 0; i < 6; i++)
			{
				PlayerPrefs.SetInt(UserDefaultsHandler.M_EasyCompletePrefix + i, 1);
			}
			Assert.Equal(new List<int> { 1, 2, 1000, 1001 }, ChallengeCompletedController.getListChallengesComplete());
			Assert.Empty(ChallengeCompletedController.getListChallengesComplete());
			Assert.False(UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + 1001));
		}

		[Fact]
		public void CurrencyMultiplierIsOfferedEveryTenthGameInTheGemBand()
		{
			Session.freshLaunch();
			CurrencyMultiController controller = new GameObject("multi").AddComponent<CurrencyMultiController>();
			// With N as gamesPerCurrencyMulti and 100 gems in the band, calls 1 to N-1 say no and
			// call N says yes.
			UserDefaultsHandler.addGems(100);
			for (int i = 1; i < controller.gamesPerCurrencyMulti; i++)
			{
				Assert.False(controller.CanCurrencyMultiNow());
			}
			Assert.True(controller.CanCurrencyMultiNow());
			// At 200 gems the next N calls all say no; back at 100, the very next call says yes.
			UserDefaultsHandler.addGems(100);
			for (int i = 0; i < controller.gamesPerCurrencyMulti; i++)
			{
				Assert.False(controller.CanCurrencyMultiNow());
			}
			UserDefaultsHandler.addGems(-100);
			Assert.True(controller.CanCurrencyMultiNow());
		}

		[Fact]
		public void LevelBoosterIsOfferedOncePerLevelPastTheLimitWithAVideo()
		{
			Session.freshLaunch();
			LevelBoosterController controller = new GameObject("booster").AddComponent<LevelBoosterController>();
			// Below levelCrossLimit there is no offer. At the limit an offer also needs an
			// available video, and it is then made once until the stored level changes.
			UserDefaultsHandler.saveProgressBarPercentage(controller.levelCrossLimit - 1);
			Assert.False(controller.CanLevelBoosterNow());
			UserDefaultsHandler.saveProgressBarPercentage(controller.levelCrossLimit);
			VoodooSauce.rewardedVideo = VoodooSauce.RewardedVideo.None;
			Assert.False(controller.CanLevelBoosterNow());
			VoodooSauce.rewardedVideo = VoodooSauce.RewardedVideo.Watched;
			Assert.True(controller.CanLevelBoosterNow());
			Assert.False(controller.CanLevelBoosterNow());
			UserDefaultsHandler.saveProgressBarLevel(1);
			Assert.True(controller.CanLevelBoosterNow());
		}

		[Fact]
		public void ChallengeStatusByBallKind()
		{
			Session.freshLaunch();
			BallPopUpController popUp = new GameObject("popUp").AddComponent<BallPopUpController>();
			new GameObject("challenges").AddComponent<ChallengeCompletedController>();
			PlayerPrefs.SetInt(UserDefaultsHandler.HighScore, 12);
			UserDefaultsHandler.saveProgressBarLevel(3);
			PlayerPrefs.SetInt(UserDefaultsHandler.M_HardCompletePrefix + 0, 1);
			ChallengeCompletedController.roundNum = 4;
			ChallengeCompletedController.lastScore = 7;
			// Ball 1 shows the high score against 10, ball 8 the level against 5, and ball 18
			// nothing. Ball 25 shows the last score, ball 44 rounds against 10, and ball 1002 hard
			// missions against 9.
			Assert.Equal("12/10", popUp.getChallengeStatusForCharIndex(1));
			Assert.Equal("3/5", popUp.getChallengeStatusForCharIndex(8));
			Assert.Equal("", popUp.getChallengeStatusForCharIndex(18));
			Assert.Equal("Last: 7", popUp.getChallengeStatusForCharIndex(25));
			Assert.Equal("4/10", popUp.getChallengeStatusForCharIndex(44));
			Assert.Equal("1/9", popUp.getChallengeStatusForCharIndex(1002));
		}

		[Fact]
		public void ChallengeTextsFollowTheSystemLanguage()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			try
			{
				// A German UI culture gives German texts, and Swedish falls back to English.
				CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
				Assert.Equal("Erziele mindestens 10 Punkte", PellalioLocalizedStrings.getBallChallengeText(0));
				Assert.Equal("Beende 6 Missionen", PellalioLocalizedStrings.getBallChallengeText(1001));
				Assert.Equal("Schnell", AdvanceMissionPopUp.getStoryMissionsChallengeText(2));
				Assert.Equal("HIGHSCORE", TinyLocalization.LocalizationManager.Instance.GetLocalizedText("HIGH_SCORE"));
				CultureInfo.CurrentUICulture = new CultureInfo("sv-SE");
				Assert.Equal("Score \nat least 10 Points", PellalioLocalizedStrings.getBallChallengeText(0));
				Assert.Equal("FAST", AdvanceMissionPopUp.getStoryMissionsChallengeText(2));
				Assert.Equal("Complete Mission", AdvanceMissionPopUp.getStoryMissionsChallengeText(20));
			}
			finally
			{
				// Restores the thread's UI culture so later tests read their texts in it.
				CultureInfo.CurrentUICulture = culture;
			}
		}
	}
}
