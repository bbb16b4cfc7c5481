/*
 * Stores an on/off vibration preference in PlayerPrefs under one key and plays a haptic pulse only
 * while it is on. The first read of an unset key writes 1, so vibration starts on, and toggling
 * flips the stored value between 1 and 0.
 */
using MoreMountains.NiceVibrations;

public class PellalioVibration : UnityEngine.MonoBehaviour
{
    private static string vibrationKey = "vibrationKey";
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public static void toogleVibration()
    {
        if (isVibrationOn())
        {
            UnityEngine.PlayerPrefs.SetInt(vibrationKey, 0);
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt(vibrationKey, 1);
        }
    }
    public static bool isVibrationOn()
    {
        if (UnityEngine.PlayerPrefs.HasKey(vibrationKey))
        {
            // Any stored value other than 1 counts as off.
            return UnityEngine.PlayerPrefs.GetInt(vibrationKey) == 1 ? true : false;
        }
        UnityEngine.PlayerPrefs.SetInt(vibrationKey, 1);
        return true;
    }
    public static void playVibration()
    {
        if (isVibrationOn())
        {
            MMVibrationManager.Haptic(HapticTypes.LightImpact);
        }
    }
    public static void playVibrationSuccess()
    {
        if (isVibrationOn())
        {
            MMVibrationManager.Haptic(HapticTypes.Success);
        }
    }
}
