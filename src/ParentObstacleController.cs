using UnityEngine;

/// <summary>
/// Root of every obstacle prefab. Makes a pooled obstacle fresh for its slot: its children on again,
/// its number handed to a ring, and its turning set by the moving state. On the finish, the player
/// entering completes the mission.
/// </summary>
public class ParentObstacleController : MonoBehaviour
{
	/// <summary>
	/// Degrees a second a moving obstacle turns, by mission difficulty.
	/// </summary>
	public float[] speedByDifficulty = new float[] { 45f, 90f, 135f };

	private GameManagerBuildBox.Obstacles obstacle;

	public void setObstacleWithMovingState(GameManagerBuildBox.Obstacles obstacle, GameManagerBuildBox.ObstaclesState state)
	{
		setObstacleWithMovingStateCategory(obstacle, state, MissionGenericController.MissionCategories.NONE, MissionGenericController.MissionDifficulty.EASY, MissionGenericController.MissionDirection.RIGHT);
	}

	public void setObstacleWithMovingStateCategory(GameManagerBuildBox.Obstacles obstacle, GameManagerBuildBox.ObstaclesState state, MissionGenericController.MissionCategories category, MissionGenericController.MissionDifficulty difficulty, MissionGenericController.MissionDirection direction)
	{
		this.obstacle = obstacle;
		showAllChildren(transform);
		CShapeController cShapeController = GetComponent<CShapeController>();
		if (cShapeController)
		{
			cShapeController.obstacleIndex = obstacle;
			cShapeController.setShapeOut();
			cShapeController.coin.SetActive(false);
		}
		AnimationScript animationScript = GetComponent<AnimationScript>();
		if (animationScript)
		{
			animationScript.isAnimated = state == GameManagerBuildBox.ObstaclesState.MOVING;
			float sign = direction == MissionGenericController.MissionDirection.LEFT ? -1f : 1f;
			animationScript.rotationSpeed = speedByDifficulty[(int)difficulty] * sign;
		}
	}

	private void showAllChildren(Transform parent)
	{
		foreach (Transform child in parent)
		{
			child.gameObject.SetActive(true);
			showAllChildren(child);
		}
	}

	void OnTriggerEnter(Collider collision1)
	{
		if (obstacle == GameManagerBuildBox.Obstacles.M_FINISH && collision1.gameObject.tag == "Player")
		{
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>().completeMission();
		}
	}
}
