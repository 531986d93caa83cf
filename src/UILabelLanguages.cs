/*
 * Sets the attached UILabel's text once at Start from the chosen language entry, if a label is
 * present.
 */
using UnityEngine;

public class UILabelLanguages : MonoBehaviour {
    public Languages languagesText = Languages.Score;

    void Start()
    {
        if (GetComponent<UILabel>() != null)
        {
            GetComponent<UILabel>().text = GameLanguage.GetText(languagesText);
        }
    }
}
