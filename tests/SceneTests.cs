/*
 * Scene tests drive the whole game through Host commands (click, wait, touch, steer, key). They
 * check labels, PlayerPrefs, StandIn.log and static game state. Parallel runs are disabled because
 * the tests share statics such as GameDate, Props.isMagnet and CarInteriorView.Action. The
 * expected numbers follow from Car's speeds and GameManger's timers and scoring.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh and drives it with play's commands.
public class SceneTests
{
    /// <summary>
    /// Passing false starts the non-Android build; BackKeyShowsExitDialogOnAndroidOnly restarts
    /// with true to get the Android keys and calls.
    /// </summary>
    public SceneTests() { Host.Start(false); }

    static void Do(params string[] lines) { foreach (string line in lines) Host.Do(line); }

    static UILabel Label(string name) { return Object.FindObjectsOfType<UILabel>().FirstOrDefault(l => l.name == name); }

    static void ShowCar(string name)
    {
        Do("click startGameButton");
        // At most four clicks are needed to wrap through the three browsable cars from any
        // starting car.
        for (int i = 0; i < 4 && Label("carName").text != name; i++) Do("click nextButton");
    }

    static Car StartRace()
    {
        ShowCar("Rookie");
        // Waiting 4 seconds outlasts the 3.5-second countdown, so the returned car is already in
        // Gaming.
        Do("click playButton", "click scene01", "wait 4", "mouse down");
        return GameManger.getCurCar;
    }

    [Fact]
    public void MenuStartsAndLeadsToGarage()
    {
        Assert.Contains("analytics: YOUR_IOS_APP_KEY App Store", StandIn.log);
        Assert.Equal("Score", Label("title").text);
        Assert.Equal(100, Object.FindObjectsOfType<UIMatchAD>()[0].transform.localPosition.y);
        StandIn.log.Clear();
        Do("click startGameButton");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.DoesNotContain("sound: StartMusice (loop)", StandIn.log);
        Assert.Equal(0, ADManger.ADHight);
        Do("click backButton");
        Assert.Equal("Start", Application.loadedLevelName);
    }

    [Fact]
    public void HelpAndTopScores()
    {
        Do("click helpButton");
        Assert.True(HelpUI.inter.gameObject.activeSelf);
        Do("click closeButton");
        Assert.False(HelpUI.inter.gameObject.activeSelf);
        PlayerPrefs.SetInt(SaveList.topScore + 0, 1234567);
        Do("click topScoreButton");
        Assert.Equal("NO.1_ 1,234,567", Label("top1").text);
        Assert.Equal("NO.5_ 0", Label("top5").text);
    }

    [Fact]
    public void SoundAndMusicSwitches()
    {
        Do("click soundOffButton");
        StandIn.log.Clear();
        AudionManger.inter.Play("Gold");
        Assert.Empty(StandIn.log);
        Do("click soundOffButton", "click musiceOffButton");
        AudionManger.inter.Play("Gold");
        Do("click musiceOffButton");
        Assert.Equal(new[] { "sound: stop StartMusice", "sound: Gold", "sound: StartMusice (loop)" }, StandIn.log);
    }

    [Fact]
    public void BackKeyShowsExitDialogOnAndroidOnly()
    {
        Do("key Escape");
        Assert.DoesNotContain(StandIn.log, s => s.StartsWith("android"));
        Host.Start(true);
        Do("key Escape");
        Assert.Contains("analytics: YOUR_ANDROID_APP_KEY Google Play", StandIn.log);
        Assert.Contains("android: com.veldalio.crosspromotion.ZYCrossPromotion.showExitCP", StandIn.log);
    }

    [Fact]
    public void BrowsingWrapsAndSkipsHiddenCar()
    {
        ShowCar("Rookie");
        Assert.Null(Label("carPrice"));
        // nextButton wraps from Rookie to Racer to Thunder and back to Rookie; no price label
        // shows while an owned or open car is displayed.
        Assert.Equal(new[] { "Racer", "Thunder", "Rookie" }, new[] { 1, 2, 3 }.Select(i => { Do("click nextButton"); return Label("carName").text; }));
        Do("click previousButton");
        Assert.Equal("$2000", Label("carPrice").text);
    }

    [Fact]
    public void BuyingNeedsGoldAndIsKept()
    {
        ShowCar("Racer");
        Do("click buyButton");
        Assert.Equal("Not enough gold!", Label("text").text);
        PlayerPrefs.SetInt(SaveList.playerGold, 5);
        Do("click lockObj");
        // Gold of 5 less Racer's price leaves 2, so the price is 3.
        Assert.Equal(2, PlayerDate.playerGold);
        Do("click backButton");
        ShowCar("Racer");
        Assert.Null(Label("carPrice"));
    }

    [Fact]
    public void LockedCarTipsAndOpenCarPicksTrack()
    {
        ShowCar("Thunder");
        Do("click playButton", "wait 2.9");
        Assert.Equal("This car is locked!", Label("text").text);
        Assert.False(SceneSelectUI.inter.gameObject.activeSelf);
        Do("wait 0.2");
        Assert.Null(Label("text"));
        Do("click previousButton", "click previousButton", "click playButton");
        Assert.True(SceneSelectUI.inter.gameObject.activeSelf);
        Do("click scene02");
        Assert.Equal("night", Label("night").text);
        Assert.Null(Label("day"));
        Assert.Equal("Rookie", GameManger.getCurCar.name);
    }

    [Fact]
    public void CountdownThenGaming()
    {
        ShowCar("Rookie");
        Do("click playButton", "click scene01", "wait 1");
        // After 1 second the countdown is 3 - 1 = 2; after 3.1 seconds it is 0, shown as GO.
        Assert.Equal("2", Label("countDown").text);
        Assert.False(GameManger.getCurCar.collider.isTrigger);
        Do("wait 2.1");
        Assert.Equal("GO", Label("countDown").text);
        Do("wait 0.5");
        Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
        Assert.True(GameUI.inter.enabled && !WaitUI.inter.isShow);
        Do("click throttleButton");
        // A camera y one above the car is the interior offset, so the click switched the static
        // Action flag. The second click restores it for later tests.
        Assert.Equal(GameManger.getCurCar.transform.position.y + 1, Camera.main.transform.position.y);
        Do("click throttleButton");
    }

    [Fact]
    public void ThrottleSteeringN2OAndBrakes()
    {
        Car car = StartRace();
        Do("steer 1", "wait 1", "steer 0", "wait 3");
        // Steering at axis 1 for 1 second moves x by shiftSpeed; the 3 seconds at 0 add nothing
        // sideways.
        Assert.Equal(car.shiftSpeed, car.transform.position.x, 0);
        Do("touch N2O", "click n2oButton", "wait 1");
        // A speed above moveSpeed is reachable only with N2O's 1.5× top speed, and a second click
        // cannot stop it.
        Assert.True(car.isUseN2O && car.getMoveSpeed > car.moveSpeed);
        Do("click n2oButton");
        Assert.True(car.isUseN2O);
        // Score exceeds distance once speed reaches 10, since each metre then counts at least
        // twice.
        Assert.InRange(GameDate.gameScore, GameDate.gameDistance + 1, 10000);
        Do("wait 2", "press brakesButton", "wait 1");
        Assert.False(car.isUseN2O);
        Assert.InRange(car.getMoveSpeed, 0, car.moveSpeed - 1);
    }

    [Fact]
    public void RoadGoesOnWithPickUps()
    {
        Car car = StartRace();
        Do("wait 10");
        Road[] roads = Object.FindObjectsOfType<Road>();
        Assert.All(roads, r => Assert.True(r.endPoint.position.z > car.transform.position.z - 50));
        Assert.True(roads.Max(r => r.endPoint.position.z) > car.transform.position.z + 100);
        // Each road piece lays one Magnet, but pick-ups more than 50 behind the car are recycled
        // first, so one fewer is allowed.
        Assert.InRange(Object.FindObjectsOfType<Props>().Count(p => p.name == "Magnet"), roads.Length - 1, roads.Length);
    }

    [Fact]
    public void PickUps()
    {
        StartRace();
        Do("touch Gold", "touch Magnet", "wait 8");
        Assert.InRange(PlayerDate.playerGold, 2, 100);
        Do("touch Invincible", "touch barrier");
        // Invincibility lasts 5 seconds, so the barrier crash does not reach GameOver.
        Assert.Equal(GameStatus.Gaming, GameDate.gameStatus);
        Do("wait 5");
        Assert.False(Props.isMagnet || GameManger.getCurCar.invincible);
    }

    [Fact]
    public void PauseStopsEverything()
    {
        Car car = StartRace();
        Do("wait 1", "click backButton");
        float z = car.transform.position.z;
        Do("wait 2");
        // While the game is paused, Car.Update returns early, so z must stay fixed.
        Assert.Equal(z, car.transform.position.z);
        Do("click playButton", "wait 1");
        Assert.True(car.transform.position.z > z);
        Do("click backButton", "click menuButton");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void CrashEndsRunAndRanksScore()
    {
        PlayerPrefs.SetInt(SaveList.topScore + 0, 100000);
        PlayerPrefs.SetInt(SaveList.topScore + 1, 1);
        StartRace();
        Do("wait 2", "touch Gold", "touch barrier");
        int score = GameDate.gameScore;
        // The score beats 1 but not 100000, so it takes slot 1 and the carried 1 moves to slot 2.
        Assert.Equal(new[] { 100000, score, 1, 0, 0 }, GameManger.GetTopScore());
        Assert.Equal(score, PlayerDate.bestScore);
        Assert.Equal("1", Label("gameGetGold").text);
        Assert.Contains("ad: interstitial", StandIn.log);
        Do("click aginButton", "wait 4", "touch barrier");
        Assert.Equal(score, PlayerDate.bestScore);
    }
}
