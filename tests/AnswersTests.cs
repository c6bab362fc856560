using Fabric.Answers.Internal;
using UnityEngine;
using Xunit;

/// <summary>
/// An Answers event is logged on Java's Answers singleton through the JNI bridge.
/// </summary>
public class AnswersTests : Play
{
    [Fact]
    public void LogCallsTheMethodOnTheAnswersInstanceWithTheEvent()
    {
        var customEvent = new AnswersEventInstanceJavaObject
        {
            javaObject = new AndroidJavaObject("com.crashlytics.android.answers.CustomEvent", "Level")
        };
        new AnswersSharedInstanceJavaObject().Log("logCustom", customEvent);
        Assert.Contains("[jni] com.crashlytics.android.answers.Answers.getInstance()"
            + ".logCustom(com.crashlytics.android.answers.CustomEvent(Level))", printed.ToString());
    }
}
