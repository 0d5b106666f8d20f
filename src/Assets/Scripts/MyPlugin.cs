using UnityEngine;

public class MyPlugin
{
    // Asks Android thru Unity's java bridge if the phone is in night mode
    public static bool IsDarkModeSet()
    {
        AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
        // The configuration is fetched fresh on every call, so a theme change made while the app
        // runs is seen.
        AndroidJavaObject config = activity.Call<AndroidJavaObject>("getResources").Call<AndroidJavaObject>("getConfiguration");

        // UI_MODE_NIGHT_MASK is 0x30, UI_MODE_NIGHT_YES is 0x20
        return (config.Get<int>("uiMode") & 0x30) == 0x20;
    }
}
