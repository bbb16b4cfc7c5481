/*
 * Builds in code the object trees of the game's scenes and the prefabs they load, and registers
 * them with Engine under the names the game and the load command use. Every scene builder starts
 * with managers(), makes the scene's objects and wires script fields to them. make, add and fill
 * are the shared helpers: fill gives a script's unset fields children or assets, and the builders
 * then add the components, parents and hidden states those children need. Child order is part of
 * the layout, as with a ball model's mesh at child 0.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TinyLocalization;
using UnityEngine;
using UnityEngine.UI;
using VoodooSauceInternal;

namespace Host
{
	/// <summary>
	/// The scenes and assets the game loads, as the engine's scene files would hold them: the
	/// objects, their tags and children, and the references between them.
	/// </summary>
	public static class Scenes
	{
		public static void register()
		{
			registerAssets();
			Engine.registerScene("RootScene", rootScene);
			Engine.registerScene("VortexGame", vortexGame);
			Engine.registerScene("GridShopNew", gridShopNew);
			Engine.registerScene("GridMissionsLayout2", gridMissionsLayout2);
			Engine.registerScene("GridMissions", gridMissions);
			Engine.registerScene("RandomCharUnlocker", randomCharUnlocker);
		}

		/// <summary>
		/// Creates the object, puts it under parent when one is given, sets the tag, then sets the
		/// active flag; pass active false for objects that start hidden, as PlayerDeath does.
		/// </summary>
		static GameObject make(string name, GameObject parent = null, string tag = null, bool active = true)
		{
			GameObject gameObject = new GameObject(name);
			if (parent != null)
			{
				gameObject.transform.parent = parent.transform;
			}
			if (tag != null)
			{
				gameObject.tag = tag;
			}
			gameObject.SetActive(active);
			return gameObject;
		}

		/// <summary>
		/// Returns the component, not its object, so callers can set its fields at once, e.g.
		/// add&lt;Enemy&gt;("Body", root).
		/// </summary>
		static T add<T>(string name, GameObject parent = null, string tag = null) where T : Component
		{
			return make(name, parent, tag).AddComponent<T>();
		}

		/// <summary>
		/// Fills a script's unset object, text, bar, image, sprite, texture and sound fields with
		/// children and assets named after the fields.
		/// </summary>
		static T fill<T>(T component) where T : Component
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				// Skips private fields without SerializeField and fields already holding a value,
				// so references set before fill survive; value-type fields box to non-null and are
				// always skipped. ReferenceEquals tests the plain reference, bypassing any ==
				// overload on engine objects.
				if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) || !ReferenceEquals(field.GetValue(component), null))
				{
					continue;
				}
				// GameObject fields get an empty child; Text, Image and EnergyBar fields a child
				// carrying that component; Sprite, Texture and AudioClip fields a new named asset.
				// Fields of any other type stay unset.
				Type type = field.FieldType;
				if (type == typeof(GameObject))
				{
					field.SetValue(component, make(field.Name, component.gameObject));
				}
				else if (type == typeof(Text) || type == typeof(Image) || type == typeof(EnergyBar))
				{
					field.SetValue(component, make(field.Name, component.gameObject).AddComponent(type));
				}
				else if (type == typeof(Sprite) || type == typeof(Texture) || type == typeof(AudioClip))
				{
					UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
					asset.name = field.Name;
					field.SetValue(component, asset);
				}
			}
			return component;
		}

		/// <summary>
		/// The kept managers every scene holds; the copies in later scenes destroy themselves.
		/// </summary>
		static void managers()
		{
			make("InAppPurchaser").AddComponent<InAppPurchaser>();
			GameObject sound = make("SoundManager");
			sound.AddComponent<AudioSource>();
			fill(sound.AddComponent<SoundManager>());
			// AdDisplayer and DailyRewardController keep their first instance across loads in
			// Awake and destroy each later copy, so every scene can build them again without
			// doubling them.
			add<AdDisplayer>("AdDisplayer");
			add<DailyRewardController>("DailyRewardController");
			add<ChallengeCompletedController>("ChallengeCompletedController");
			add<CurrencyMultiController>("CurrencyMultiController");
			add<LevelBoosterController>("LevelBoosterController");
			add<MixPanelController>("MixPanelController");
		}

		static void registerAssets()
		{
			// The settings object is registered directly; every other asset is registered as a
			// function that builds it.
			VoodooSettings settings = new VoodooSettings { name = "VoodooSettings" };
			// The list holds the ABtest9 cohort names, two of which GameManagerBuildBox checks for
			// the score meter and its reset.
			settings.cohorts.AddRange(new string[] { "cohort0", "cohort1", "cohort2", ABTestController.ABtest9_TopMeter, ABTestController.ABtest9_TopMeterReset, ABTestController.ABtest9_MoPub });
			Resources.register("VoodooSettings", settings);
			// Ball ids run from 0 below CharTotalNumber and mission balls from 1000 up, the same
			// ranges GameManagerBuildBox walks when picking a random ball.
			for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++)
			{
				charModel(i);
			}
			for (int i = 1000; i < 1000 + UserDefaultsHandler.MissionCharTotalNumber; i++)
			{
				charModel(i);
			}
			foreach (string name in new string[] { "Door", "CircularFans", "Net", "CircularSpikesOrdered", "Drill", "Ring", "Strips", "MissionLongCubes" })
			{
				// Each lambda gets its own name, because a foreach variable is fresh per
				// iteration, so each path builds its own obstacle.
				Engine.asset("ObstaclePrefabs/" + name, () => obstacle(name, true));
			}
			Engine.asset("ObstaclePrefabs/CircularLongCubesWithCoin", () =>
			{
				GameObject cubes = obstacle("CircularLongCubesWithCoin", true);
				make("Coin", make("CoinHolder", cubes)).AddComponent<CurrencyCollector>();
				return cubes;
			});
			Engine.asset("ObstaclePrefabs/CShapeCheck", () =>
			{
				// This ring has no Body child: its crashing part is the CShape child with Enemy,
				// and CShapeController's fields are set here by hand instead of by fill.
				GameObject ring = obstacle("CShapeCheck", false);
				CShapeController cShapeController = ring.AddComponent<CShapeController>();
				cShapeController.cShape = make("CShape", ring);
				cShapeController.cShape.AddComponent<Enemy>();
				cShapeController.cShapeMesh = make("CShapeMesh", ring);
				cShapeController.cShapeMesh.AddComponent<MeshRenderer>();
				cShapeController.coin = make("Coin", make("CoinHolder", ring));
				return ring;
			});
			Engine.asset("ObstaclePrefabs/Finished", () => obstacle("Finished", false));
			Engine.asset("ObstaclePrefabs/MissionGems", () =>
			{
				GameObject gems = obstacle("MissionGems", false);
				gems.AddComponent<MissionGemsController>();
				GameObject gem = make("Gem", make("GemHolder", gems));
				gem.AddComponent<CurrencyCollectedCount>();
				gem.AddComponent<CurrencyCollector>();
				return gems;
			});
			// Each effect carries a ParticleSystem and a Renderer, the two components
			// showObstacleBrokenInPowerUp reads from a pooled effect.
			Engine.asset("Effects/GemCollected", () => effect("GemCollected"));
			Engine.asset("Effects/ObstacleBroken", () => effect("ObstacleBroken"));
		}

		/// <summary>
		/// A ball model: its child 0 is the mesh.
		/// </summary>
		static void charModel(int index)
		{
			Engine.asset(UserDefaultsHandler.getBallModelPath(index), () =>
			{
				// The object is numbered from 1 and the material from 0: index 0 gives Char1 with
				// material Ball0, and index 1000 gives Char1001 with Ball1000.
				GameObject model = new GameObject("Char" + (index + 1));
				add<MeshRenderer>("Mesh", model).sharedMaterial = new Material { name = "Ball" + index };
				return model;
			});
		}

		/// <summary>
		/// An obstacle root; with a body, the body is the part that crashes the player.
		/// </summary>
		static GameObject obstacle(string name, bool withBody)
		{
			GameObject root = new GameObject(name);
			// AnimationScript does nothing until isAnimated or isScaling is set, so obstacles
			// start still.
			root.AddComponent<ParentObstacleController>();
			root.AddComponent<AnimationScript>();
			if (withBody)
			{
				add<Enemy>("Body", root);
			}
			return root;
		}

		static GameObject effect(string name)
		{
			GameObject particles = new GameObject(name);
			particles.AddComponent<ParticleSystem>();
			particles.AddComponent<Renderer>();
			return particles;
		}

		static void rootScene()
		{
			managers();
			add<ABTestController>("ABTest");
			add<FBController>("FBController");
			add<TenjinController>("TenjinController");
			GameObject fps = make("FPS");
			fps.AddComponent<FPS60>();
			fps.AddComponent<FPSScript>();
		}

		static void vortexGame()
		{
			managers();
			// The tags set in this scene are how scripts find these objects; GameManagerBuildBox
			// finds the particle pool by its ParticlePoolManager tag.
			GameObject gameManager = make("GameManager", null, "GameManager");
			GameManagerBuildBox gameManagerScript = gameManager.AddComponent<GameManagerBuildBox>();
			PELLALIOGameManager pellalioGameManager = gameManager.AddComponent<PELLALIOGameManager>();
			gameManager.AddComponent<BinaryRandomGenerator>();

			UIManager uiManager = gameUI();
			uiManager.GameManager = gameManagerScript;
			// The tap-to-start button reaches the round through this listener on startGame.
			uiManager.btnTapToStart.GetComponent<TapToStartButton>().onClick.AddListener(gameManagerScript.startGame);
			GameObject playerDeath = make("PlayerDeath", null, null, false);
			playerDeath.AddComponent<ParticleSystem>();
			playerDeath.AddComponent<Renderer>();

			GameObject player = make("Player", null, "Player");
			SwipeVortex swipeVortex = player.AddComponent<SwipeVortex>();
			swipeVortex.player = player;
			GameObject ball = make("Ball", player);
			ball.AddComponent<AnimationScript>();
			ModelPrefabs modelPrefabs = ball.AddComponent<ModelPrefabs>();
			modelPrefabs.GameManager = gameManager;
			add<ParticleSystem>("Particles", ball).gameObject.AddComponent<Renderer>();
			make("Shadow", ball);
			make("Trail1", ball, null, false).AddComponent<TrailRenderer>();
			make("Trail2", ball, null, false).AddComponent<TrailRenderer>();
			make("TrailParticles", player, null, false).AddComponent<ParticleSystem>();
			// Their paths, Player/Front and Player/Center, are what the enter and exit commands
			// take as the second object.
			add<Collider>("Front", player, "PlayerFront");
			add<Collider>("Center", player, "PlayerCenter");

			GameObject obstacles = make("Obstacles", null, "ObstacleController");
			obstacles.AddComponent<ObstaclesController>();
			// Six slots sit 20 units apart along Z, at 20, 40 and so on up to 120 for Slot5.
			for (int i = 0; i < 6; i++)
			{
				GameObject slot = make("Slot" + i, obstacles);
				slot.transform.localPosition = new Vector3(0f, 0f, 20f * (i + 1));
				slot.AddComponent<ObstacleBuildBox>();
			}
			add<ObstaclePoolManager>("PoolManager", null, "PoolManager");
			ParticlePoolManager particlePoolManager = add<ParticlePoolManager>("ParticlePoolManager", null, "ParticlePoolManager");
			// List order is the index getObstacle takes: showObstacleBrokenInPowerUp asks for 1,
			// the ObstacleBroken effect, and obstacleTypePoolCount gives each entry the value 2.
			particlePoolManager.ObstaclePrefabs.Add(Resources.Load<GameObject>("Effects/GemCollected"));
			particlePoolManager.ObstaclePrefabs.Add(Resources.Load<GameObject>("Effects/ObstacleBroken"));
			particlePoolManager.obstacleTypePoolCount.AddRange(new int[] { 2, 2 });
			add<GameScorer>("GameScorer", null, "GameScorer");
			add<Collider>("GarbageCollector", null, "GarbageCollector").transform.position = new Vector3(0f, 0f, -10f);
			// PowerUp starts inactive; showPowerUp moves it and switches it on only while it is
			// off, and its Pickup child carries the script that refers back to the game manager.
			GameObject powerUp = make("PowerUp", null, null, false);
			add<PowerUp>("Pickup", powerUp).gameManager = gameManagerScript;
			add<SoundPlayMethods>("SoundPlayMethods");

			// GameManagerBuildBox is never passed to fill, so each scene reference it needs is set
			// here by hand.
			gameManagerScript.swipeVortex = swipeVortex;
			gameManagerScript.pellalioGameManager = pellalioGameManager;
			gameManagerScript.uiManager = uiManager;
			gameManagerScript.playerModel = modelPrefabs;
			gameManagerScript.powerUp = powerUp;
			gameManagerScript.playerDeath = playerDeath;
			gameManagerScript.playerDayTexture = new Texture { name = "PlayerDay" };
			gameManagerScript.playerNightTexture = new Texture { name = "PlayerNight" };
			pellalioGameManager.Player = player;
			pellalioGameManager.uiManager = uiManager;
		}

		static UIManager gameUI()
		{
			GameObject ui = make("UI");
			// fill makes the UIManager children flat under UI; the containers below then move some
			// of them under others.
			UIManager uiManager = fill(ui.AddComponent<UIManager>());
			foreach (GameObject withImage in new GameObject[] { uiManager.btnVibration, uiManager.btnSound, uiManager.imageGameLogo, uiManager.btnOneMoreLife })
			{
				withImage.AddComponent<Image>();
			}
			foreach (GameObject withMotion in new GameObject[] { uiManager.btnOneMoreLife, uiManager.levelUpNow, uiManager.lvlIndicator, uiManager.lvlGLow })
			{
				withMotion.AddComponent<EMSimpleMotion>();
			}
			uiManager.progressBar.AddComponent<EnergyBar>();
			uiManager.ProgressBarScoreMulti.AddComponent<EnergyBar>();
			uiManager.btnSettingContainer.AddComponent<EMOpenCloseMotion>();
			uiManager.btnGameModeContainer.AddComponent<EMOpenCloseMotion>();
			// Each entry moves its parts under the key, e.g. btnOneMoreLife under
			// btnOneMoreLifeBackground and its four texts under it; the order entries run in does
			// not matter, since each part only gets a new parent.
			Dictionary<GameObject, Component[]> containers = new Dictionary<GameObject, Component[]>
			{
				{ uiManager.btnOneMoreLifeBackground, new Component[] { uiManager.btnOneMoreLife.transform } },
				{ uiManager.btnOneMoreLife, new Component[] { uiManager.textOneMoreLife, uiManager.textOneMoreLifeSkip, uiManager.textOneMoreLifeContinue, uiManager.textSecondChance } },
				{ uiManager.imgCurrency, new Component[] { uiManager.textCurrency } },
				{ uiManager.imgTotalCurrency, new Component[] { uiManager.textTotalCurrency } },
				{ uiManager.ProgressBarScoreMulti, new Component[] { uiManager.textScoreMultiLevel, uiManager.textScoreMultiLevelNext, uiManager.textPlayerHeadScoreMulti, uiManager.textScoreMulti } },
				{ uiManager.progressBarBG, new Component[] { uiManager.progressBar.transform, uiManager.textLvl, uiManager.lvlIndicator.transform, uiManager.lvlGLow.transform, uiManager.levelKnob.transform, uiManager.levelUpNow.transform } }
			};
			foreach (KeyValuePair<GameObject, Component[]> container in containers)
			{
				foreach (Component part in container.Value)
				{
					part.transform.parent = container.Key.transform;
				}
			}
			uiManager.btnTapToStart.AddComponent<TapToStartButton>();
			// Hiding comes after reparenting, so with ProgressBarScoreMulti hidden the four score
			// texts moved under it are inactive in the hierarchy too.
			foreach (GameObject hidden in new GameObject[] { uiManager.ProgressBarScoreMulti, uiManager.MoPubAsk, uiManager.MoPubYes, uiManager.MoPubNo, uiManager.btnSettingBg, uiManager.btnSettingContainer, uiManager.btnGameModeBg, uiManager.btnGameModeContainer, uiManager.levelUpNow, uiManager.lvlGLow, uiManager.RewardUI, uiManager.popUpUnlockChar, uiManager.btnComingSoonChar })
			{
				hidden.SetActive(false);
			}
			fill(uiManager.RewardUI.AddComponent<RewardUIController>());
			ballPopUp(uiManager.popUpUnlockChar);
			GameObject gold = make("Gold", ui);
			gold.AddComponent<Text>();
			gold.AddComponent<Localize>().key = "GOLD";
			gold.AddComponent<Gold>().GoldCount = 100;
			return uiManager;
		}

		/// <summary>
		/// The popup that shows a ball, a tube or the balls just unlocked.
		/// </summary>
		static BallPopUpController ballPopUp(GameObject popUp)
		{
			popUp.AddComponent<EMOpenCloseMotion>();
			BallPopUpController ballPopUpController = fill(popUp.AddComponent<BallPopUpController>());
			ballPopUpController.ballImage.AddComponent<Image>();
			return ballPopUpController;
		}

		static void gridShopNew()
		{
			managers();
			GameObject shop = make("Shop");
			PellalioGridShopManager shopManager = fill(shop.AddComponent<PellalioGridShopManager>());
			// Each item list sits under its scroll page and carries the tag of the same name.
			GameObject balls = make("Balls", shopManager.scrollBalls, "Balls");
			// Random comes first with three parts, picture, frame and selected mark, so ball i is
			// child i + 1 of Balls, e.g. Ball0 is child 1.
			shopItem(balls, "Random", 3);
			for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++)
			{
				shopItem(balls, "Ball" + i, 5);
			}
			GameObject tubes = make("Tubes", shopManager.scrollTube, "Tubes");
			shopItem(tubes, "Vortex", 3);
			for (int i = 0; i < UserDefaultsHandler.TubeTotalNumber; i++)
			{
				// Tubes take four parts, so child 3 is the Price image, and its Icon and Price
				// text go beneath it; Tube i is child i + 1 after Vortex.
				GameObject tube = shopItem(tubes, "Tube" + i, 4);
				make("Icon", tube.transform.GetChild(3).gameObject);
				add<Text>("Price", tube.transform.GetChild(3).gameObject);
			}
			// Mission balls have no random item, so mission ball i is child i.
			GameObject missionBalls = make("MissionBalls", shopManager.scrollMissionBalls, "MissionBalls");
			for (int i = 0; i < UserDefaultsHandler.MissionCharTotalNumber; i++)
			{
				shopItem(missionBalls, "MissionBall" + i, 5);
			}
			shopManager.progressBar.AddComponent<EnergyBar>();
			// The popup is hidden before ballPopUp adds its motion and controller, and the five
			// popup buttons are then moved under it, so they start hidden with it.
			shopManager.popUp.SetActive(false);
			ballPopUp(shopManager.popUp);
			foreach (GameObject button in new GameObject[] { shopManager.btnOkBig, shopManager.btnOkSmall, shopManager.btnWatchVideo, shopManager.btnCurrencyActive, shopManager.btnCurrencyInActive })
			{
				button.transform.parent = shopManager.popUp.transform;
			}
			add<Text>("Price", shopManager.btnCurrencyActive);
			add<Text>("Price", shopManager.btnCurrencyInActive);
			tab(shopManager.btnBalls, shopManager.scrollBalls, new GameObject[] { shopManager.scrollTube, shopManager.scrollMissionBalls }, shopManager.btnBallsClicked);
			tab(shopManager.btnTube, shopManager.scrollTube, new GameObject[] { shopManager.scrollBalls, shopManager.scrollMissionBalls }, shopManager.btnTubeClicked);
			tab(shopManager.btnMissionBall, shopManager.scrollMissionBalls, new GameObject[] { shopManager.scrollBalls, shopManager.scrollTube }, shopManager.btnMissionBallsClicked);
		}

		/// <summary>
		/// A shop button: child 0 its picture, then frame, selected mark, price and progress tick.
		/// </summary>
		static GameObject shopItem(GameObject container, string name, int parts)
		{
			GameObject item = make(name, container);
			// parts takes that many names from the front, e.g. 3 gives Sprite, Frame and Selected;
			// it can be at most 5.
			string[] names = { "Sprite", "Frame", "Selected", "Price", "Tick" };
			for (int i = 0; i < parts; i++)
			{
				make(names[i], item).AddComponent<Image>();
			}
			return item;
		}

		/// <summary>
		/// A tab button: its texts are children 0 and 1; a click shows its page, hides the others and
		/// calls the screen.
		/// </summary>
		static void tab(GameObject button, GameObject page, GameObject[] others, UnityEngine.Events.UnityAction clicked)
		{
			add<Text>("Title", button).text = button.name;
			add<Text>("Subtitle", button);
			// The page is shown and the others hidden before clicked runs, so the screen's handler
			// already sees the new page active.
			button.AddComponent<Button>().onClick.AddListener(() =>
			{
				page.SetActive(true);
				foreach (GameObject other in others)
				{
					other.SetActive(false);
				}
				clicked();
			});
		}

		static void gridMissionsLayout2()
		{
			managers();
			// The scrolls come first, so that they fill before the screen starts.
			GameObject scrolls = make("Scrolls");
			GameObject arcade = missionScroll(scrolls, "ArcadeScroll", UserDefaultsHandler.MissionTotalNumber * 3);
			GameObject story = missionScroll(scrolls, "StoryScroll", UserDefaultsHandler.StoryMissionTotalNumber);
			GameObject missions = make("Missions");
			PellalioGridMissionsLayout2Manager manager = fill(missions.AddComponent<PellalioGridMissionsLayout2Manager>());
			manager.progressBar.AddComponent<EnergyBar>();
			// Easy shows the arcade scroll and Medium the story scroll, each passing its scroll's
			// tag to setMissionsUi.
			tab(manager.btnEasy, arcade, new GameObject[] { story }, () => manager.setMissionsUi("ArcadeScroll"));
			tab(manager.btnMedium, story, new GameObject[] { arcade }, () => manager.setMissionsUi("StoryScroll"));
			missionCompletePopUp(manager.popUpMissionComplete);
			manager.popUpMissionStory.SetActive(false);
			// The story popup is hidden before AdvanceMissionPopUp is added and filled, so its
			// filled children start hidden with it.
			AdvanceMissionPopUp advanceMissionPopUp = fill(manager.popUpMissionStory.AddComponent<AdvanceMissionPopUp>());
			advanceMissionPopUp.Container.AddComponent<EMOpenCloseMotion>();
			manager.popUpUnlockChar.SetActive(false);
			ballPopUp(manager.popUpUnlockChar);
		}

		/// <summary>
		/// A scroll of mission cells: PopulateScrollView copies its first cell.
		/// </summary>
		static GameObject missionScroll(GameObject parent, string tag, int count)
		{
			// The scroll's name and tag are both the tag passed in, and its one Cell has children
			// Bust, Number, Block, Good and Locked in that order.
			GameObject scroll = make(tag, parent, tag);
			scroll.AddComponent<PopulateScrollView>().numberOfChars = count;
			GameObject cell = make("Cell", scroll);
			add<Image>("Bust", cell);
			add<Text>("Number", cell);
			make("Block", cell);
			make("Good", cell);
			make("Locked", cell);
			return scroll;
		}

		static void missionCompletePopUp(GameObject popUp)
		{
			popUp.SetActive(false);
			make("Background", popUp);
			make("Panel", popUp).AddComponent<EMOpenCloseMotion>();
		}

		static void gridMissions()
		{
			managers();
			GameObject missions = make("Missions");
			PellalioGridMissionsManager manager = fill(missions.AddComponent<PellalioGridMissionsManager>());
			GameObject[] grids = new GameObject[3];
			string[] tags = { "EasyMission", "MediumMission", "HardMission" };
			for (int difficulty = 0; difficulty < 3; difficulty++)
			{
				grids[difficulty] = make(tags[difficulty], missions, tags[difficulty]);
				for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++)
				{
					GameObject cell = make("Mission" + (i + 1), grids[difficulty]);
					add<Image>("Frame", cell);
					add<Text>("Number", cell);
					make("Closed", cell);
					make("Completed", cell);
					make("Watch", cell);
				}
			}
			GameObject[] buttons = { manager.btnEasy, manager.btnMedium, manager.btnHard };
			for (int difficulty = 0; difficulty < 3; difficulty++)
			{
				// shown copies difficulty because the for variable is one variable shared by every
				// lambda; without it each tab would pass 3 once the loop ends.
				int shown = difficulty;
				tab(buttons[difficulty], grids[difficulty], Array.FindAll(grids, grid => grid != grids[shown]), () => manager.setMissionsUi(shown));
			}
			manager.progressBar.AddComponent<EnergyBar>();
			missionCompletePopUp(manager.popUpMissionComplete);
			manager.popUpUnlockChar.SetActive(false);
			ballPopUp(manager.popUpUnlockChar);
		}

		static void randomCharUnlocker()
		{
			managers();
			RandomCharacterSelectorController unlocker = fill(make("Unlocker").AddComponent<RandomCharacterSelectorController>());
			unlocker.splash.AddComponent<EMOpenCloseMotion>();
			unlocker.box.AddComponent<AnimationScript>();
		}
	}
}
