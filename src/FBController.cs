using Facebook.Unity;
using UnityEngine;

public class FBController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The app id is normally set via
        // the Facebook Settings GameObject which has an FBSettings
        // object which the scripts in the SDK pull from.
        FB.Init(OnInitComplete, OnHideUnity);
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnInitComplete()
    {
        string logMessage = string.Format(
            "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
            FB.IsLoggedIn,
            FB.IsInitialized);
        Debug.Log(logMessage);

        // Null when no user is logged in, so the token is only logged for a logged-in user.
        if (AccessToken.CurrentAccessToken != null)
        {
            Debug.Log(AccessToken.CurrentAccessToken.ToString());
        }
    }
    /// <summary>
    /// The SDK calls this when it hides or shows the game, so the flag shows whether the game is
    /// visible.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game shown: " + isGameShown);
    }
}
