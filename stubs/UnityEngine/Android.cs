// Stand-in for Unity's bridge to Android's JVM (JNI): there is no JVM here, so every call throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => throw NoJvm();

        internal static Exception NoJvm() => new NotSupportedException("Android's JVM is not available here");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw NoJvm();

        public T CallStatic<T>(string methodName, params object[] args) => throw NoJvm();
    }
}
