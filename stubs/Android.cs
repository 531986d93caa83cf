// Stand-in for the Android side: runOnUiThread runs the runnable; a static call is recorded
// and answers false or nothing, as a cross-promotion with nothing open would.
namespace UnityEngine;

public delegate void AndroidJavaRunnable();

public class AndroidJavaObject
{
    protected string className;

    public AndroidJavaObject(string className) { this.className = className; }

    public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

    public void Call(string methodName, params object[] args)
    {
        if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
    }

    public T CallStatic<T>(string methodName, params object[] args)
    {
        StandIn.log.Add("android: " + className + "." + methodName);
        return default(T);
    }

    public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}
