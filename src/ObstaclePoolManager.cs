/*
 * Keeps pools of obstacle instances, one list per prefab slot, for track boxes to borrow and
 * return. Awake fills twelve slots, each starting with a shared placeholder. A slot with a wanted
 * count then gets that many inactive instances of its prefab, at most six. The wanted counts
 * depend on the game mode and, in missions, on the mission's obstacle list. Callers use 1-based
 * slot numbers: getObstacle hands out an inactive instance or makes a new one, saveGameObject puts
 * one back, and both subtract one to reach the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstaclePoolManager : MonoBehaviour
{
	private Transform parent;

	/// <summary>
	/// Indexed 0 to 11, matching the prefab cases in getObstaclePrefab.
	/// </summary>
	private List<List<GameObject>> obstacles = new List<List<GameObject>>();

	private int numberOfTotalObstacle = 12;

	private void Start()
	{
		addObstacles();
	}

	private void Update()
	{
	}

	private void Awake()
	{
		parent = transform;
		// One shared empty object seeds every slot, so each list has an entry even when its count
		// is zero.
		GameObject placeholder = new GameObject();
		for (int i = 0; i < numberOfTotalObstacle; i++)
		{
			List<GameObject> list = new List<GameObject>();
			list.Add(placeholder);
			obstacles.Add(list);
		}
		int[] obstacleCounts = getObstacleCounts();
		for (int j = 0; j < numberOfTotalObstacle; j++)
		{
			int count = obstacleCounts[j];
			if (count > 0)
			{
				// Pre-spawning stops at six per slot; getObstacle creates more on demand.
				if (count > 6)
				{
					count = 6;
				}
				addObstacleOfIndexAndNum(j, count);
			}
		}
	}

	private int[] getObstacleCounts()
	{
		// Normal mode pre-spawns six each of slots 0 and 4, which are the
		// CircularLongCubesWithCoin and CShapeCheck prefabs.
		if (PellalioGameState.Instance.getGameMode() == GameManagerBuildBox.GameMode.NORMAL)
		{
			return new int[]
			{
				6,
				0,
				0,
				0,
				6,
				0,
				0,
				0,
				0,
				0,
				0,
				0
			};
		}
		PellalioMission currentMisssion = PellalioGameState.Instance.getCurrentMisssion();
		// Missions reserve one instance of slot 5, the Finished prefab, before adding their own
		// obstacles.
		int[] counts = new int[]
		{
			0,
			0,
			0,
			0,
			0,
			1,
			0,
			0,
			0,
			0,
			0,
			0
		};
		for (int i = 0; i < currentMisssion.missionObstacles.Count; i++)
		{
			int poolManagerIndex = getPoolManagerIndex((int)currentMisssion.missionObstacles[i].obstacle);
			// Adds numObstacles * (numTotalRepeat + 1) to the obstacle's slot, so 2 obstacles with
			// numTotalRepeat 1 add 4. The mapping returns 1-based slots, hence the - 1.
			counts[poolManagerIndex - 1] += currentMisssion.missionObstacles[i].numObstacles * (currentMisssion.numTotalRepeat + 1);
		}
		return counts;
	}

	public void addObstacles()
	{
	}

	private void addObstacleOfIndexAndNum(int index, int count)
	{
		List<GameObject> list = new List<GameObject>();
		// Replaces the slot's placeholder list with a new list of count inactive instances
		// parented under this object.
		GameObject obstaclePrefab = getObstaclePrefab(index);
		for (int i = 0; i < count; i++)
		{
			GameObject obstacle = Object.Instantiate(obstaclePrefab);
			obstacle.transform.parent = parent;
			obstacle.SetActive(false);
			list.Add(obstacle);
		}
		obstacles[index] = list;
	}

	public GameObject getObstacle(int index)
	{
		// Turns the caller's 1-based slot into a list index; getObstaclePrefab below uses the same
		// 0-based value.
		index--;
		List<GameObject> list = new List<GameObject>();
		if (index < obstacles.Count)
		{
			list = obstacles[index];
		}
		else
		{
			obstacles[index] = list;
		}
		for (int i = 0; i < list.Count; i++)
		{
			GameObject obstacle = list[i];
			// A destroyed instance compares equal to null in Unity and is dropped from the list.
			if (obstacle == null)
			{
				list.Remove(obstacle);
			}
			else if (!obstacle.activeSelf)
			{
				obstacle.SetActive(true);
				obstacle.transform.parent = parent;
				return obstacle;
			}
		}
		// When no inactive instance is left, a new one is loaded, activated and added to the list
		// so it can be reused after it is saved back.
		GameObject obstaclePrefab = getObstaclePrefab(index);
		GameObject newObstacle = Object.Instantiate(obstaclePrefab);
		newObstacle.SetActive(true);
		newObstacle.transform.parent = parent;
		list.Add(newObstacle);
		return newObstacle;
	}

	/// <summary>
	/// Returns an object to slot 0 without changing its active state; an object already in the list
	/// is not added a second time.
	/// </summary>
	public void saveGameObject(GameObject gameObject)
	{
		List<GameObject> list = obstacles[0];
		if (!list.Contains(gameObject))
		{
			list.Add(gameObject);
		}
		Debug.Log("obstaclesType 0 = " + list.Count);
	}

	/// <summary>
	/// Same as above for a 1-based slot. Callers deactivate the object first so getObstacle can
	/// find it again.
	/// </summary>
	public void saveGameObject(GameObject gameObject, int index)
	{
		List<GameObject> list = obstacles[index - 1];
		if (!list.Contains(gameObject))
		{
			list.Add(gameObject);
		}
		Debug.Log("obstaclesType = " + list.Count);
	}

	/// <summary>
	/// Same number-to-slot mapping, used here to size the mission pools.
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
			return 11;
		default:
			return index;
		}
	}

	private GameObject getObstaclePrefab(int index)
	{
		string prefabName = string.Empty;
		switch (index)
		{
		case 0:
			prefabName = "CircularLongCubesWithCoin";
			break;
		case 1:
			prefabName = "Door";
			break;
		case 2:
			prefabName = "CircularFans";
			break;
		case 3:
			prefabName = "Net";
			break;
		case 4:
			prefabName = "CShapeCheck";
			break;
		case 5:
			prefabName = "Finished";
			break;
		case 6:
			prefabName = "CircularSpikesOrdered";
			break;
		case 7:
			prefabName = "Drill";
			break;
		case 8:
			prefabName = "Ring";
			break;
		case 9:
			prefabName = "Strips";
			break;
		case 10:
			prefabName = "MissionLongCubes";
			break;
		case 11:
			prefabName = "MissionGems";
			break;
		}
		// Loads from a Resources folder named ObstaclePrefabs; a prefab that cannot be found gives
		// null.
		string path = "ObstaclePrefabs/" + prefabName;
		return Resources.Load(path) as GameObject;
	}
}
