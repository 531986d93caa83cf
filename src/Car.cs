/*
 * Drives the player's car. Throttle, Brakes and UseN2O only set flags, and Update reads those
 * flags each frame to change speed and move the transform forward along z, with sideways drift
 * taken from the Horizontal axis. Update does nothing outside the Gaming status or while gamePuash
 * is set. Trigger contacts go to Props.Initiate. A solid collision ends the run through
 * GameManger.GameOver unless the car is invincible.
 */
using UnityEngine;

public class Car : MonoBehaviour {
    public float moveSpeed = 40;
    public float accel = 10;
    public float shiftSpeed = 10;
    public float maxN2O = 200;
    public int price = 0;
    public bool defulOpen = false;
    public bool show = true;
    public bool invincible = false;

    private float speed;
    private float n2o;
    private bool throttle;
    private bool brakes;
    private bool useN2O;

    public bool purchased
    {
        get { return PlayerPrefs.GetInt(SaveList.buyCar + name) == 1; }
    }

    public float getMoveSpeed
    {
        get { return speed; }
    }

    public float getMaxN2O
    {
        get { return maxN2O; }
    }

    public bool isUseN2O
    {
        get { return useN2O; }
    }

    public float N2O
    {
        get { return n2o; }
        set { n2o = Mathf.Min(value, maxN2O); }
    }

    public void ToBuy()
    {
        PlayerDate.playerGold -= price;
        PlayerPrefs.SetInt(SaveList.buyCar + name, 1);
        PlayerPrefs.Save();
    }

    public void Init()
    {
        speed = 0;
        n2o = 0;
        throttle = false;
        brakes = false;
        useN2O = false;
        // Cars come back from ObjectPool for reuse, so invincible must be cleared here too, or a
        // shield from the last run would carry over.
        invincible = false;
    }

    public void Throttle(bool press)
    {
        throttle = press;
    }

    public void Brakes(bool press)
    {
        brakes = press;
    }

    /// <summary>
    /// N2O is let go only with a full bar, and lasts until it is drained.
    /// </summary>
    public void UseN2O(bool use)
    {
        // && binds before ||. With maxN2O 200 and n2o 150, passing true leaves N2O off. Once it is
        // on, passing false does not turn it off.
        useN2O = useN2O || use && n2o >= maxN2O;
    }

    void Update()
    {
        if (GameDate.gameStatus != GameStatus.Gaming || GameDate.gamePuash)
        {
            return;
        }

        float topSpeed = moveSpeed;
        if (useN2O)
        {
            topSpeed = moveSpeed * 1.5f;
            n2o = Mathf.Clamp(n2o - 30 * Time.deltaTime, 0, maxN2O);
            useN2O = n2o > 0;
        }

        if (brakes)
        {
            // Brakes take priority over throttle. With accel 10, speed drops 30 per second when
            // braking, rises 10 with throttle or N2O, and falls 5 when coasting.
            speed -= accel * 3 * Time.deltaTime;
        }
        else if (throttle || useN2O)
        {
            speed += accel * Time.deltaTime;
        }
        else
        {
            speed -= accel / 2 * Time.deltaTime;
        }
        // When N2O runs out, topSpeed falls back, so with moveSpeed 40 a speed of 60 is cut to 40
        // in a single frame.
        speed = Mathf.Clamp(speed, 0, topSpeed);

        transform.position += new Vector3(Input.GetAxis("Horizontal") * shiftSpeed * Time.deltaTime, 0, speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        Props props = other.GetComponent<Props>();
        if (props != null)
        {
            props.Initiate();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!invincible && GameDate.gameStatus == GameStatus.Gaming)
        {
            GameManger.GameOver();
        }
    }
}
