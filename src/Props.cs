/*
 * Handles pooled pickups. Initiate applies a prop's effect when the car collects it: nitrous,
 * invincibility and magnet act at once and return the object to the pool. Gold instead starts a
 * fly-to-corner animation that Update runs. While the shared isMagnet flag is on, nearby gold is
 * pulled toward the car and collected once close. After the animation shrinks a coin, Init resets
 * its transform and the coin returns to the pool.
 */
using UnityEngine;

public class Props : MonoBehaviour {
    public PropsType propsType;
    public GameObject modelObj;
    private Transform myTransform;
    private bool playAnimation = false;
    private Vector3 goPosition;
    public static bool isMagnet = false;
    void Awake()
    {
        myTransform = transform;
    }

    /// <summary>
    /// Undoes AddGold's reparenting to the camera and the shrinking, so the pooled object can be
    /// reused.
    /// </summary>
    void Init()
    {
        myTransform.parent = null;
        myTransform.position = Vector3.zero;
        myTransform.localScale = Vector3.one;
        myTransform.localEulerAngles = Vector3.zero;
        playAnimation = false;
    }

    void Update ()
    {
        switch (propsType)
        {
            case PropsType.Gold:
                if (playAnimation)
                {
                    // Each frame covers 10 times deltaTime of the remaining distance; at 60 fps
                    // that is about a sixth, which gives an easing approach.
                    myTransform.localPosition += (goPosition - myTransform.localPosition) * Time.deltaTime * 10;
                    myTransform.Rotate(0, 360 * Time.deltaTime, 0);
                    // Shrinks by 4 per second, so from scale 1 it takes about 0.225 seconds to
                    // drop below 0.1.
                    myTransform.localScale -= Vector3.one * 4 * Time.deltaTime;
                    if (myTransform.lossyScale.x < 0.1f)
                    {
                        Init();
                        ObjectPool.HideObject(ObjectType.Props, gameObject);
                    }
                }
                else if (isMagnet)
                {
                    // Only gold less than 13 units ahead of the car, or any gold behind it, is
                    // pulled.
                    if (myTransform.position.z - GameManger.getCurCar.transform.position.z < 13)
                    {
                        // The pull aims at a point 3 units above the car.
                        myTransform.position += (GameManger.getCurCar.transform.position + Vector3.up * 3 - myTransform.position) * Time.deltaTime * 10;
                        // Collected within 1 unit sideways and less than 2 ahead. AddGold then
                        // sets playAnimation, so later frames take the animation branch and the
                        // coin is not counted twice.
                        if(Mathf.Abs(myTransform.position.x - GameManger.getCurCar.transform.position.x)<1)
                        {
                            if ( myTransform.position.z - GameManger.getCurCar.transform.position.z < 2)
                            {
                                AddGold();
                            }
                        }
                    }
                }
                else
                {
                    // Without the magnet, gold is held at ground height.
                    myTransform.position = new Vector3(myTransform.position.x,0, myTransform.position.z);
                }
                break;
        }
    }

    public void Initiate()
    {
        // A coin already flying to the corner can't be collected again.
        if (!playAnimation)
        {
            switch (propsType)
            {
                case PropsType.N2O:
                    AudionManger.inter.Play("N2O");
                    // Adds 100 straight onto the car's nitrous.
                    GameManger.getCurCar.N2O += 100;
                    ObjectPool.HideObject(ObjectType.Props, gameObject);
                    break;
                case PropsType.Gold:
                    AddGold();
                    break;
                case PropsType.Invincible:
                    GameManger.DoInvincible();
                    ObjectPool.HideObject(ObjectType.Props, gameObject);
                    break;
                case PropsType.Magnet:
                    GameManger.DoMagnet();
                    ObjectPool.HideObject(ObjectType.Props, gameObject);
                    break;
            }
        }
    }

    void AddGold()
    {
        AudionManger.inter.Play("Gold");
        PlayerDate.playerGold++;
        // Parenting the coin to the camera makes it follow the view while it flies.
        myTransform.parent = Camera.main.transform;
        // The target is the top-left screen corner at depth 13, converted into camera-local space
        // to match the local-position easing in Update.
        goPosition = Camera.main.transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 13)));
        playAnimation = true;
    }
}
