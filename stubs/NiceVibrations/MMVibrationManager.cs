// Stand-in for the NiceVibrations haptics library (MoreMountains.NiceVibrations): a haptic prints
// its type; no device vibrates.
using UnityEngine;

namespace MoreMountains.NiceVibrations
{
	public enum HapticTypes
	{
		Success, LightImpact, HeavyImpact
	}

	public static class MMVibrationManager
	{
		public static void Haptic(HapticTypes type)
		{
			Engine.print("haptic: " + type);
		}
	}
}
