// Stand-in for Fabric's Answers SDK (not served here): an event holds its Java object, which only
// Android's JVM can make.
namespace Fabric.Answers.Internal
{
    using UnityEngine;

    internal class AnswersEventInstanceJavaObject
    {
        public AndroidJavaObject javaObject;
    }
}
