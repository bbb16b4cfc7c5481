using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one round in the tube: hands the slots their obstacles, scores rings and gems, switches the
/// power-up on for a while, and ends the round in a crash, one more life or a completed mission.
/// </summary>
public class GameManagerBuildBox : MonoBehaviour
{
	public enum GameState
	{
		GAME_START,
		GAME_PLAY,
		GAME_OVER,
		GAME_MISSION_COMPLETED
	}

	public enum GameMode
	{
		NORMAL,
		MISSION
	}

	/// <summary>
	/// Numbers 0 to 10 are cube rows, 14 the finish and 15 to 23 spike rows; 33 leaves a slot empty.
	/// </summary>
	public enum Obstacles
	{
		CShape = 11,
		CShape_SingleRotation = 12,
		CShape_YoyoRotation = 13,
		M_DRILL = 24,
		M_DOOR = 25,
		M_FAN = 26,
		M_NET = 27,
		M_FINISH = 28,
		M_RING = 29,
		M_STRIPS = 30,
		M_CUBES = 31,
		M_GEMS = 32
	}

	public enum ObstaclesState
	{
		STATIC,
		MOVING
	}

	public GameState gameState = GameState.GAME_START;
	public GameMode gameMode;
	public PellalioMission currentMission;
	public int swipeControlDirection = 1;
	public float previousObstacleAngle;
	public bool turnOffEnemy;
	public bool isPowerUpOn;
	public GameObject playerDeath;
	public Texture playerDayTexture;
	public Texture playerNightTexture;
	public int FastScore;
	public int SecondChanceScore;
	public int ABtest9MeterScore;
	public int currentCurrency;
	public int missionGemsCollected;

	[Header("Scene")]
	public SwipeVortex swipeVortex;
	public PELLALIOGameManager pellalioGameManager;
	public UIManager uiManager;
	public ModelPrefabs playerModel;
	public GameObject powerUp;

	[Header("Rules")]
	public int powerUpChance = 5;
	public float powerUpTime = 5f;
	public float gameOverDelay = 1f;
	public int trailScoreStep = 10;
	public int singleRotationScore = 10;
	public int yoyoRotationScore = 20;
	public int scoreMultiMeterMax = 10;
	public Color[] obstacleColors = new Color[] { Color.red, Color.green, Color.white };

	private BinaryRandomGenerator binaryRandomGenerator;
	private List<int> missionObstacleNumbers;
	private int missionObstacleIndex;
	private bool isSecondChance;
	private bool isOneMoreLifeOffered;
	private bool isGameOverCompleted;

	void Awake()
	{
		binaryRandomGenerator = GetComponent<BinaryRandomGenerator>();
		gameMode = PellalioGameState.Instance.getGameMode();
		if (gameMode == GameMode.MISSION)
		{
			currentMission = PellalioGameState.Instance.getCurrentMisssion();
			swipeControlDirection = currentMission.swipeDirection;
		}
		pickRandomBallAndTube();
	}

	void Start()
	{
		// A run reloaded by one more life keeps the old score and starts without the tap, once
		// every other object has started.
		if (UserDefaultsHandler.isOneMoreLife())
		{
			isSecondChance = true;
			FastScore = UserDefaultsHandler.getOneMoreLifeOldScore();
			Invoke("startGame", 0f);
		}
	}

	void Update()
	{
		// A test game-over ends PELLALIOGameManager's round only; the run stops with it.
		if (gameState == GameState.GAME_PLAY && pellalioGameManager.gameState == PELLALIOGameManager.GameState.GameOver)
		{
			gameState = GameState.GAME_OVER;
			swipeVortex.stopGame();
		}
	}

	/// <summary>
	/// The tap-to-start button calls this every frame while it is held; only the first call of a
	/// round starts it.
	/// </summary>
	public void startGame()
	{
		if (gameState != GameState.GAME_START)
		{
			return;
		}
		gameState = GameState.GAME_PLAY;
		swipeVortex.startGame();
		pellalioGameManager.tapToStart();
		uiManager.updateScore(FastScore);
		if (isTopMeterCohort())
		{
			if (VoodooSauce.GetPlayerCohort() == ABTestController.ABtest9_TopMeterReset)
			{
				PlayerPrefs.SetInt(UserDefaultsHandler.progressBarLevelScoreMulti, 0);
			}
			uiManager.resetScoreMultiMeter(scoreMultiMeterMax);
		}
		Debug.Log("run started");
	}

	/// <summary>
	/// With the shop's random ball or random tube on, each run picks one of the unlocked ones, before
	/// the ball's model loads.
	/// </summary>
	private void pickRandomBallAndTube()
	{
		if (UserDefaultsHandler.isCharRandom())
		{
			List<int> balls = new List<int>();
			for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++)
			{
				if (!UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + i))
				{
					balls.Add(i);
				}
			}
			for (int i = 1000; i < 1000 + UserDefaultsHandler.MissionCharTotalNumber; i++)
			{
				if (!UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + i))
				{
					balls.Add(i);
				}
			}
			if (balls.Count > 0)
			{
				UserDefaultsHandler.saveCharSelected(balls[Random.Range(0, balls.Count)]);
			}
		}
		if (UserDefaultsHandler.isVortexRandom())
		{
			List<int> tubes = new List<int>();
			for (int i = 0; i < UserDefaultsHandler.TubeTotalNumber; i++)
			{
				if (!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + i))
				{
					tubes.Add(i);
				}
			}
			if (tubes.Count > 0)
			{
				UserDefaultsHandler.saveTubeSelected(tubes[Random.Range(0, tubes.Count)]);
			}
		}
	}

	/// <summary>
	/// Normal runs mix cube rows and rings, with turning rings from set scores on. A mission gives
	/// its own list, then the finish, then 33 for an empty slot.
	/// </summary>
	public int getObstacleNumber()
	{
		if (gameMode == GameMode.MISSION)
		{
			List<int> numbers = getMissionObstacleNumbers();
			if (missionObstacleIndex < numbers.Count)
			{
				return numbers[missionObstacleIndex++];
			}
			return 33;
		}
		if (binaryRandomGenerator.getNumber() == 0)
		{
			return Random.Range(0, 11);
		}
		if (FastScore >= yoyoRotationScore)
		{
			return Random.Range((int)Obstacles.CShape, (int)Obstacles.CShape_YoyoRotation + 1);
		}
		if (FastScore >= singleRotationScore)
		{
			return Random.Range((int)Obstacles.CShape, (int)Obstacles.CShape_SingleRotation + 1);
		}
		return (int)Obstacles.CShape;
	}

	/// <summary>
	/// Each mission obstacle numObstacles times, the whole list numTotalRepeat + 1 times, then the
	/// finish.
	/// </summary>
	private List<int> getMissionObstacleNumbers()
	{
		if (missionObstacleNumbers == null)
		{
			missionObstacleNumbers = new List<int>();
			for (int repeat = 0; repeat <= currentMission.numTotalRepeat; repeat++)
			{
				foreach (PellalioMission.MissionObstacle missionObstacle in currentMission.missionObstacles)
				{
					for (int i = 0; i < missionObstacle.numObstacles; i++)
					{
						missionObstacleNumbers.Add((int)missionObstacle.obstacle);
					}
				}
			}
			missionObstacleNumbers.Add((int)Obstacles.M_FINISH);
		}
		return missionObstacleNumbers;
	}

	public ObstaclesState getObstacleMovingState()
	{
		return gameMode == GameMode.MISSION ? currentMission.movingState : ObstaclesState.STATIC;
	}

	public MissionGenericController.MissionCategories getObstacleCategory()
	{
		return gameMode == GameMode.MISSION ? currentMission.category : MissionGenericController.MissionCategories.NONE;
	}

	public MissionGenericController.MissionDifficulty getObstacleDifficulty()
	{
		return PellalioGameState.Instance.getMissionDifficult();
	}

	public MissionGenericController.MissionDirection getObstacleDirectionMove()
	{
		return gameMode == GameMode.MISSION ? currentMission.direction : MissionGenericController.MissionDirection.RIGHT;
	}

	/// <summary>
	/// A new ring angle, kept as previousObstacleAngle for the next ring. A yoyo ring swings between
	/// the angle and its negative, so it takes a smaller one.
	/// </summary>
	public float getObstacleAngle(Obstacles obstacle)
	{
		float angle = obstacle == Obstacles.CShape_YoyoRotation ? Random.Range(30f, 90f) : Random.Range(0, 8) * 45f;
		previousObstacleAngle = angle;
		return angle;
	}

	public Color getObstacleColor()
	{
		return obstacleColors[Random.Range(0, obstacleColors.Length)];
	}

	/// <summary>
	/// Now and then, while no power-up is on or waiting, places the power-up pickup at the ring.
	/// </summary>
	public void showPowerUp(Vector3 position)
	{
		if (!isPowerUpOn && !powerUp.activeSelf && Random.Range(0, powerUpChance) == 0)
		{
			powerUp.transform.position = position;
			powerUp.SetActive(true);
			Debug.Log("power up placed");
		}
	}

	public void showPowerUpStartAnim()
	{
		isPowerUpOn = true;
		playerModel.powerUpModeOn();
		Invoke("stopPowerUp", powerUpTime);
	}

	private void stopPowerUp()
	{
		isPowerUpOn = false;
		playerModel.powerUpModeOff();
		Debug.Log("power up over");
	}

	public void showObstacleBrokenInPowerUp(Vector3 position, Color color)
	{
		GameObject particlePoolManagerGameObj = GameObject.FindGameObjectWithTag("ParticlePoolManager");
		GameObject particleGameObject = particlePoolManagerGameObj.GetComponent<ParticlePoolManager>().getObstacle(1);
		particleGameObject.transform.position = position;
		particleGameObject.GetComponent<Renderer>().material.color = color;
		particleGameObject.GetComponent<ParticleSystem>().Play();
		Debug.Log("obstacle broken");
	}

	public void incrementFastScore()
	{
		FastScore++;
		if (isSecondChance)
		{
			SecondChanceScore++;
		}
		uiManager.updateScore(FastScore);
		PellalioVibration.playVibration();
		if (FastScore % trailScoreStep == 0)
		{
			playerModel.startTrail(FastScore / trailScoreStep);
		}
		updateScoreMultiMeter();
	}

	private bool isTopMeterCohort()
	{
		string cohort = VoodooSauce.GetPlayerCohort();
		return cohort == ABTestController.ABtest9_TopMeter || cohort == ABTestController.ABtest9_TopMeterReset;
	}

	/// <summary>
	/// In the top-meter cohorts every ring fills the score meter; a full meter raises the meter level
	/// and stays full until the next ring starts it again.
	/// </summary>
	private void updateScoreMultiMeter()
	{
		if (!isTopMeterCohort())
		{
			return;
		}
		ABtest9MeterScore++;
		int meterValue = ABtest9MeterScore % scoreMultiMeterMax;
		if (meterValue == 0)
		{
			int level = PlayerPrefs.GetInt(UserDefaultsHandler.progressBarLevelScoreMulti);
			PlayerPrefs.SetInt(UserDefaultsHandler.progressBarLevelScoreMulti, level + 1);
			uiManager.scoreMultiMeterComplete();
			return;
		}
		if (meterValue == 1 && ABtest9MeterScore > 1)
		{
			uiManager.resetScoreMultiMeter(scoreMultiMeterMax);
		}
		uiManager.fillScoreMultiMeter(meterValue);
	}

	public void incrementCurrency()
	{
		currentCurrency += UserDefaultsHandler.getCurrencyMulti();
		uiManager.updateCurrency(currentCurrency);
	}

	/// <summary>
	/// A crash. While the run may still get one more life and a video is ready, the offer opens;
	/// otherwise the round ends.
	/// </summary>
	public void gameOver()
	{
		if (gameState != GameState.GAME_PLAY)
		{
			return;
		}
		gameState = GameState.GAME_OVER;
		swipeVortex.stopGame();
		if (PellalioGameState.Instance.getCanOneMoreLife() && AdDisplayer.IsRewardedAdReady())
		{
			PellalioGameState.Instance.setCanOneMoreLife(false);
			isOneMoreLifeOffered = true;
			uiManager.showOneMoreLifeBtn();
		}
		else
		{
			CompleteGameOver(gameOverDelay);
		}
	}

	/// <summary>
	/// Ends the round after delay seconds and closes the one-more-life offer; the round's
	/// bookkeeping runs once however often this is called.
	/// </summary>
	public void CompleteGameOver(float delay)
	{
		isOneMoreLifeOffered = false;
		Invoke("finishGameOver", delay);
	}

	private void finishGameOver()
	{
		if (isGameOverCompleted)
		{
			return;
		}
		isGameOverCompleted = true;
		PellalioGameState.Instance.setCanOneMoreLife(true);
		UserDefaultsHandler.saveRoundsPlayed();
		if (FastScore > UserDefaultsHandler.getHighScore())
		{
			UserDefaultsHandler.saveHighScoreBeaten();
		}
		ChallengeCompletedController.Instance.incrementRounds();
		pellalioGameManager.Score = FastScore;
		pellalioGameManager.currency = currentCurrency;
		pellalioGameManager.GameOver();
	}

	/// <summary>
	/// A watched one-more-life video reloads the run with the score kept. Other videos raise the
	/// same event, so this acts only while the offer is open.
	/// </summary>
	public void startOneMoreLife()
	{
		if (!isOneMoreLifeOffered)
		{
			return;
		}
		isOneMoreLifeOffered = false;
		UserDefaultsHandler.saveOneMoreLife();
		UserDefaultsHandler.saveOneMoreLifeOldScore(FastScore);
		ScenePlayer.sceneBasicGame();
	}

	/// <summary>
	/// The player reached the finish. Under a collect-all rule a missed gem fails the mission.
	/// </summary>
	public void completeMission()
	{
		if (gameState != GameState.GAME_PLAY)
		{
			return;
		}
		if (currentMission.category == MissionGenericController.MissionCategories.COLLECT_GEMS && missionGemsCollected < getMissionObstacleNumbers().FindAll(number => number == (int)Obstacles.M_GEMS).Count)
		{
			Debug.Log("mission failed: gems missed");
			gameOver();
			return;
		}
		gameState = GameState.GAME_MISSION_COMPLETED;
		swipeVortex.stopGame();
		PellalioGameState gameStateData = PellalioGameState.Instance;
		string completePrefix = UserDefaultsHandler.M_AdvanceCompletePrefix;
		if (gameStateData.getMissionType() == PellalioGameState.MissionTypes.ARCADE)
		{
			completePrefix = UserDefaultsHandler.getCompletePrefix(gameStateData.getMissionDifficult());
		}
		PlayerPrefs.SetInt(completePrefix + (gameStateData.getMissionNum() - 1), 1);
		gameStateData.setMissionCompleted(true);
		PellalioVibration.playVibrationSuccess();
		Debug.Log("mission completed");
		ScenePlayer.sceneMissionGame();
	}
}
