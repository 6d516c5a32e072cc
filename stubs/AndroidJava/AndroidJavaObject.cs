// Stand-in for Unity's Android Java bridge (UnityEngine.AndroidJavaObject, AndroidJavaClass): no device
// here, so each call prints the Java call it would make and answers a new object standing for the result.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The Java class name or the call that made this object.</summary>
        public readonly string javaName;

        public AndroidJavaObject(string className, params object[] args)
        {
            javaName = className;
            EngineHost.Print("[java] new " + Format(className, args));
        }

        /// <summary>A class, or an object a call returned: nothing is created on the Java side.</summary>
        protected AndroidJavaObject(string name)
        {
            javaName = name;
        }

        protected static string Format(string name, object[] args)
        {
            return name + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a.ToString())) + ")";
        }

        public override string ToString() { return javaName; }

        public void Call(string methodName, params object[] args)
        {
            EngineHost.Print("[java] " + Format(javaName + "." + methodName, args));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Answer<T>(Format(javaName + "." + methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Answer<T>(javaName + "." + fieldName);
        }

        static T Answer<T>(string call)
        {
            EngineHost.Print("[java] " + call);
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(call);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
