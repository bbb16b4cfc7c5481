/*
 * Pools particle effect instances by prefab index. Start pre-spawns inactive copies of each
 * prefab. getObstacle lends out any copy whose particle system is not playing and makes a new copy
 * when all are busy.
 */
using System.Collections.Generic;
using UnityEngine;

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
			// obstacleTypePoolCount is read at the same index, so it needs at least as many
			// entries as ObstaclePrefabs.
			int count = obstacleTypePoolCount[i];
			for (int j = 0; j < count; j++)
			{
				GameObject original = ObstaclePrefabs[i];
				GameObject particle = Object.Instantiate(original);
				particle.SetActive(false);
				particle.transform.parent = transform;
				list.Add(particle);
			}
			obstacles.Add(list);
		}
	}

	public GameObject getObstacle(int index)
	{
		List<GameObject> list = obstacles[index];
		for (int i = 0; i < list.Count; i++)
		{
			GameObject particle = list[i];
			// A copy counts as free once its particles stop playing; it is activated and cleared
			// of leftover particles before it is reused.
			if (!particle.GetComponent<ParticleSystem>().isPlaying)
			{
				particle.SetActive(true);
				particle.GetComponent<ParticleSystem>().Clear();
				return particle;
			}
		}
		GameObject original = ObstaclePrefabs[index];
		// The extra copy is not parented under the pool, but it joins the list so it can be reused
		// later.
		GameObject newParticle = Object.Instantiate(original);
		newParticle.SetActive(true);
		list.Add(newParticle);
		return newParticle;
	}
}
