/*
 * Tests of missions, picked on the GridMissionsLayout2 or GridMissions screen through the
 * manager's oneMissionClicked, some after a difficulty button and the story pop-up's play.
 * runToFinish drives a run through the six slots under Obstacles and uses obstacleIn to read each
 * slot's obstacle. It returns that sequence, which the tests compare with the mission's fixed
 * order. The tests then check the heading, the rules the mission puts on the run, and what
 * entering the finish does to storage, gems and the mission screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Missions: started from their screens, run in the mission's order to the finish, and back.
	/// </summary>
	public class MissionTests
	{
		/// <summary>
		/// Starts the run and sends the slots past the garbage collector in turn until the finish
		/// shows; returns the obstacles in the order the slots took them, and the finish's path.
		/// </summary>
		static List<string> runToFinish(Session session, out string finish, System.Action<string> placed = null)
		{
			session.run("press UI/btnTapToStart");
			List<string> order = new List<string>();
			// The six slots are read in turn. The first six reads take the obstacles placed at the
			// start; after that each slot is first sent into the GarbageCollector so it gets its
			// next obstacle. The loop stops once the finish has shown, or after 36 reads.
			for (int i = 0; i < 36 && !order.Contains("Finished(Clone)"); i++)
			{
				if (i >= 6)
				{
					session.run("enter Obstacles/Slot" + (i % 6) + " GarbageCollector");
				}
				order.Add(obstacleIn(i % 6));
				// order[i] lines up with this read only because empty slots stay in the list as
				// null until the loop ends.
				if (placed != null && order[i] != null)
				{
					placed("Obstacles/Slot" + (i % 6) + "/" + order[i]);
				}
			}
			finish = Session.obstacles("Finished")[0];
			// Empty slots are dropped only now, leaving the obstacles alone.
			order.RemoveAll(name => name == null);
			return order;
		}

		static string obstacleIn(int slot)
		{
			Transform slotTransform = Host.Commands.find("Obstacles/Slot" + slot).transform;
			// Only the first child counts; an empty slot gives null.
			return slotTransform.childCount > 0 ? slotTransform.GetChild(0).name : null;
		}

		[Fact]
		public void ArcadeMissionRunsToTheFinishAndIsMarkedAndPaidOnce()
		{
			using (Session session = new Session())
			{
				// Scroll entry #17 is shown as mission 18.
				session.run("load GridMissionsLayout2", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/ArcadeScroll/#17");
				Assert.Equal("ARCADE\n18", session.find<Text>("UI/textMissionHeading").text);
				string finish;
				Assert.Equal(new string[] { "CircularFans(Clone)", "CircularFans(Clone)", "Strips(Clone)", "Strips(Clone)", "Finished(Clone)" }, runToFinish(session, out finish));
				// Entering the finish completes the mission with a success haptic and returns to
				// the mission screen. Medium mission 2 is stored as done and shown as 3, the entry
				// is marked Good, and 100 gems are paid.
				string finished = session.run("enter " + finish + " Player");
				Assert.Contains("haptic: Success", finished);
				Assert.Contains("scene: GridMissionsLayout2", finished);
				Assert.Equal(1, PlayerPrefs.GetInt(UserDefaultsHandler.M_MediumCompletePrefix + 2));
				Assert.Equal("MEDIUM MISSION 3 COMPLETED", session.find<Text>("Missions/textMissionCompleted").text);
				Assert.True(session.isActive("Scrolls/ArcadeScroll/#17/Good"));
				Assert.Equal(100, UserDefaultsHandler.getGems());
				// Loading the screen again shows no completion pop-up and pays nothing more.
				session.run("load GridMissionsLayout2");
				Assert.False(session.isActive("Missions/popUpMissionComplete"));
				Assert.Equal(100, UserDefaultsHandler.getGems());
			}
		}

		[Fact]
		public void StoryMissionRulesShapeTheRun()
		{
			using (Session session = new Session())
			{
				// The story pop-up's play loads VortexGame; entry #4 is shown as STORY 5.
				session.run("load GridMissionsLayout2", "press Missions/btnMedium", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#4");
				Assert.Contains("scene: VortexGame", session.run("call Missions/popUpMissionStory AdvanceMissionPopUp.play"));
				Assert.Equal("STORY\n5", session.find<Text>("UI/textMissionHeading").text);
				// A swipe of 20 that turns the player to 2 degrees in a normal run turns it to 358
				// here, so this mission reverses the swipe.
				session.run("press UI/btnTapToStart", "swipe 20");
				Assert.Equal(358f, Host.Commands.find("Player").transform.rotation.eulerAngles.z, 3);

				session.run("load GridMissionsLayout2", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#16", "call Missions/popUpMissionStory AdvanceMissionPopUp.play");
				// Mission #16 doubles the ball's scale. Mission #19 hides the ball's mesh, and its
				// obstacles move at speed 5 once the run starts.
				Assert.Equal(2f, Host.Commands.find("Player/Ball").transform.localScale.x);
				session.run("load GridMissionsLayout2", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#19", "call Missions/popUpMissionStory AdvanceMissionPopUp.play");
				Assert.False(session.isActive("Player/Ball/Char1(Clone)/Mesh"));
				session.run("press UI/btnTapToStart");
				Assert.Equal(5f, session.find<ObstaclesController>("Obstacles").speed);
			}
		}

		[Fact]
		public void DifficultyGridMissionTurnsItsObstacles()
		{
			using (Session session = new Session())
			{
				session.run("load GridMissionsLayout2", "press Missions/btnMedium", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#2");
				session.run("load GridMissions", "press Missions/btnHard", "call Missions PellalioGridMissionsManager.oneMissionClicked Missions/HardMission/Mission2");
				// The heading shows that the hard mission picked second is the one in play.
				Assert.Equal("ARCADE\n32", session.find<Text>("UI/textMissionHeading").text);
				string finish;
				// Three doors, three rings, then the finish.
				Assert.Equal(new string[] { "Door(Clone)", "Door(Clone)", "Door(Clone)", "Ring(Clone)", "Ring(Clone)", "Ring(Clone)", "Finished(Clone)" }, runToFinish(session, out finish));
				// The door placed in Slot1 turns, at -135 in rotationSpeed.
				AnimationScript turning = Host.Commands.find("Obstacles/Slot1/Door(Clone)").GetComponent<AnimationScript>();
				Assert.True(turning.isAnimated);
				Assert.Equal(-135f, turning.rotationSpeed);
			}
		}

		[Fact]
		public void CrashedMissionEndsInTheGameOverScreen()
		{
			using (Session session = new Session())
			{
				// Story mission #0 with a door crash and no video: after 1.2 seconds the game-over
				// score shows and the mission stays uncompleted.
				session.run("load GridMissionsLayout2", "press Missions/btnMedium", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#0", "call Missions/popUpMissionStory AdvanceMissionPopUp.play", "press UI/btnTapToStart");
				session.run("ads none", "enter " + Session.obstacles("Door")[0] + "/Body Player", "wait 1.2");
				Assert.True(session.find<Text>("UI/textGameOverScore").enabled);
				Assert.False(PellalioGameState.Instance.getMissionCompleted());
				// Replay reloads VortexGame and keeps the mission game mode.
				Assert.Contains("scene: VortexGame", session.run("call UI UIManager.clickReplay"));
				Assert.Equal(GameManagerBuildBox.GameMode.MISSION, session.find<GameManagerBuildBox>("GameManager").gameMode);
			}
		}

		[Fact]
		public void GemRulesEndOrFailTheMission()
		{
			using (Session session = new Session())
			{
				session.run("load GridMissionsLayout2", "press Missions/btnMedium", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#14", "call Missions/popUpMissionStory AdvanceMissionPopUp.play", "press UI/btnTapToStart");
				// Mission #14 forbids gems: touching one logs it and ends the game.
				Assert.Contains("log: a gem was touched", session.run("enter " + Session.obstacles("MissionGems")[0] + "/GemHolder/Gem Player"));
				Assert.Equal(GameManagerBuildBox.GameState.GAME_OVER, session.find<GameManagerBuildBox>("GameManager").gameState);

				// Mission #12 needs its gems. With missed at 1 the first gem obstacle is left
				// alone; with 0 every gem is taken.
				foreach (int missed in new int[] { 1, 0 })
				{
					session.run("load GridMissionsLayout2", "press Missions/btnMedium", "call Missions PellalioGridMissionsLayout2Manager.oneMissionClicked Scrolls/StoryScroll/#12", "call Missions/popUpMissionStory AdvanceMissionPopUp.play");
					int seen = 0;
					string finish;
					runToFinish(session, out finish, obstacle =>
					{
						// seen++ counts every gem obstacle, taken or not, so it reaches 6 either
						// way. For missed 1, the first check is 0 >= 1 and that gem is skipped;
						// from the second on, 1 >= 1 takes the rest.
						if (obstacle.EndsWith("MissionGems(Clone)") && seen++ >= missed)
						{
							Assert.True(session.isActive(obstacle + "/GemHolder/Gem"));
							session.run("enter " + obstacle + "/GemHolder/Gem Player");
						}
					});
					Assert.Equal(6, seen);
					string end = session.run("enter " + finish + " Player");
					// Only the run with no gem missed completes; a missed gem fails the mission at
					// the finish.
					Assert.Equal(missed == 0, end.Contains("log: mission completed"));
					Assert.Equal(missed > 0, end.Contains("log: mission failed: gems missed"));
				}
			}
		}
	}
}
