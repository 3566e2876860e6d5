// Stand-in for the Unity engine and the Android activity behind AndroidJavaObject, with only the
// members that src/ uses. The host sets Time.time and runs Awake, Start and Update.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Base of the engine's objects.
    /// </summary>
    public class Object
    {
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static void DestroyImmediate(Object obj)
        {
        }
    }

    /// <summary>
    /// What a script is attached to.
    /// </summary>
    public class GameObject : Object
    {
    }

    /// <summary>
    /// Base of a script.
    /// </summary>
    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; } = new GameObject();
    }

    /// <summary>
    /// The engine's clock in seconds.
    /// </summary>
    public static class Time
    {
        public static float time { get; set; }
    }

    /// <summary>
    /// The engine's log, to the error stream.
    /// </summary>
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>
    /// The keyboard: a console host has none, so no key is released.
    /// </summary>
    public static class Input
    {
        public static bool GetKeyUp(KeyCode key)
        {
            return false;
        }
    }

    /// <summary>
    /// Pauses the game's sound.
    /// </summary>
    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    /// <summary>
    /// The activity: prints each call, the method and its arguments, and answers nothing itself.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public void Dispose()
        {
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine(methodName + " " + string.Join(" ", args));
        }
    }

    /// <summary>
    /// A Java class; its static field is the activity.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }
    }
}

namespace UnityEngine.Events
{
}
