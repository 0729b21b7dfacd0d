/*
 * Starts Umeng analytics with an app key and a channel ID on Start, with logging enabled.
 */
using UnityEngine;

public class UmengStart : MonoBehaviour
{
    void Start()
    {
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "App Store");
        Umeng.Analytics.SetLogEnabled(true);
    }
}
