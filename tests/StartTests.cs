/*
 * Each test opens a Session, which redirects the console, resets the static counters and stored
 * values, starts the root scene and then applies any "prefs" arguments as commands. The tests then
 * drive the game with text commands such as load, press, call, wait and show, and check the
 * printed text, the active state of objects found by path, and stored values read back through
 * UserDefaultsHandler. Disposing the session restores the console and fails the test if anything
 * printed contains "error:". Tests share the console and static state, so the assembly turns off
 * parallel test runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The screens around the run, played from the start program.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void RootSceneStartsTheServicesAndTheABMenuForcesACohort()
		{
			// The session is built with no prefs, so this checks what a first launch prints on its
			// own.
			using (Session session = new Session())
			{
				Assert.Contains("log: checking is premium member", session.output);
				Assert.Contains("IsLoggedIn='False' IsInitialized='True'", session.output);
				Assert.Contains("tenjin: connect", session.output);
				// Only the text printed by each run call is checked, so the connect line from
				// startup cannot satisfy these two assertions. Pausing prints nothing from tenjin,
				// and unpausing connects again.
				Assert.DoesNotContain("tenjin", session.run("pause true"));
				Assert.Contains("tenjin: connect", session.run("pause false"));
				// Waiting one second lets frames pass before "show" prints the frame-time line.
				Assert.Contains("gui: 16.6 ms (60 fps)", session.run("wait 1", "show"));
				Assert.Contains("scene: RootScene", session.run("call ABTest ABTestController.setABTest 1"));
				// The cohort is read straight from VoodooSauce, not from the printed output.
				Assert.Equal(ABTestController.ABtest9_TopMeterReset, VoodooSauce.GetPlayerCohort());
				Assert.Contains("scene: VortexGame", session.run("call ABTest ABTestController.playGameScene"));
			}
		}

		[Fact]
		public void StartScreenShowsItsButtonsOpensSettingsAndHidesAfterTheTap()
		{
			using (Session session = new Session())
			{
				// The game scene is loaded, the remove-ads purchase is called, and the scene is
				// loaded again. The assertions that follow run against this second load.
				session.run("load VortexGame", "call UI UIManager.purchaseRemoveAds", "load VortexGame");
				string[] startScreen = { "UI/btnTapToStart", "UI/imageGameLogo", "UI/textTapToStart", "UI/btnRemoveAds" };
				Assert.All(startScreen, path => Assert.True(session.isActive(path)));
				Assert.False(session.find<Text>("UI/textMissionHeading").enabled);
				session.run("call UI UIManager.clickSetting");
				Assert.True(session.isActive("UI/btnSettingContainer"));
				session.run("call UI UIManager.clickSettingClosed");
				Assert.False(session.isActive("UI/btnSettingContainer"));
				session.run("press UI/btnTapToStart");
				// The logo is still shown right after the tap. The next wait of 0.6 seconds is
				// what lets all four start-screen objects hide.
				Assert.True(session.isActive("UI/imageGameLogo"));
				session.run("wait 0.6");
				Assert.All(startScreen, path => Assert.False(session.isActive(path)));
			}
		}

		[Fact]
		public void ShopTabsBallsTubesAndTheVideoBall()
		{
			// These prefs are applied after the start scene runs, so the shop sees 400 gems.
			using (Session session = new Session("RootScene", "CubeTo5 0", "Gems4 400"))
			{
				session.run("load GridShopNew");
				EnergyBar bar = session.find<EnergyBar>("Shop/progressBar");
				// The same bar component is reused by every tab. Each press changes its max and
				// current values, which are read again after the press.
				Assert.Equal(new int[] { 51, 2 }, new int[] { bar.valueMax, bar.valueCurrent });
				session.run("press Shop/btnTube");
				Assert.Equal(new int[] { 20, 2 }, new int[] { bar.valueMax, bar.valueCurrent });
				session.run("press Shop/btnMissionBall");
				Assert.Equal(new int[] { 15, 0 }, new int[] { bar.valueMax, bar.valueCurrent });

				session.run("press Shop/btnBalls", "call Shop PellalioGridShopManager.oneBallClicked Shop/scrollBalls/Balls/Ball5");
				Assert.Equal(5, UserDefaultsHandler.getSelectedPlayer());
				Assert.True(session.isActive("Shop/scrollBalls/Balls/Ball5/Selected"));
				session.run("call Shop PellalioGridShopManager.oneBallClicked Shop/scrollBalls/Balls/Random");
				Assert.True(UserDefaultsHandler.isCharRandom());
				Assert.False(session.isActive("Shop/scrollBalls/Balls/Ball5/Selected"));
				// Ball2 is locked, so clicking it opens the pop-up with its status text and the
				// big OK button.
				Assert.Contains("Shop/popUp/textStatus: 0/50", session.run("call Shop PellalioGridShopManager.oneBallClicked Shop/scrollBalls/Balls/Ball2", "show"));
				Assert.True(session.isActive("Shop/popUp/btnOkBig"));

				// With 400 gems, unlocking Tube3 leaves the inactive currency button shown and the
				// tube still locked.
				session.run("call Shop PellalioGridShopManager.OkClicked", "press Shop/btnTube", "call Shop PellalioGridShopManager.oneTubeClicked Shop/scrollTube/Tubes/Tube3", "call Shop PellalioGridShopManager.unlockTube");
				Assert.True(session.isActive("Shop/popUp/btnCurrencyInActive"));
				Assert.True(UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + 3));
				// Raising the gems to 600 lets the same steps unlock the tube. The label then
				// reads 100, so 500 gems were spent.
				session.run("prefs Gems4 600", "call Shop PellalioGridShopManager.oneTubeClicked Shop/scrollTube/Tubes/Tube3", "call Shop PellalioGridShopManager.unlockTube");
				Assert.False(UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + 3));
				Assert.Equal("100", session.find<Text>("Shop/textTotalGems").text);

				session.run("press Shop/btnBalls", "call Shop PellalioGridShopManager.oneBallClicked Shop/scrollBalls/Balls/Ball18");
				// Ball18 offers a video in place of a price, and startVideo alone is enough to
				// unlock it.
				Assert.True(session.isActive("Shop/popUp/btnWatchVideo"));
				session.run("call Shop PellalioGridShopManager.startVideo");
				Assert.False(UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + 18));
				Assert.Contains("scene: VortexGame", session.run("call Shop PellalioGridShopManager.showGameScene"));
			}
		}

		[Fact]
		public void MissionGridsMarkProgressAndShowTheStoryPopUp()
		{
			// Stored mission flags are set before the missions scene loads, and the grids are
			// built from them.
			using (Session session = new Session("RootScene", "MissionMediumComplete1 1", "MissionAdvanceComplete0 1"))
			{
				session.run("load GridMissionsLayout2");
				EnergyBar bar = session.find<EnergyBar>("Missions/progressBar");
				Assert.True(session.isActive("Scrolls/ArcadeScroll/#16/Good"));
				Assert.False(session.isActive("Scrolls/ArcadeScroll/#1/Good"));
				// The number label of slot #16 reads 17, so the displayed numbers count from one.
				Assert.Equal("17", session.find<Text>("Scrolls/ArcadeScroll/#16/Number").text);
				Assert.Equal(new int[] { 45, 1 }, new int[] { bar.valueMax, bar.valueCurrent });
				session.run("press Missions/btnMedium");
				Assert.True(session.isActive("Scrolls/StoryScroll/#0/Good"));
				Assert.Equal(new int[] { 20, 1 }, new int[] { bar.valueMax, bar.valueCurrent });
				// The click is passed the story slot's path, and the pop-up text is then read from
				// the story pop-up.
				session.run("call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#13");
				Assert.Equal("COLLECT ALL THE GEMS + REVERSE", session.find<Text>("Missions/popUpMissionStory/textMission").text);
			}
		}

		[Fact]
		public void DifficultyGridsShowTheirMarksAndTheProgressBar()
		{
			// The stored index 0 marks Mission1 and index 4 marks Mission5, so the object names
			// count from one.
			using (Session session = new Session("RootScene", "MissionEasyComplete0 1", "MissionHardComplete4 1"))
			{
				session.run("load GridMissions");
				Assert.True(session.isActive("Missions/EasyMission/Mission1/Completed"));
				Assert.False(session.isActive("Missions/EasyMission/Mission2/Completed"));
				session.run("press Missions/btnHard");
				// Pressing the hard tab hides the easy grid as a whole.
				Assert.False(session.isActive("Missions/EasyMission"));
				Assert.True(session.isActive("Missions/HardMission/Mission5/Completed"));
				EnergyBar bar = session.find<EnergyBar>("Missions/progressBar");
				Assert.Equal(new int[] { 45, 2 }, new int[] { bar.valueMax, bar.valueCurrent });
			}
		}

		[Fact]
		public void RandomBallForGemsRevealedAfterTheBox()
		{
			// 600 gems are set so that opening the box can be paid for.
			using (Session session = new Session("RootScene", "Gems4 600"))
			{
				session.run("load RandomCharUnlocker");
				Assert.True(session.isActive("Unlocker/BtnOpenBox"));
				Assert.False(session.isActive("Unlocker/BtnUnlock"));
				// Opening the box picks and unlocks a ball at once. The index lies between 2 and
				// one less than CharTotalNumber, and the gems drop from 600 to 100.
				session.run("call Unlocker RandomCharacterSelectorController.openBox");
				int ball = UserDefaultsHandler.getSelectedPlayer();
				Assert.InRange(ball, 2, UserDefaultsHandler.CharTotalNumber - 1);
				Assert.False(UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + ball));
				Assert.Equal(100, UserDefaultsHandler.getGems());
				Assert.False(session.isActive("Unlocker/splash"));
				// The splash and the unlock sound come only after the wait of 1.1 seconds, and by
				// then the box is hidden.
				Assert.Contains("sound: soundLevelUnlocked", session.run("wait 1.1"));
				Assert.True(session.isActive("Unlocker/splash"));
				Assert.False(session.isActive("Unlocker/box"));
				session.run("call Unlocker RandomCharacterSelectorController.showCharacter");
				// The clone is named one above the stored index, for example index 4 shows
				// Char5(Clone).
				Assert.True(session.isActive("Unlocker/character/Char" + (ball + 1) + "(Clone)"));
				Assert.Contains("scene: VortexGame", session.run("call Unlocker RandomCharacterSelectorController.play"));
			}
		}

		[Fact]
		public void GiftedRandomBallIsFreeAndOfferedOnce()
		{
			// With the wheel gift flag set, the scene offers the unlock button in place of the
			// box.
			using (Session session = new Session("RootScene", "PlaneWheelGift 1"))
			{
				session.run("load RandomCharUnlocker");
				Assert.True(session.isActive("Unlocker/BtnUnlock"));
				session.run("call Unlocker RandomCharacterSelectorController.unlockPlane");
				Assert.False(UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + UserDefaultsHandler.getSelectedPlayer()));
				// A fresh launch starts with no gems, and they are still 0 afterwards, so the
				// gifted unlock cost nothing.
				Assert.Equal(0, UserDefaultsHandler.getGems());
				session.run("load RandomCharUnlocker");
				// Loading the scene again no longer shows the button, so the gift can be claimed
				// only once.
				Assert.False(session.isActive("Unlocker/BtnUnlock"));
			}
		}

		[Fact]
		public void SoundVibrationDayAndGoldInTheGameScene()
		{
			using (Session session = new Session("RootScene", "DayMode 1"))
			{
				session.run("load VortexGame");
				// With DayMode set to 1, the ball's mesh still uses the texture named PlayerNight.
				Assert.Equal("PlayerNight", Host.Commands.find("Player/Ball/Char1(Clone)/Mesh").GetComponent<MeshRenderer>().sharedMaterial.mainTexture.name);
				Assert.Contains("UI/Gold: GOLD 100", session.run("show"));
				Assert.Contains("sound: soundButton", session.run("call SoundPlayMethods SoundPlayMethods.ButtonClickSound"));
				session.run("call UI UIManager.clickSound");
				Assert.Equal("soundOff", session.find<Image>("UI/btnSound").sprite.name);
				// After clickSound, the button shows its off sprite and the diamond sound prints
				// nothing. ToggleMute then brings the sound back.
				Assert.DoesNotContain("sound:", session.run("call SoundPlayMethods SoundPlayMethods.ButtonDiamondSound"));
				session.run("call SoundPlayMethods SoundPlayMethods.ToggleMute");
				Assert.Contains("sound: soundCurrency", session.run("call SoundPlayMethods SoundPlayMethods.ButtonDiamondSound"));
				session.run("call UI UIManager.clickVibration");
				Assert.Equal("vibrationOff", session.find<Image>("UI/btnVibration").sprite.name);
				// clickVibration changes both the button sprite and the state that
				// PellalioVibration reports.
				Assert.False(PellalioVibration.isVibrationOn());
			}
		}
	}
}
