using UnityEngine;

/// <summary>
/// Moves the obstacle slots (its children) toward the player while a round is on, and puts a slot
/// that passed the player one gap behind the last one.
/// </summary>
public class ObstaclesController : MonoBehaviour
{
	public float speed = 10f;
	public float obstacleGap = 20f;

	/// <summary>
	/// The obstacle that ended the run.
	/// </summary>
	public GameObject deathObstacle;

	private GameManagerBuildBox gameManagerScript;
	private bool isPlayerDead;

	void Start()
	{
		gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
		if (gameManagerScript.gameMode == GameManagerBuildBox.GameMode.MISSION)
		{
			speed = gameManagerScript.currentMission.speed;
		}
	}

	void Update()
	{
		if (isPlayerDead || gameManagerScript.gameState != GameManagerBuildBox.GameState.GAME_PLAY)
		{
			return;
		}
		foreach (Transform slot in transform)
		{
			slot.localPosition = slot.localPosition - new Vector3(0f, 0f, speed * Time.deltaTime);
		}
	}

	public void resetObstacleInLast(GameObject slot)
	{
		float lastZ = slot.transform.localPosition.z;
		foreach (Transform other in transform)
		{
			if (other.localPosition.z > lastZ)
			{
				lastZ = other.localPosition.z;
			}
		}
		Vector3 position = slot.transform.localPosition;
		position.z = lastZ + obstacleGap;
		slot.transform.localPosition = position;
	}

	public void playerDeathWithObject(GameObject obstacle)
	{
		isPlayerDead = true;
		deathObstacle = obstacle;
		Debug.Log("player died at " + obstacle.name);
	}
}
