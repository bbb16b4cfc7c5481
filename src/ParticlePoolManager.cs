using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools particle effects per prefab; obstacleTypePoolCount must hold one count for each prefab.
/// </summary>
public class ParticlePoolManager : MonoBehaviour
{
	private List<List<GameObject>> obstacles = new List<List<GameObject>>();

	public List<GameObject> ObstaclePrefabs = new List<GameObject>();

	public List<int> obstacleTypePoolCount = new List<int>();

	private void Start()
	{
		addObstacles();
	}

	private void Update()
	{
	}

	public void addObstacles()
	{
		for (int i = 0; i < ObstaclePrefabs.Count; i++)
		{
			List<GameObject> list = new List<GameObject>();
			int num = obstacleTypePoolCount[i];
			for (int j = 0; j < num; j++)
			{
				GameObject original = ObstaclePrefabs[i];
				GameObject gameObject = Object.Instantiate(original);
				gameObject.SetActive(value: false);
				gameObject.transform.parent = base.transform;
				list.Add(gameObject);
			}
			obstacles.Add(list);
		}
	}

	/// <summary>
	/// A pooled effect counts as free once its ParticleSystem stops playing; Clear drops leftover
	/// particles before it is reused.
	/// </summary>
	public GameObject getObstacle(int index)
	{
		List<GameObject> list = obstacles[index];
		for (int i = 0; i < list.Count; i++)
		{
			GameObject gameObject = list[i];
			if (!gameObject.GetComponent<ParticleSystem>().isPlaying)
			{
				gameObject.SetActive(value: true);
				gameObject.GetComponent<ParticleSystem>().Clear();
				return gameObject;
			}
		}
		// Extra instances made here are not parented under this object, unlike the preloaded ones.
		GameObject original = ObstaclePrefabs[index];
		GameObject gameObject2 = Object.Instantiate(original);
		gameObject2.SetActive(value: true);
		list.Add(gameObject2);
		return gameObject2;
	}
}
