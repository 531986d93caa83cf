/*
 * Key names for saved player data: gold, best score, bought cars and top scores.
 */
using UnityEngine;

public class SaveList
{
    public const string playerGold = "PlayerGold";
    public const string playerBestScore = "PlayerBestScore";
    public const string buyCar = "BuyCar";
    public const string topScore = "TopScore";
}
