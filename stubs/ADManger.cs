// Stand-in for the ad service: a banner that shows or hides, and full-screen ads that are only counted.
using UnityEngine;

public class ADManger
{
    public static int ADHight, interstitials;

    public static void Show()
    {
        ADHight = 100;
        StandIn.log.Add("ad: banner");
    }

    public static void Hide()
    {
        ADHight = 0;
        StandIn.log.Add("ad: no banner");
    }

    public static void ShowInterstitial()
    {
        interstitials++;
        StandIn.log.Add("ad: interstitial");
    }
}
