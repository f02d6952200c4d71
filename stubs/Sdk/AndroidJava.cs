// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaObject / AndroidJavaClass): there is no Java VM,
// so every call is logged and answers the value set in Answers for that call ("method(arg1, arg2)", as logged) or
// else that method name (the device's and the player's own: the host's --device and device set them; the stand-in
// device is online and has the Google Play store installed), else what the Google Play build's Java side answers
// (GooglePlayBuild), else the default value of its return type; the activity's billing methods (CMP*) go to
// GooglePlayBilling.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // method name -> value answered by Call<T>/CallStatic<T>
        public static Dictionary<string, object> Answers = new Dictionary<string, object>
        {
            { "isExistGoogleMarket", true },
            { "getNetWorkState", (int)NetworkReachability.ReachableViaLocalAreaNetwork },
        };

        // what the Google Play build's Java side answers, whatever the device: its channel and its platform
        public static readonly Dictionary<string, object> GooglePlayBuild = new Dictionary<string, object>
        {
            { "getChanel", "gp" },
            { "getDevicePlatform", "android" },
        };

        protected readonly string m_className;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            log("Call", methodName, args);
            GooglePlayBilling.Handle(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            log("Call", methodName, args);
            return defaultOf<T>(methodName, args);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            log("CallStatic", methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            log("CallStatic", methodName, args);
            return defaultOf<T>(methodName, args);
        }

        // a Java object field (e.g. UnityPlayer.currentActivity) answers another stand-in object, other types their default
        public T GetStatic<T>(string fieldName)
        {
            log("GetStatic", fieldName, null);
            return defaultOf<T>(fieldName);
        }

        public void Dispose()
        {
        }

        private T defaultOf<T>(string name, object[] args = null)
        {
            object answer;
            if (args != null && Answers.TryGetValue(name + "(" + string.Join(", ", args) + ")", out answer) && answer is T)
                return (T)answer;
            if (Answers.TryGetValue(name, out answer) && answer is T)
                return (T)answer;
            if (GooglePlayBuild.TryGetValue(name, out answer) && answer is T)
                return (T)answer;
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(m_className + "." + name);
            return default(T);
        }

        private void log(string kind, string name, object[] args)
        {
            Debug.Log("[AndroidJava] " + kind + " " + m_className + "." + name + "(" + (args == null ? string.Empty : string.Join(", ", args)) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
