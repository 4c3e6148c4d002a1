// Stand-in of the Unity engine (UnityEngine): AndroidJavaClass; see AndroidJavaObject (java.util.Locale only).
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) : base(null) { this.className = className; }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "java/util/Locale" && methodName == "getDefault")
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                lang = lang.Split('_', '.', '-')[0];
                return (T)(object)new AndroidJavaObject(lang == "" || lang == "C" || lang == "POSIX" ? "en" : lang);
            }
            // Any other class or method gives default(T) here, whereas Unity calls the Java static
            // method.
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            return className == "java/util/Locale" ? (T)(object)new AndroidJavaObject(fieldName == "US" ? "en" : null) : default(T);
        }
    }
}
