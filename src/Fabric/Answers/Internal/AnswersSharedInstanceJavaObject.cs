/*
 * Wraps the Android Answers singleton, fetched once in the constructor, and logs events through
 * its methods called by name.
 */
namespace Fabric.Answers.Internal
{
	using UnityEngine;

	internal class AnswersSharedInstanceJavaObject
	{
		private AndroidJavaObject javaObject;

		public AnswersSharedInstanceJavaObject()
		{
			var javaClass = new AndroidJavaClass("com.crashlytics.android.answers.Answers");
			this.javaObject = javaClass.CallStatic<AndroidJavaObject>("getInstance");
		}

		public void Log(string methodName, AnswersEventInstanceJavaObject eventInstance)
		{
			// Passes the event's underlying Java object.
			this.javaObject.Call(methodName, new object[] { eventInstance.javaObject });
		}
	}
}
