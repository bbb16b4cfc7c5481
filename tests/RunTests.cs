/*
 * Tests of a run in VortexGame, driven by Session text commands. The commands press tap-to-start,
 * enter and leave trigger objects with the player's parts, send obstacle slots to the
 * GarbageCollector, swipe, wait and switch the video with the ads command. passRing and
 * gameManager are shorthands the tests share. Obstacles are found by name through
 * Session.obstacles. Results are read from UI texts, the game manager's fields, stored values and
 * the returned log.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The run in the VortexGame scene: tap, rings, gems, swipes, power-up, crash, one more life.
	/// </summary>
	public class RunTests
	{
		static string passRing(Session session, string ring)
		{
			// A ring scores when the player's front enters it and its center leaves it.
			return session.run("enter " + ring + " Player/Front", "exit " + ring + " Player/Center");
		}

		static GameManagerBuildBox gameManager(Session session)
		{
			return session.find<GameManagerBuildBox>("GameManager");
		}

		[Fact]
		public void RunScoresRingsAndGemsThenEndsInTheGameOverScreen()
		{
			using (Session session = new Session("RootScene", "HighScore 1"))
			{
				// The second tap comes during play and leaves the state at GAME_PLAY.
				session.run("load VortexGame", "press UI/btnTapToStart", "press UI/btnTapToStart");
				Assert.Equal(GameManagerBuildBox.GameState.GAME_PLAY, gameManager(session).gameState);
				List<string> rings = Session.obstacles("CShapeCheck");
				string passed = passRing(session, rings[0]);
				Assert.Contains("sound: soundTick", passed);
				Assert.Contains("haptic: LightImpact", passed);
				passRing(session, rings[1]);
				// Leaving ring 1 a second time plays no tick, so a ring scores only once: two
				// rings give a score of 2.
				Assert.DoesNotContain("soundTick", session.run("exit " + rings[1] + " Player/Center"));
				Assert.Equal("2", session.find<Text>("UI/textScore").text);

				List<string> cubes = Session.obstacles("CircularLongCubesWithCoin");
				// Entering a coin gives a heavy haptic, hides its holder and adds 1 currency.
				Assert.Contains("haptic: HeavyImpact", session.run("enter " + cubes[0] + "/CoinHolder/Coin Player"));
				Assert.False(session.isActive(cubes[0] + "/CoinHolder"));
				Assert.Equal("1", session.find<Text>("UI/imgCurrency/textCurrency").text);

				// A swipe of 20 turns the player to 2 degrees on z.
				session.run("swipe 20");
				Assert.Equal(2f, Host.Commands.find("Player").transform.rotation.eulerAngles.z, 3);
				// The slot path is the ring's path without its last part. Substring(10) strips
				// "Obstacles/" to leave the slot's own name.
				string slot = rings[0].Substring(0, rings[0].LastIndexOf('/'));
				session.run("enter " + slot + " GarbageCollector");
				// Recycling moves the slot 20 past the farthest other slot and refills it with one
				// obstacle; this loop finds that farthest z among the other children.
				float last = float.MinValue;
				foreach (Transform other in Host.Commands.find("Obstacles").transform)
				{
					last = other.name == slot.Substring(10) ? last : System.Math.Max(last, other.localPosition.z);
				}
				Assert.Equal(last + 20f, Host.Commands.find(slot).transform.localPosition.z, 3);
				Assert.Equal(1, Host.Commands.find(slot).transform.childCount);

				// With no video, the crash gives no one-more-life offer and the player is swapped
				// for PlayerDeath. After 1.5 seconds the game-over screen shows score 2, a high
				// score raised from the stored 1 to 2, the 1 coin, one round played and one beaten
				// high score.
				session.run("ads none", "enter " + cubes[1] + "/Body Player");
				Assert.False(session.isActive("Player"));
				Assert.True(session.isActive("PlayerDeath"));
				session.run("wait 1.5");
				Assert.Equal("2", session.find<Text>("UI/textGameOverScore").text);
				Assert.Equal("HIGH SCORE 2", session.find<Text>("UI/textHighScore").text);
				Assert.Equal("1", session.find<Text>("UI/imgTotalCurrency/textTotalCurrency").text);
				Assert.True(session.isActive("UI/btnReplay"));
				Assert.Equal(1, UserDefaultsHandler.getRoundsPlayed());
				Assert.Equal(1, UserDefaultsHandler.getHighScoreBeaten());
				Assert.Equal(1, ChallengeCompletedController.roundNum);
			}
		}

		[Fact]
		public void OneMoreLifeWatchedKeepsTheScoreAndCountsTheSecondChance()
		{
			using (Session session = new Session())
			{
				session.run("load VortexGame", "press UI/btnTapToStart");
				passRing(session, Session.obstacles("CShapeCheck")[0]);
				// With a video available (the default), the crash offers one more life, whose text
				// shows 5.
				session.run("enter " + Session.obstacles("CircularLongCubesWithCoin")[0] + "/Body Player");
				Assert.True(session.isActive("UI/btnOneMoreLifeBackground"));
				Assert.Equal("5", session.find<Text>("UI/btnOneMoreLifeBackground/btnOneMoreLife/textOneMoreLife").text);
				// Watching reloads VortexGame and starts the run again, keeping the score of 1.
				string revived = session.run("call UI UIManager.clickOneMoreLife");
				Assert.Contains("voodoo: rewarded video watched", revived);
				Assert.Contains("scene: VortexGame", revived);
				Assert.Contains("log: run started", revived);
				Assert.Equal("1", session.find<Text>("UI/textScore").text);
				passRing(session, Session.obstacles("CShapeCheck")[0]);
				// Another ring makes FastScore 2, with SecondChanceScore at 1.
				Assert.Equal(2, gameManager(session).FastScore);
				Assert.Equal(1, gameManager(session).SecondChanceScore);
				// The second crash offers no further life and ends at score 2.
				session.run("enter " + Session.obstacles("CircularLongCubesWithCoin")[0] + "/Body Player");
				Assert.False(session.isActive("UI/btnOneMoreLifeBackground"));
				session.run("wait 1.5");
				Assert.Equal("2", session.find<Text>("UI/textGameOverScore").text);
			}
		}

		[Fact]
		public void OneMoreLifeNotWatchedOrTimedOutEndsTheRound()
		{
			using (Session session = new Session())
			{
				session.run("load VortexGame", "press UI/btnTapToStart");
				session.run("enter " + Session.obstacles("CircularLongCubesWithCoin")[0] + "/Body Player");
				// With no video, one more life does not reload, and the game-over score shows.
				string closed = session.run("ads none", "call UI UIManager.clickOneMoreLife");
				Assert.Contains("voodoo: no rewarded video", closed);
				Assert.DoesNotContain("scene: VortexGame", closed);
				Assert.True(session.find<Text>("UI/textGameOverScore").enabled);
				// A watched currency video after that does not count another round.
				session.run("ads watch", "call UI UIManager.clickCurrencyMultiVideo");
				Assert.Equal(1, UserDefaultsHandler.getRoundsPlayed());

				session.run("call UI UIManager.clickReplay", "press UI/btnTapToStart");
				session.run("enter " + Session.obstacles("CircularLongCubesWithCoin")[0] + "/Body Player");
				Assert.True(session.isActive("UI/btnOneMoreLifeBackground"));
				Assert.False(session.find<Text>("UI/textGameOverScore").enabled);
				// Left alone, the offer lapses within 7 seconds and the round ends, making two
				// rounds played.
				session.run("wait 7");
				Assert.True(session.find<Text>("UI/textGameOverScore").enabled);
				Assert.Equal(2, UserDefaultsHandler.getRoundsPlayed());
			}
		}

		[Fact]
		public void RingsTurnByTheirKind()
		{
			using (Session session = new Session())
			{
				session.run("load VortexGame", "press UI/btnTapToStart");
				GameManagerBuildBox gameManagerScript = gameManager(session);
				// Raising FastScore to yoyoRotationScore lets turning ring kinds appear. The loop
				// recycles slots, up to 60 times, until three kinds have been seen.
				gameManagerScript.FastScore = gameManagerScript.yoyoRotationScore;
				HashSet<GameManagerBuildBox.Obstacles> kinds = new HashSet<GameManagerBuildBox.Obstacles>();
				for (int i = 0; i < 60 && kinds.Count < 3; i++)
				{
					string slot = "Obstacles/Slot" + (i % 6);
					session.run("enter " + slot + " GarbageCollector");
					CShapeController ring = Host.Commands.find(slot).GetComponentInChildren<CShapeController>();
					// A slot refilled with something other than a ring is skipped.
					if (ring == null)
					{
						continue;
					}
					// Entering the ring sets its angle from previousObstacleAngle, as 360 minus
					// that angle for the yoyo kind, and takes its coin.
					session.run("enter " + slot + "/CShapeCheck(Clone) Player/Front");
					float angle = gameManagerScript.previousObstacleAngle;
					float expected = ring.obstacleIndex == GameManagerBuildBox.Obstacles.CShape_YoyoRotation ? 360f - angle : angle;
					// The % 360 is there because eulerAngles read from 0 up to 360: a yoyo ring at
					// angle 0 expects 360, which reads as 0.
					Assert.Equal(expected % 360f, ring.transform.localRotation.eulerAngles.z, 3);
					Assert.False(session.isActive(slot + "/CShapeCheck(Clone)/CoinHolder/Coin"));
					kinds.Add(ring.obstacleIndex);
				}
				Assert.Equal(3, kinds.Count);
			}
		}

		[Fact]
		public void PowerUpBreaksObstaclesForAWhile()
		{
			using (Session session = new Session())
			{
				session.run("load VortexGame", "press UI/btnTapToStart");
				// A chance of 1 makes the first ring entered bring the power-up.
				gameManager(session).powerUpChance = 1;
				session.run("enter " + Session.obstacles("CShapeCheck")[0] + " Player/Front");
				Assert.True(session.isActive("PowerUp"));
				Assert.Contains("power up taken by player", session.run("enter PowerUp/Pickup Player"));
				Assert.False(session.isActive("PowerUp"));
				string cube = Session.obstacles("CircularLongCubesWithCoin")[0];
				// While the power-up lasts, hitting a cube body breaks it: the body is hidden and
				// the run goes on.
				Assert.Contains("log: obstacle broken", session.run("enter " + cube + "/Body Player"));
				Assert.False(session.isActive(cube + "/Body"));
				Assert.True(session.isActive("Player"));
				Assert.Equal(GameManagerBuildBox.GameState.GAME_PLAY, gameManager(session).gameState);
				// After 5 seconds the power-up ends, and the next crash, with no video, is game
				// over.
				Assert.Contains("power up over", session.run("wait 5"));
				session.run("ads none", "enter " + Session.obstacles("CircularLongCubesWithCoin")[1] + "/Body Player");
				Assert.Equal(GameManagerBuildBox.GameState.GAME_OVER, gameManager(session).gameState);
			}
		}

		[Fact]
		public void TopMeterCohortFillsTheScoreMeter()
		{
			using (Session session = new Session())
			{
				// Cohort 0 from setABTest shows the score meter.
				session.run("call ABTest ABTestController.setABTest 0", "load VortexGame", "press UI/btnTapToStart");
				Assert.True(session.isActive("UI/ProgressBarScoreMulti"));
				EnergyBar meter = session.find<EnergyBar>("UI/ProgressBarScoreMulti");
				// With a meter max of 2, one ring fills it to 1, and a second fills it and shows
				// level 2.
				gameManager(session).scoreMultiMeterMax = 2;
				List<string> rings = Session.obstacles("CShapeCheck");
				passRing(session, rings[0]);
				Assert.Equal(1, meter.valueCurrent);
				passRing(session, rings[1]);
				Assert.Equal(meter.valueMax, meter.valueCurrent);
				Assert.Equal("2", session.find<Text>("UI/ProgressBarScoreMulti/textScoreMultiLevel").text);
				// Recycling a slot and passing a third ring starts the meter again at 1 of 2, with
				// ABtest9MeterScore at 3.
				session.run("enter " + rings[0].Substring(0, rings[0].LastIndexOf('/')) + " GarbageCollector");
				passRing(session, Session.obstacles("CShapeCheck")[0]);
				Assert.Equal(new int[] { 1, 2 }, new int[] { meter.valueCurrent, meter.valueMax });
				Assert.Equal(3, gameManager(session).ABtest9MeterScore);
			}
		}

		[Fact]
		public void ShopRandomBallAndTubeArePickedAtTheStart()
		{
			// With random ball and tube selection on, the start picks player 7 and tube 4. The
			// ball shows Char8, numbered one above the index.
			using (Session session = new Session("RootScene", "isCharRandomSelector 1", "CubeTo7 0", "isVortexRandomSelector 1", "GameTube4 0"))
			{
				session.run("load VortexGame");
				Assert.Equal(7, UserDefaultsHandler.getSelectedPlayer());
				Assert.Equal(4, UserDefaultsHandler.getSelectedTube());
				Assert.True(session.isActive("Player/Ball/Char8(Clone)"));
			}
		}

		[Fact]
		public void NormalRunMixesCubeRowsAndPlainRingsBeforeTheTurningScores()
		{
			using (Session session = new Session())
			{
				session.run("load VortexGame", "press UI/btnTapToStart");
				int cubeRows = 0;
				HashSet<GameManagerBuildBox.Obstacles> kinds = new HashSet<GameManagerBuildBox.Obstacles>();
				// Thirty recycles without raising the score give both cube rows and rings, and
				// every ring is the plain CShape kind.
				for (int i = 0; i < 30; i++)
				{
					string slot = "Obstacles/Slot" + (i % 6);
					session.run("enter " + slot + " GarbageCollector");
					CShapeController ring = Host.Commands.find(slot).GetComponentInChildren<CShapeController>();
					if (ring == null)
					{
						// A cube row is a refilled slot with no CShapeController.
						cubeRows++;
					}
					else
					{
						kinds.Add(ring.obstacleIndex);
					}
				}
				Assert.InRange(cubeRows, 1, 29);
				Assert.Equal(new GameManagerBuildBox.Obstacles[] { GameManagerBuildBox.Obstacles.CShape }, kinds);
			}
		}

		[Fact]
		public void PoolsHandBackReturnedObstaclesAndGrowWhenAllAreOut()
		{
			using (Session session = new Session("VortexGame"))
			{
				ObstaclePoolManager pool = session.find<ObstaclePoolManager>("PoolManager");
				List<GameObject> taken = new List<GameObject>();
				for (int i = 0; i < 8; i++)
				{
					// Eight takes of kind 5 give eight distinct objects.
					taken.Add(pool.getObstacle(5));
				}
				Assert.Equal(8, new HashSet<GameObject>(taken).Count);
				foreach (GameObject obstacle in taken)
				{
					// Each is deactivated and saved back under kind 5, and the next eight takes
					// all come from those returned objects.
					obstacle.SetActive(false);
					pool.saveGameObject(obstacle, 5);
				}
				for (int i = 0; i < 8; i++)
				{
					Assert.Contains(pool.getObstacle(5), taken);
				}
			}
		}
	}
}
