// Stand-in for the Umeng analytics SDK: it keeps what it was given.
using UnityEngine;

namespace Umeng;

public class Analytics
{
    public static string appKey, channelId;
    public static bool logEnabled;

    /// <summary>
    /// Unlike the Umeng SDK, no session starts and nothing is sent.
    /// </summary>
    public static void StartWithAppKeyAndChannelId(string key, string channel)
    {
        appKey = key;
        channelId = channel;
        StandIn.log.Add("analytics: " + key + " " + channel);
    }

    public static void SetLogEnabled(bool value) { logEnabled = value; }
}

public class GA : Analytics
{
    public static string level;

    public static void StartLevel(string name)
    {
        level = name;
        StandIn.log.Add("analytics: level " + name);
    }
}
