/*
 * Turns the player about its Z axis as the user swipes, using EasyTouch events. The handlers are
 * attached while the component is enabled and detached on disable and destroy. Swipes are ignored
 * until startGame clears isGameOver. startGame also starts the character's animation and reads the
 * swipe direction and, in missions, the sensitivity. stopGame makes later swipes ignored again.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class SwipeVortex : MonoBehaviour
{
	public GameObject player;

	private GameObject playerChar;

	private int soundStep;

	public float rotationSpeed = 0.1f;

	public int maxSoundStep = 15;

	/// <summary>
	/// Starts true so swipes made before startGame do nothing.
	/// </summary>
	private bool isGameOver = true;

	/// <summary>
	/// Multiplies the swipe delta. startGame replaces it with the game manager's
	/// swipeControlDirection, and a negative value reverses the turn.
	/// </summary>
	private int swipeDirection = 1;

	private Gesture oldGesture;

	private float oldDeltax;

	private void Start()
	{
		playerChar = player.transform.GetChild(0).gameObject;
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		SubscribeEvent();
	}

	private void OnDisable()
	{
		UnsubscribeEvent();
	}

	private void OnDestroy()
	{
		// Removing a handler that is no longer attached does nothing in C#, so running after
		// OnDisable adds no effect.
		UnsubscribeEvent();
	}

	public void startGame()
	{
		isGameOver = false;
		// The character is the first child of player, cached in Start.
		playerChar.GetComponent<AnimationScript>().isAnimated = true;
		GameManagerBuildBox gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>();
		swipeDirection = gameManager.swipeControlDirection;
		if (gameManager.gameMode == GameManagerBuildBox.GameMode.MISSION)
		{
			rotationSpeed = gameManager.currentMission.swipeSensitivity;
		}
	}

	public void stopGame()
	{
		isGameOver = true;
	}

	public void SubscribeEvent()
	{
		EasyTouch.On_SwipeStart += On_SwipeStart;
		EasyTouch.On_Swipe += On_Swipe;
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
	}

	private void UnsubscribeEvent()
	{
		Debug.Log("UnsubscribeEvent");
		EasyTouch.On_SwipeStart -= On_SwipeStart;
		EasyTouch.On_Swipe -= On_Swipe;
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
	}

	private void On_SwipeStart(Gesture gesture)
	{
	}

	private void On_Swipe(Gesture gesture)
	{
		if (!isGameOver)
		{
			changeAngle(gesture);
		}
	}

	private void On_SwipeEnd(Gesture gesture)
	{
	}

	private bool isGestureRight(Gesture gesture)
	{
		if (gesture.swipe == EasyTouch.SwipeDirection.Right || gesture.swipe == EasyTouch.SwipeDirection.DownRight)
		{
			return true;
		}
		return false;
	}

	private bool isGestureLeft(Gesture gesture)
	{
		if (gesture.swipe == EasyTouch.SwipeDirection.Left || gesture.swipe == EasyTouch.SwipeDirection.UpLeft)
		{
			return true;
		}
		return false;
	}

	private bool isRightSide(float x)
	{
		if (x > 0f)
		{
			return true;
		}
		return false;
	}

	private bool isLeftSide(float x)
	{
		if (x < 0f)
		{
			return true;
		}
		return false;
	}

	public void printData(Gesture gesture)
	{
		Vector2 deltaPosition = gesture.deltaPosition;
		Debug.Log("Last swipe : " + gesture.swipe + " new delta = " + deltaPosition.x);
	}

	public void changeAngle(Gesture gesture)
	{
		Vector2 deltaPosition = gesture.deltaPosition;
		// Degrees per swipe event. With rotationSpeed 0.1, a delta x of 20 and direction 1, the
		// player turns 2 degrees; direction -1 turns it -2.
		player.transform.Rotate(0f, 0f, rotationSpeed * deltaPosition.x * swipeDirection);
	}
}
