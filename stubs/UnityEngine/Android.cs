// Stand-in for the phone: the Unity engine's Android bridge. Each Java object records the calls
// made on it; starting an activity prints the intent that was built (action, type, extras).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        static readonly Dictionary<string, string> constants = new Dictionary<string, string>
        {
            ["android.content.Intent.ACTION_SEND"] = "android.intent.action.SEND",
            ["android.content.Intent.EXTRA_SUBJECT"] = "android.intent.extra.SUBJECT",
            ["android.content.Intent.EXTRA_TEXT"] = "android.intent.extra.TEXT",
        };

        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "startActivity")
                Engine.Print("activity started: " + ((AndroidJavaObject)args[0]).Describe());
        }

        /// <summary>Intent builder calls hand back the intent itself, as on the phone.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            return this is T self ? self : default;
        }

        public T GetStatic<T>(string fieldName)
        {
            string full = className + "." + fieldName;
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(full);
            return (T)(object)(constants.TryGetValue(full, out string value) ? value : full);
        }

        string Describe()
        {
            string Last(string method) => calls.LastOrDefault(c => c.method == method).args?[0]?.ToString();
            var extras = calls.Where(c => c.method == "putExtra").Select(c => c.args[0] + "=" + c.args[1]);
            return "action " + Last("setAction") + ", type " + Last("setType") + ", " + string.Join(", ", extras);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
