/*
 * Starts Umeng analytics from a lazily created singleton: the first access to inter builds a
 * persistent GameObject carrying this component. Init uses the Android key and channel on Android
 * and the iOS ones everywhere else, then opens the Start level.
 */
using UnityEngine;

public class UMengManger : MonoBehaviour {
    private string androidID = "YOUR_ANDROID_APP_KEY";
    private string iosID = "YOUR_IOS_APP_KEY";

    private static UMengManger _inter;
    public static UMengManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject newObj = new GameObject();
                newObj.AddComponent<UMengManger>();
                // Kept across scene loads, so later accesses reuse the same instance.
                DontDestroyOnLoad(newObj);
                _inter = newObj.GetComponent<UMengManger>();
            }
            return _inter;
        }
    }

    public void Init()
    {
        string umengID = iosID;
        string channelId = "App Store";
        if (Application.platform == RuntimePlatform.Android)
        {
            umengID = androidID;
            channelId = "Google Play";
        }
        Umeng.Analytics.StartWithAppKeyAndChannelId(umengID, channelId);
        Umeng.GA.StartLevel("Start");
    }
    
}
