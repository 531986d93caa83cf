// Stand-in for UnityEngine.UI, which StartSceneQuit imports: a namespace reaches another assembly only with a type in it.
namespace UnityEngine.UI;

public class Text : MonoBehaviour { }
