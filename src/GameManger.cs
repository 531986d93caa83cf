/*
 * Runs a race. Start resets GameDate, takes the selected car from ObjectPool, lays the first road
 * piece and shows WaitUI. Update is skipped while paused; it moves the status from WaitStart to
 * Countdown to Gaming. Each Gaming frame scores distance, extends and recycles road and pick-ups,
 * and expires the invincible and magnet timers. The static inter, set in Awake, lets the static
 * DoInvincible and DoMagnet reach those timers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManger : MonoBehaviour {
    public static GameManger inter;
    public static Car selectCar;
    private static Car curCar;
    public Road[] roadPrefabs;
    public Props[] propsPrefabs;

    private List<Road> roads = new List<Road>();
    private List<GameObject> props = new List<GameObject>();
    private float countTime;
    private float invincibleTime;
    private float magnetTime;

    public static Car getCurCar
    {
        get { return curCar; }
    }

    void Awake()
    {
        inter = this;
    }

	// Use this for initialization
	void Start ()
	{
        GameDate.Init();
        Props.isMagnet = false;
        curCar = ObjectPool.AddCar(selectCar, Vector3.zero);
        curCar.rigidbody.useGravity = true;
        curCar.collider.isTrigger = false;
        curCar.Init();
        AddRoad(roadPrefabs[0], Vector3.zero);
        WaitUI.Show();
	}

	// Update is called once per frame
	void Update ()
	{
        if (GameDate.gamePuash)
        {
            return;
        }

        switch (GameDate.gameStatus)
        {
            case GameStatus.WaitStart:
                GameDate.gameStatus = GameStatus.Countdown;
                break;
            case GameStatus.Countdown:
                countTime += Time.deltaTime;
                // A countTime of 1.2 gives 3 - 1 = 2. The value reaches 0 at 3.0 and stays there
                // until Gaming begins at 3.5.
                GameDate.countdown = 3 - (int)countTime;
                if (countTime >= 3.5f)
                {
                    GameDate.gameStatus = GameStatus.Gaming;
                    WaitUI.Hide();
                    GameUI.Show();
                }
                break;
            case GameStatus.Gaming:
                Gaming();
                break;
        }
	}

    void Gaming()
    {
        Vector3 carPosition = curCar.transform.position;
        int metres = (int)carPosition.z;
        // Each new whole metre scores 1 plus speed/10 truncated: 5 metres at speed 25 add 5 × 3 =
        // 15. gameDistance still holds the previous frame's metre here.
        GameDate.gameScore += (metres - GameDate.gameDistance) * (1 + (int)(curCar.getMoveSpeed / 10));
        GameDate.gameDistance = metres;

        Road lastRoad = roads[roads.Count - 1];
        // Road is kept at least 150 units ahead and dropped once a piece's end is 50 behind. Each
        // check adds or removes at most one piece per frame.
        if (lastRoad.endPoint.position.z - carPosition.z < 150)
        {
            AddRoad(lastRoad.GetRandomConnectRoad(), lastRoad.endPoint.position);
        }
        if (carPosition.z - roads[0].endPoint.position.z > 50)
        {
            ObjectPool.HideObject(ObjectType.Road, roads[0].gameObject);
            roads.RemoveAt(0);
        }
        // FindAll returns a new list, so removing from props inside the loop leaves the list being
        // iterated unchanged.
        foreach (GameObject obj in props.FindAll(obj => obj.transform.position.z < carPosition.z - 50))
        {
            ObjectPool.HideObject(ObjectType.Props, obj);
            props.Remove(obj);
        }

        invincibleTime -= Time.deltaTime;
        if (invincibleTime <= 0)
        {
            curCar.invincible = false;
        }
        magnetTime -= Time.deltaTime;
        if (magnetTime <= 0)
        {
            Props.isMagnet = false;
        }
    }

    /// <summary>
    /// Lays a road piece and its pick-ups, each kind once, along it.
    /// </summary>
    void AddRoad(Road prefab, Vector3 position)
    {
        Road road = ObjectPool.AddObject(ObjectType.Road, prefab.gameObject, position).GetComponent<Road>();
        roads.Add(road);
        Vector3 length = road.endPoint.position - position;
        for (int i = 0; i < propsPrefabs.Length; i++)
        {
            // Pick-ups sit at even fractions of the piece: with 4 prefabs, at 1/5, 2/5, 3/5 and
            // 4/5 of its length. Integer Random.Range excludes 2, so x shifts by -3, 0 or 3.
            Vector3 place = position + length * ((i + 1f) / (propsPrefabs.Length + 1)) + new Vector3(Random.Range(-1, 2) * 3, 0, 0);
            props.Add(ObjectPool.AddObject(ObjectType.Props, propsPrefabs[i].gameObject, place));
        }
    }

    public static void DoInvincible()
    {
        curCar.invincible = true;
        inter.invincibleTime = 5;
    }

    public static void DoMagnet()
    {
        Props.isMagnet = true;
        inter.magnetTime = 10;
    }

    /// <summary>
    /// Ends the run: the score goes among the five best, the best is kept.
    /// </summary>
    public static void GameOver()
    {
        GameDate.gameStatus = GameStatus.GameOver;
        int[] tops = GetTopScore();
        int score = GameDate.gameScore;
        // The stored list is highest first, and each displaced value is carried down. For tops
        // 100000,1,0,0,0 and score 500, 500 is written to slot 1, the carried 1 goes to slot 2,
        // and 0 replaces nothing, since 0 is not greater than 0.
        for (int i = 0; i < tops.Length; i++)
        {
            if (score > tops[i])
            {
                PlayerPrefs.SetInt(SaveList.topScore + i, score);
                score = tops[i];
            }
        }
        if (GameDate.gameScore > PlayerDate.bestScore)
        {
            PlayerDate.bestScore = GameDate.gameScore;
        }
        PlayerPrefs.Save();
        GameOverUI.Show();
    }

    /// <summary>
    /// The five best scores, highest first.
    /// </summary>
    public static int[] GetTopScore()
    {
        int[] tops = new int[5];
        for (int i = 0; i < tops.Length; i++)
        {
            tops[i] = PlayerPrefs.GetInt(SaveList.topScore + i);
        }
        return tops;
    }
}
