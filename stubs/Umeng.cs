// Stand-in for the Umeng analytics plug-in (an analytics service, not rebuilt): with logging on it logs
// the key and channel it was started with; nothing is sent.
using UnityEngine;

namespace Umeng
{
	public static class Analytics
	{
		static string appKey, channelId;
		static bool logEnabled;
		public static void StartWithAppKeyAndChannelId(string key, string channel) { appKey = key; channelId = channel; LogStart(); }
		public static void SetLogEnabled(bool on) { logEnabled = on; LogStart(); }
		static void LogStart() { if (logEnabled && appKey != null) Debug.Log("Umeng: started with key " + appKey + ", channel " + channelId); }
	}
}
