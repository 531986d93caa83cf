/*
 * On Awake, shows the day or the night object as the static environmentType says, and hides the
 * other.
 */
using UnityEngine;

public class EnvironmentSetting : MonoBehaviour {
    public static EnvironmentType environmentType = EnvironmentType.day;
    public GameObject day;
    public GameObject night;

    void Awake()
    {
        day.SetActive(environmentType == EnvironmentType.day);
        night.SetActive(environmentType == EnvironmentType.night);
    }
}
