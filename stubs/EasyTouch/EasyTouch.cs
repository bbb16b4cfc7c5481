// Stand-in for the EasyTouch input library (HedgehogTeam.EasyTouch): the host raises a swipe, which
// reaches the swipe events as start, move and end.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public EasyTouch.SwipeDirection swipe;
		public Vector2 deltaPosition;
	}

	public class EasyTouch
	{
		public enum SwipeDirection
		{
			None, Left, Right, UpLeft, DownRight
		}

		public static event Action<Gesture> On_SwipeStart;
		public static event Action<Gesture> On_Swipe;
		public static event Action<Gesture> On_SwipeEnd;

		/// <summary>
		/// A horizontal swipe of dx pixels.
		/// </summary>
		public static void raiseSwipe(float dx)
		{
			Gesture gesture = new Gesture { swipe = dx > 0f ? SwipeDirection.Right : dx < 0f ? SwipeDirection.Left : SwipeDirection.None, deltaPosition = new Vector2(dx, 0f) };
			if (On_SwipeStart != null)
			{
				On_SwipeStart(gesture);
			}
			if (On_Swipe != null)
			{
				On_Swipe(gesture);
			}
			if (On_SwipeEnd != null)
			{
				On_SwipeEnd(gesture);
			}
		}
	}
}
