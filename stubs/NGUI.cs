// Stand-in for the NGUI user interface: the fields and events the game's scripts use, with no renderer.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public Action<GameObject> onClick;
    public Action<GameObject, bool> onPress;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class UISlider : MonoBehaviour
{
    private float v;
    public float value { get { return v; } set { v = Mathf.Clamp(value, 0, 1); } }
}

public class UITweener : MonoBehaviour
{
    public void ResetToPlay() { }
}

public class TweenScale : UITweener { }

public class TweenPosition : UITweener { }

public class UICamera : MonoBehaviour
{
    public static GameObject hoveredObject;
}
