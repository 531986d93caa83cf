using UnityEngine;

/// <summary>
/// The camera follows the car from inside (Action) or from behind.
/// </summary>
public class CarInteriorView : MonoBehaviour {
    public static bool Action = false;
    public Vector3 interiorOffset = new Vector3(0, 1, 0.5f);
    public Vector3 behindOffset = new Vector3(0, 3, -6);

    void Update()
    {
        if (GameManger.getCurCar != null)
        {
            transform.position = GameManger.getCurCar.transform.position + (Action ? interiorOffset : behindOffset);
        }
    }

    public static void SwitchView()
    {
        Action = !Action;
    }
}
