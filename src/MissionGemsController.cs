using UnityEngine;

/// <summary>
/// On the mission gem obstacle: counts each gem the player takes for the run; under a don't-touch
/// rule a touched gem ends the run.
/// </summary>
public class MissionGemsController : MonoBehaviour
{
	public void currencyCollected()
	{
		GameManagerBuildBox gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
		gameManagerScript.missionGemsCollected++;
		if (gameManagerScript.getObstacleCategory() == MissionGenericController.MissionCategories.DONT_TOUCH_GEMS)
		{
			Debug.Log("a gem was touched");
			gameManagerScript.gameOver();
		}
	}
}
