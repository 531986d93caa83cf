/*
 * Gold and best score live in PlayerPrefs under SaveList keys; a key never set reads as 0.
 */
using UnityEngine;

public class PlayerDate
{
    public static int playerGold
    {
        get { return PlayerPrefs.GetInt(SaveList.playerGold); }
        set { PlayerPrefs.SetInt(SaveList.playerGold, value); }
    }

    public static int bestScore
    {
        get { return PlayerPrefs.GetInt(SaveList.playerBestScore); }
        set { PlayerPrefs.SetInt(SaveList.playerBestScore, value); }
    }
}
