/*
 * Fills one track box with a pooled obstacle and fills it again each time the box reaches the
 * garbage collector. Start finds the game manager, pool manager, scorer and obstacle controller by
 * tag, then calls setObstacle. setObstacle first gives the box's current obstacles back to the
 * pool. It then asks the game manager for the next obstacle number, maps that number to a 1-based
 * pool slot, places the pooled object on the box and configures it through its
 * ParentObstacleController. After each refill on the trigger, the obstacle controller is told to
 * put this box last.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleBuildBox : MonoBehaviour
{
	private GameObject PlayerObj;

	private GameObject GameManager;

	private GameManagerBuildBox gameManagerScript;

	private GameObject poolManagerObj;

	private ObstaclePoolManager poolManagerScript;

	private GameObject gameScorerObj;

	private GameScorer gameScorerScript;

	private ObstaclesController obstacleController;

	private int currentIndex;

	private int previousIndex;

	private bool isChanged;

	/// <summary>
	/// Pool slot of the obstacle placed most recently. hideAllChildren returns the children to this
	/// slot, so it must still hold the old value when they are released.
	/// </summary>
	private int poolManagerIndex;

	private List<GameObject> obstaclesChilds = new List<GameObject>();

	private void Start()
	{
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
		gameManagerScript = GameManager.GetComponent<GameManagerBuildBox>();
		poolManagerObj = GameObject.FindGameObjectWithTag("PoolManager");
		poolManagerScript = poolManagerObj.GetComponent<ObstaclePoolManager>();
		gameScorerObj = GameObject.FindGameObjectWithTag("GameScorer");
		gameScorerScript = gameScorerObj.GetComponent<GameScorer>();
		obstacleController = GameObject.FindGameObjectWithTag("ObstacleController").GetComponent<ObstaclesController>();
		setObstacle();
	}

	private void Update()
	{
	}

	private void setObstacle()
	{
		// This must run before poolManagerIndex is overwritten below, because it returns the
		// current obstacles to the slot they came from.
		hideAllChildren();
		int obstacleNumber = gameManagerScript.getObstacleNumber();
		// An obstacle number of 33 or more leaves the box empty after it is cleared.
		if (obstacleNumber < 33)
		{
			poolManagerIndex = getPoolManagerIndex(obstacleNumber);
			GameObject obstacle = poolManagerScript.getObstacle(poolManagerIndex);
			// World position and rotation are set before parenting so the obstacle sits exactly on
			// the box.
			obstacle.transform.position = transform.position;
			obstacle.transform.rotation = transform.rotation;
			obstacle.transform.parent = transform;
			GameManagerBuildBox.Obstacles obstacles = (GameManagerBuildBox.Obstacles)obstacleNumber;
			GameManagerBuildBox.ObstaclesState obstacleMovingState = gameManagerScript.getObstacleMovingState();
			// Up to 23 only the moving state is used; the mission obstacles, 24 to 32, also take
			// mission category, difficulty and direction.
			if (obstacleNumber <= 23)
			{
				obstacle.GetComponent<ParentObstacleController>().setObstacleWithMovingState(obstacles, obstacleMovingState);
			}
			else if (obstacleNumber <= 32)
			{
				MissionGenericController.MissionCategories obstacleCategory = gameManagerScript.getObstacleCategory();
				MissionGenericController.MissionDifficulty obstacleDifficulty = gameManagerScript.getObstacleDifficulty();
				MissionGenericController.MissionDirection obstacleDirectionMove = gameManagerScript.getObstacleDirectionMove();
				obstacle.GetComponent<ParentObstacleController>().setObstacleWithMovingStateCategory(obstacles, obstacleMovingState, obstacleCategory, obstacleDifficulty, obstacleDirectionMove);
			}
			// The obstacle is tracked so the next refill can hand it back to the pool.
			obstaclesChilds.Add(obstacle);
		}
	}

	/// <summary>
	/// Maps an obstacle number to a 1-based pool slot. Numbers 0 to 10 go to slot 1, 11 to 13 to
	/// slot 5, 14 to slot 6 and 15 to 23 to slot 7. Mission obstacles have their own slots, with
	/// M_FINISH sharing slot 6. Any other number is returned unchanged, so 12 gives slot 5.
	/// </summary>
	private int getPoolManagerIndex(int index)
	{
		if (index >= 0 && index <= 10)
		{
			return 1;
		}
		if (index > 10 && index <= 13)
		{
			return 5;
		}
		if (index > 13 && index <= 14)
		{
			return 6;
		}
		if (index > 14 && index <= 23)
		{
			return 7;
		}
		switch ((GameManagerBuildBox.Obstacles)index)
		{
		case GameManagerBuildBox.Obstacles.M_DRILL:
			return 8;
		case GameManagerBuildBox.Obstacles.M_DOOR:
			return 2;
		case GameManagerBuildBox.Obstacles.M_FAN:
			return 3;
		case GameManagerBuildBox.Obstacles.M_NET:
			return 4;
		case GameManagerBuildBox.Obstacles.M_FINISH:
			return 6;
		case GameManagerBuildBox.Obstacles.M_RING:
			return 9;
		case GameManagerBuildBox.Obstacles.M_STRIPS:
			return 10;
		case GameManagerBuildBox.Obstacles.M_CUBES:
			return 11;
		case GameManagerBuildBox.Obstacles.M_GEMS:
			return 12;
		default:
			return index;
		}
	}

	private void addCoin(int directionSkip)
	{
		List<int> list = new List<int>();
		for (int i = 0; i < 4; i++)
		{
			if (i != directionSkip)
			{
				list.Add(i);
			}
		}
		int index = list[Random.Range(0, 3)];
		GameObject obstacle = poolManagerScript.getObstacle(0);
		obstacle.transform.position = transform.position;
		obstacle.transform.rotation = transform.rotation;
		obstacle.transform.parent = transform;
	}

	private void OnTriggerEnter(Collider collision1)
	{
		// Runs when the box enters the garbage collector's trigger: the box is refilled and handed
		// to the obstacle controller, except once the mission is completed, when the box keeps its
		// obstacle.
		if (collision1.gameObject.tag == "GarbageCollector" && gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_MISSION_COMPLETED)
		{
			setObstacle();
			obstacleController.resetObstacleInLast(gameObject);
		}
	}

	public void hideAllChildren()
	{
		// Each child is deactivated, reparented under the pool manager and saved back into slot
		// poolManagerIndex; the list is then cleared so the next call starts empty.
		for (int i = 0; i < obstaclesChilds.Count; i++)
		{
			GameObject obstacle = obstaclesChilds[i];
			obstacle.SetActive(false);
			obstacle.transform.parent = poolManagerObj.transform;
			poolManagerScript.saveGameObject(obstacle, poolManagerIndex);
		}
		obstaclesChilds.Clear();
	}

	private void DeleteAllChildren(GameObject parentGO)
	{
		foreach (Transform item in parentGO.transform)
		{
			Object.Destroy(item.gameObject);
		}
	}
}
