// Stand-in for the DOTween tween library (DG.Tweening): a rotation tween sets its end value (after
// its loops) at once; nothing is animated over time.
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		InOutSine
	}

	public enum LoopType
	{
		Yoyo
	}

	public class Tweener
	{
		internal Transform target;
		internal Vector3 startValue, endValue;
	}

	public static class ShortcutExtensions
	{
		public static int DOKill(this Transform target, bool complete)
		{
			return 0;
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			Tweener tweener = new Tweener { target = target, startValue = target.rotation.eulerAngles, endValue = endValue };
			target.rotation = Quaternion.Euler(endValue);
			return tweener;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static Tweener SetDelay(this Tweener tweener, float delay)
		{
			return tweener;
		}

		public static Tweener SetEase(this Tweener tweener, Ease ease)
		{
			return tweener;
		}

		/// <summary>
		/// A yoyo with an even number of loops ends where it started.
		/// </summary>
		public static Tweener SetLoops(this Tweener tweener, int loops, LoopType loopType)
		{
			tweener.target.rotation = Quaternion.Euler(loops % 2 == 0 ? tweener.startValue : tweener.endValue);
			return tweener;
		}
	}
}
