/*
 * Runs the title screen. Start begins the menu music, wires the buttons, keeps the screen awake,
 * shows ads and initialises the object pool and analytics. The buttons load the Garage, open the
 * top-score or help panels, or flip the global sound and music flags.
 */
using UnityEngine;

public class StartUI : MonoBehaviour {
    public UIEventListener startGameButton;
    public UIEventListener topScoreButton;
    public UIEventListener helpButton;
    public UIEventListener soundOffButton;
    public UIEventListener musiceOffButton;

	// Use this for initialization
	void Start () {
        AudionManger.inter.Play("StartMusice", true);
        startGameButton.onClick += startGameButton_OnClick;
        topScoreButton.onClick += topScoreButton_OnClick;
        helpButton.onClick += helpButton_OnClick;
        soundOffButton.onClick += soundOffButton_OnClick;
        musiceOffButton.onClick += musiceOffButton_OnClick;
        // A value of -1 is Unity's SleepTimeout.NeverSleep, so the device screen won't dim during
        // play.
        Screen.sleepTimeout = -1;
        ADManger.Show();
        ObjectPool.Init();
        UMengManger.inter.Init();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void startGameButton_OnClick(GameObject go)
    {
        Application.LoadLevel("Garage");
    }

    void topScoreButton_OnClick(GameObject go)
    {
        TopScoreUI.Show();
    }

    void helpButton_OnClick(GameObject go)
    {
        HelpUI.Show();
    }

    void soundOffButton_OnClick(GameObject go)
    {
        // Each click toggles the flag; nothing on this screen shows the new state.
        AudionManger.soundOff = !AudionManger.soundOff;
    }

    void musiceOffButton_OnClick(GameObject go)
    {
        AudionManger.musiceOff = !AudionManger.musiceOff;
    }
}
