using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the screens hand to the run and the run hands back: game mode, the chosen mission and its
/// result. One plain object for the whole process, so it is there before any scene object wakes.
/// </summary>
public class PellalioGameState
{
	public enum MissionTypes
	{
		STRORY,
		ARCADE
	}

	[System.Serializable]
	public class MissionList
	{
		public List<PellalioMission> missions = new List<PellalioMission>();
	}

	private const string ArcadeMissionPath = "Missions/Arcade";
	private const string StoryMissionPath = "Missions/Story";

	private static PellalioGameState instance;

	public static PellalioGameState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PellalioGameState();
			}
			return instance;
		}
	}

	private GameManagerBuildBox.GameMode gameMode = GameManagerBuildBox.GameMode.NORMAL;
	private PellalioMission currentMission;
	private string missionPath = ArcadeMissionPath;
	private int missionNum = 1;
	private MissionTypes missionType = MissionTypes.ARCADE;
	private MissionGenericController.MissionDifficulty missionDifficulty;
	private bool canOneMoreLife = true;
	private bool missionCompleted;
	private bool comingFromFortuneWheel;

	public GameManagerBuildBox.GameMode getGameMode()
	{
		return gameMode;
	}

	public void setGameMode(GameManagerBuildBox.GameMode mode)
	{
		gameMode = mode;
	}

	public PellalioMission getCurrentMisssion()
	{
		return currentMission;
	}

	/// <summary>
	/// Picks the data file of the current mission type.
	/// </summary>
	public void setMissionPath()
	{
		missionPath = missionType == MissionTypes.ARCADE ? ArcadeMissionPath : StoryMissionPath;
	}

	/// <summary>
	/// Loads mission missionNum (1-based) from the current data file. The arcade file holds
	/// MissionTotalNumber missions a difficulty, easy first.
	/// </summary>
	public void setCurrentMission()
	{
		TextAsset data = Resources.Load<TextAsset>(missionPath);
		List<PellalioMission> missions = JsonUtility.FromJson<MissionList>(data.text).missions;
		int index = missionNum - 1;
		if (missionPath == ArcadeMissionPath)
		{
			index += UserDefaultsHandler.MissionTotalNumber * (int)missionDifficulty;
		}
		currentMission = missions[index];
	}

	public int getMissionNum()
	{
		return missionNum;
	}

	public void setMissionNum(int num)
	{
		missionNum = num;
	}

	public MissionTypes getMissionType()
	{
		return missionType;
	}

	public void setMissionType(MissionTypes type)
	{
		missionType = type;
	}

	public MissionGenericController.MissionDifficulty getMissionDifficult()
	{
		return missionDifficulty;
	}

	public void setMissionDifficulty(MissionGenericController.MissionDifficulty difficulty)
	{
		missionDifficulty = difficulty;
	}

	public bool getCanOneMoreLife()
	{
		return canOneMoreLife;
	}

	public void setCanOneMoreLife(bool canOneMore)
	{
		canOneMoreLife = canOneMore;
	}

	public bool getMissionCompleted()
	{
		return missionCompleted;
	}

	public void setMissionCompleted(bool completed)
	{
		missionCompleted = completed;
	}

	public bool getComingFromFortuneWheel()
	{
		return comingFromFortuneWheel;
	}

	public void setComingFromFortuneWheel(bool coming)
	{
		comingFromFortuneWheel = coming;
	}
}
