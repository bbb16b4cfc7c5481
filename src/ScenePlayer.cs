/*
 * Static helpers that switch scenes by name through Application.LoadLevel, so each name must match
 * a scene in the build settings.
 */
using UnityEngine;

public class ScenePlayer : MonoBehaviour {
    enum GamePlayId { GAME_PLAY_BASIC = 0,GAME_PLAY_GEMS_RUSH};
	void Start () {
	}
	void Update () {
	}
    public static void sceneBasicGame()
    {
        Application.LoadLevel("VortexGame");
    }
    /// <summary>
    /// Loads the same scene as the basic game, by delegating to it.
    /// </summary>
    public static void sceneDiamondRushGame()
	{
        sceneBasicGame();
    }
    public static void sceneShopGame()
    {
        Application.LoadLevel("GridShopNew");
    }
    public static void sceneMissionGame()
    {
        Application.LoadLevel("GridMissionsLayout2");
    }
    public static void sceneRandomCharUnlocker()
    {
        Application.LoadLevel("RandomCharUnlocker");
    }
    public static void sceneFortuneWheel()
    {
        Application.LoadLevel("FortuneWheel");
    }
    public static void sceneTapper()
    {
    }
}
