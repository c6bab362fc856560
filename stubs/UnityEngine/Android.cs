// Stand-in for Unity's bridge to Android's JVM (JNI), with no JVM behind it: a Java object only knows
// what it stands for (the class it was made for, or the static call that returned it), and a call
// on it prints that call, as the device's other stand-ins print theirs.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal string standsFor;

        public AndroidJavaObject(string className, params object[] args)
        {
            standsFor = className + "(" + string.Join(", ", args) + ")";
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[jni] " + standsFor + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString() => standsFor;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
            standsFor = className;
        }

        public T CallStatic<T>(string methodName, params object[] args) =>
            (T)(object)new AndroidJavaObject(standsFor + "." + methodName, args);
    }
}
