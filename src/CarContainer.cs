/*
 * Holds the garage's cars; an index outside 0 to count minus 1 throws.
 */
using UnityEngine;

public class CarContainer : MonoBehaviour {
    public Car[] playerCars;

    public int PlayerCarCount
    {
        get { return playerCars.Length; }
    }

    public Car GetPlayerCar(int index)
    {
        return playerCars[index];
    }
}
