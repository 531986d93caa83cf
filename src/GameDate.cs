/*
 * Static state of one run, reset by Init: waiting to start, a countdown of 3, zero score and
 * distance, and the gold held at the start. NormalizedDigital groups thousands, so 12345 gives
 * 12,345.
 */
using System.Globalization;

public class GameDate
{
    public static GameStatus gameStatus;
    public static int countdown;
    public static bool gamePuash;
    public static int gameScore;
    public static int gameDistance;
    public static int gameStartGold;

    public static void Init()
    {
        gameStatus = GameStatus.WaitStart;
        countdown = 3;
        gamePuash = false;
        gameScore = 0;
        gameDistance = 0;
        gameStartGold = PlayerDate.playerGold;
    }

    public static string NormalizedDigital(int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }
}
