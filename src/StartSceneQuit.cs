/*
 * Handles the back key: on Android, Escape posts code to the activity's UI thread that asks a Java
 * class whether it took the back press, and if not, asks it to show its exit screen.
 */
using UnityEngine;


public class StartSceneQuit : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("DDD");
            if (Application.platform == RuntimePlatform.Android)
            {
                // Gets the current Unity activity so the work can run on its UI thread.
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = unity.GetStatic<AndroidJavaObject>("currentActivity");

                AndroidJavaClass jc = new AndroidJavaClass("com.veldalio.crosspromotion.ZYCrossPromotion");
                jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    // A true result means the press was consumed, so no exit screen is shown.
                    if (jc.CallStatic<bool>("onBackPressed"))
                    {
                        return;
                    }
                    jc.CallStatic("showExitCP");
                }));
            }
        }
	}
}
