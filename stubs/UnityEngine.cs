// Stand-in for the Unity engine: objects, components, their life cycle, scenes, time, input and
// PlayerPrefs as the game's scripts use them. No renderer, no physics solver, no sound device.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

// What the stand-ins did (sound, ads, Android, analytics), for the host to print and clear.
public static class StandIn
{
    public static List<string> log = new List<string>();
}

public class Object
{
    public virtual string name { get; set; }
    internal bool destroyed;

    internal virtual bool gone { get { return destroyed; } }

    public static bool operator ==(Object a, Object b)
    {
        return ReferenceEquals(a, b) || (a is null ? b.gone : b is null && a.gone);
    }

    public static bool operator !=(Object a, Object b) { return !(a == b); }

    public static implicit operator bool(Object o) { return o != null; }

    static GameObject Of(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

    public static void DontDestroyOnLoad(Object target) { Of(target).Root().keep = true; }

    public static Object Instantiate(Object original)
    {
        Dictionary<Object, Object> map = new Dictionary<Object, Object>();
        GameObject source = Of(original);
        Clone(source, null, map).name += "(Clone)";
        foreach (Object copy in map.Values)
            for (Type t = copy.GetType(); copy is Component && t != typeof(Transform) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Object r, v = f.GetValue(copy) as Object;
                    if (!(v is null) && map.TryGetValue(v, out r)) f.SetValue(copy, r);
                }
        Application.AwakeAll();
        return map[original];
    }

    static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map)
    {
        GameObject c = new GameObject(o.name) { active = o.active };
        map[o] = c;
        map[o.transform] = c.transform;
        c.transform.parent = parent;
        c.transform.localPosition = o.transform.localPosition;
        c.transform.localEulerAngles = o.transform.localEulerAngles;
        c.transform.localScale = o.transform.localScale;
        foreach (Component k in o.comps)
            if (!(k is Transform)) c.comps.Add((Component)(map[k] = (Component)k.MemberwiseClone()));
        foreach (Transform k in o.transform.kids.ToArray()) Clone(k.gameObject, c.transform, map);
        return c;
    }

    // The active components of type T in the loaded scene, in the order they were made.
    public static T[] FindObjectsOfType<T>() where T : Object
    {
        List<T> found = new List<T>();
        foreach (GameObject go in GameObject.all.ToArray())
            if (!go.Root().isPrefab && go.activeInHierarchy)
                foreach (Component c in go.comps.ToArray())
                    if (c is T) found.Add((T)(Object)c);
        return found.ToArray();
    }
}

public class GameObject : Object
{
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> comps = new List<Component>();
    internal bool active = true, keep;
    public bool isPrefab; // set by the host: an asset outside the scene, with no Awake or Update
    public Transform transform;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        comps.Add(transform);
        all.Add(this);
    }

    internal GameObject Root() { return transform.parent == null ? this : transform.parent.gameObject.Root(); }

    public bool activeSelf { get { return active; } }

    public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

    public void SetActive(bool value)
    {
        bool wakes = value && !active;
        active = value;
        if (wakes) Application.AwakeAll();
    }

    public Component AddComponent(Type type)
    {
        Component c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        comps.Add(c);
        Application.AwakeAll();
        return c;
    }

    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

    public T GetComponent<T>()
    {
        foreach (Component c in comps) if (c is T) return (T)(object)c;
        return default(T);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    internal override bool gone { get { return gameObject.destroyed; } }
    public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
    public Collider collider { get { return GetComponent<Collider>(); } }

    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

    public void SendMessage(string methodName, object value)
    {
        foreach (Component c in gameObject.comps.ToArray()) Call(c, methodName, value);
    }

    // Unity finds a script's messages by name, private or not.
    internal static void Call(Component c, string method, params object[] args)
    {
        MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null) m.Invoke(c, args);
    }
}

public class Transform : Component
{
    private Transform p;
    internal List<Transform> kids = new List<Transform>();
    public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;

    public Transform parent
    {
        get { return p; }
        set
        {
            Vector3 world = position;
            if (p != null) p.kids.Remove(this);
            p = value;
            if (p != null) p.kids.Add(this);
            position = world;
        }
    }

    public Vector3 position
    {
        // Position only adds parent offsets, unlike Unity, where parent rotation and scale also
        // apply.
        get { return p == null ? localPosition : p.position + localPosition; }
        set { localPosition = p == null ? value : value - p.position; }
    }

    public Vector3 lossyScale
    {
        get
        {
            Vector3 s = p == null ? Vector3.one : p.lossyScale;
            return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
        }
    }

    public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }

    /// <summary>
    /// Only subtracts the position, unlike Unity, which also undoes rotation and scale.
    /// </summary>
    public Vector3 InverseTransformPoint(Vector3 point) { return point - position; }
}

public class Behaviour : Component
{
    public bool enabled = true;
    internal bool awoken, started;
}

public class MonoBehaviour : Behaviour { }

public class Rigidbody : Component
{
    public bool useGravity = true;
    public Vector3 velocity;
}

public class Collider : Component
{
    public bool isTrigger;
}

public class Collision
{
    public Collider collider;
}

public class Camera : Behaviour
{
    public static Camera main
    {
        get
        {
            // Takes the first active camera, tagged or not, unlike Unity, which takes the first
            // enabled camera tagged MainCamera.
            Camera[] cameras = FindObjectsOfType<Camera>();
            return cameras.Length > 0 ? cameras[0] : null;
        }
    }

    /// <summary>
    /// Just adds the camera position, unlike Unity's projection from screen pixels.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
}

public class AudioClip : Object { }

public static class Resources
{
    /// <summary>
    /// Any path gives a new object named after it, unlike Unity, which gives null for a missing
    /// asset.
    /// </summary>
    public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
}

// No sound device: a source records what it plays.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;

    public void Play() { StandIn.log.Add("sound: " + clip.name + (loop ? " (loop)" : "")); }

    public void Stop() { StandIn.log.Add("sound: stop " + clip.name); }

    public void PlayOneShot(AudioClip clip) { StandIn.log.Add("sound: " + clip.name); }
}

public enum RuntimePlatform { IPhonePlayer, Android }

public static class Application
{
    public static RuntimePlatform platform;
    public static string loadedLevelName;
    public static Dictionary<string, Action> levels = new Dictionary<string, Action>(); // the host's scene builders
    private static string next;
    private static bool loading;

    public static bool isEditor { get { return false; } }

    public static void LoadLevel(string name) { next = name; }

    internal static void AwakeAll()
    {
        if (loading) return;
        foreach (Behaviour b in Object.FindObjectsOfType<Behaviour>())
            if (!b.awoken && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Component.Call(b, "Awake");
            }
    }

    // One frame, run by the host: Start and Update, then a level asked for is loaded. True when one was.
    public static bool Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (Behaviour b in Object.FindObjectsOfType<Behaviour>())
        {
            if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
            if (!b.started)
            {
                b.started = true;
                Component.Call(b, "Start");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Component.Call(b, "Update");
        }
        Input.mouseDown = Input.mouseUp = false;
        Input.key = KeyCode.None;
        if (next == null) return false;
        foreach (GameObject go in GameObject.all.ToArray())
            if (!go.Root().keep && !go.Root().isPrefab)
            {
                go.destroyed = true;
                GameObject.all.Remove(go);
            }
        loadedLevelName = next;
        next = null;
        loading = true;
        levels[loadedLevelName]();
        loading = false;
        AwakeAll();
        return true;
    }
}

public static class Time
{
    public static float time, deltaTime;
}

public enum KeyCode { None, Escape }

// States that the host sets for one frame; the axis stays until changed.
public static class Input
{
    public static bool mouseDown, mouseUp;
    public static KeyCode key;
    public static float horizontal;

    /// <summary>
    /// The button is ignored, unlike Unity, which tells buttons apart.
    /// </summary>
    public static bool GetMouseButtonDown(int button) { return mouseDown; }

    public static bool GetMouseButtonUp(int button) { return mouseUp; }

    public static bool GetKeyDown(KeyCode k) { return key == k; }

    /// <summary>
    /// No smoothing, and an unknown axis gives 0, where Unity throws.
    /// </summary>
    public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
}

public static class Screen
{
    /// <summary>
    /// A fixed height, unlike Unity, which reports the real screen.
    /// </summary>
    public static int height = 1280, sleepTimeout;
}

public static class PlayerPrefs
{
    private static Dictionary<string, int> ints = new Dictionary<string, int>();

    public static int GetInt(string key)
    {
        int value;
        ints.TryGetValue(key, out value);
        return value;
    }

    public static void SetInt(string key, int value) { ints[key] = value; }

    public static void DeleteAll() { ints.Clear(); }

    /// <summary>
    /// Does nothing: values live only in memory for this run, unlike Unity, which writes them to
    /// disk.
    /// </summary>
    public static void Save() { }
}

public static class Mathf
{
    public static float Abs(float f) { return Math.Abs(f); }

    public static float Min(float a, float b) { return Math.Min(a, b); }

    public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
}

public static class Random
{
    private static System.Random random = new System.Random();

    public static int Range(int min, int max) { return random.Next(min, max); }
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1), up = new Vector3(0, 1, 0);

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
}

public struct Color
{
    public float r, g, b, a;
    public static readonly Color white = new Color(1, 1, 1, 1);

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public class SerializeField : Attribute { }
