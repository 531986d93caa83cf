// The host: runs the frames that Unity would, reads typed commands and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// The listener held by the last press; a later click, press or release on another listener
    /// first sends it onPress false.
    /// </summary>
    static UIEventListener pressed;

    public static void Start(bool android)
    {
        // Frame looks each level's builder up here by name, so all of them must be set before
        // LoadLevel.
        Application.levels["Start"] = Scenes.Start;
        Application.levels["Garage"] = Scenes.Garage;
        Application.levels["Game"] = Scenes.Game;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.IPhonePlayer;
        // Each start begins with empty prefs, so gold and best score read as zero.
        PlayerPrefs.DeleteAll();
        StandIn.log.Clear();
        // LoadLevel only records the name; Step then builds the scene and runs its first frame.
        Application.LoadLevel("Start");
        Step();
    }

    // One frame of 1/30 s, and one more where it loaded a level, so that the new scene has started.
    static void Step()
    {
        if (Application.Frame(1 / 30f)) Application.Frame(1 / 30f);
    }

    // The track choice is a full-screen panel: NGUI gives the garage below it no touch.
    static bool Covered(Component c)
    {
        // Only direct children of the panel stay reachable.
        return SceneSelectUI.inter != null && SceneSelectUI.inter.gameObject.activeSelf && c.transform.parent != SceneSelectUI.inter.transform;
    }

    static T Find<T>(string name) where T : Component
    {
        Car car = GameManger.getCurCar;
        // The one nearest the car along z wins: copies at z 10 and 40 with the car at 30 give the
        // one at 40. With no car, every key is 0 and the first one made is kept.
        T found = Object.FindObjectsOfType<T>().Where(t => t.name == name && !Covered(t))
            .OrderBy(t => car == null ? 0 : Math.Abs(t.transform.position.z - car.transform.position.z)).FirstOrDefault();
        if (found == null) Console.WriteLine("no active " + name);
        return found;
    }

    public static void Do(string line)
    {
        // Only the first two words count; an empty line falls to the default case.
        string[] words = line.Split(' ');
        string arg = words.Length > 1 ? words[1] : "";
        float number;
        // Invariant culture makes 0.5 parse alike on every locale; isNumber feeds the guards
        // below.
        bool isNumber = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (words[0])
        {
            case "click":
            case "press":
            case "release":
                UIEventListener listener = Find<UIEventListener>(arg);
                if (listener == null) return;
                // One touch at a time: a new one ends the press that was held.
                if (pressed != null && pressed != listener) pressed.onPress?.Invoke(pressed.gameObject, false);
                // Only press leaves a listener held; click and release clear it.
                pressed = words[0] == "press" ? listener : null;
                UICamera.hoveredObject = listener.gameObject;
                if (words[0] == "click") listener.onClick?.Invoke(listener.gameObject);
                else listener.onPress?.Invoke(listener.gameObject, words[0] == "press");
                // This case ran its own frame, so it skips the shared Step at the end.
                Step();
                UICamera.hoveredObject = null;
                return;
            case "mouse":
                // Frame clears both flags, and the key, after one frame's Updates.
                Input.mouseDown = arg == "down";
                Input.mouseUp = arg == "up";
                break;
            // A failed guard falls to the default case and is reported as an unknown command.
            case "steer" when isNumber:
                Input.horizontal = number;
                break;
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Input.key = key;
                break;
            case "touch" when GameManger.getCurCar != null:
                Collider other = Find<Collider>(arg);
                if (other == null) return;
                // Triggers get OnTriggerEnter with the collider; solid ones get OnCollisionEnter
                // with a Collision around it.
                if (other.isTrigger) GameManger.getCurCar.SendMessage("OnTriggerEnter", other);
                else GameManger.getCurCar.SendMessage("OnCollisionEnter", new Collision { collider = other });
                break;
            case "wait" when isNumber:
                // Thirty steps per second: wait 2 runs 60, and zero or less runs none.
                for (int i = 0; i < number * 30; i++) Step();
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Step();
    }

    // The renderer's stand-in: the scene, its labels, sliders and buttons, then what the stand-ins did.
    public static void Print()
    {
        Console.WriteLine("== " + Application.loadedLevelName);
        string buttons = "";
        foreach (Behaviour b in Object.FindObjectsOfType<Behaviour>())
        {
            UILabel label = b as UILabel;
            float? value = b is UISlider ? ((UISlider)b).value : b is Dashboard ? ((Dashboard)b).value : (float?)null;
            if (label != null && !string.IsNullOrEmpty(label.text)) Console.WriteLine(b.name + ": " + label.text);
            if (value != null) Console.WriteLine(b.name + ": " + value.Value.ToString("0.00", CultureInfo.InvariantCulture));
            if (b is UIEventListener) buttons += " [" + b.name + "]";
        }
        if (buttons != "") Console.WriteLine("buttons:" + buttons);
        // The log is cleared after printing, so each command shows only its own frames' output.
        foreach (string said in StandIn.log) Console.WriteLine(said);
        StandIn.log.Clear();
    }

    static void Main(string[] args)
    {
        Start(args.Contains("--android"));
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Do(line);
            Print();
        }
    }
}
