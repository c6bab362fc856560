// Stand-in for Fabric's Answers SDK (not served here): an event holds its Java object.
namespace Fabric.Answers.Internal
{
    using UnityEngine;

    internal class AnswersEventInstanceJavaObject
    {
        public AndroidJavaObject javaObject;
    }
}
