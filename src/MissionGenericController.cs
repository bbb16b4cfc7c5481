using UnityEngine;

/// <summary>
/// The kinds that describe a mission: its difficulty, its gem rule and the way moving obstacles turn.
/// </summary>
public class MissionGenericController : MonoBehaviour
{
	public enum MissionDifficulty
	{
		EASY,
		MEDIUM,
		HIGH
	}

	public enum MissionCategories
	{
		NONE,
		COLLECT_GEMS,
		DONT_TOUCH_GEMS
	}

	public enum MissionDirection
	{
		RIGHT,
		LEFT
	}
}
