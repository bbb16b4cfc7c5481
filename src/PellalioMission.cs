using System.Collections.Generic;

/// <summary>
/// One mission as read from Resources/Missions: its obstacles and repeats, and the rules of its run.
/// </summary>
[System.Serializable]
public class PellalioMission
{
	[System.Serializable]
	public class MissionObstacle
	{
		public GameManagerBuildBox.Obstacles obstacle;
		public int numObstacles = 1;
	}

	public List<MissionObstacle> missionObstacles = new List<MissionObstacle>();

	/// <summary>
	/// The obstacle list is run this many times more than once.
	/// </summary>
	public int numTotalRepeat;

	public float playerScale = 1f;
	public bool isVisible = true;
	public float swipeSensitivity = 0.1f;

	/// <summary>
	/// -1 reverses the swipe controls.
	/// </summary>
	public int swipeDirection = 1;

	public float speed = 10f;
	public GameManagerBuildBox.ObstaclesState movingState;
	public MissionGenericController.MissionCategories category;
	public MissionGenericController.MissionDirection direction;
}
