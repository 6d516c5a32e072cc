/*
 * Wraps the Android Java singleton returned by the static getInstance method of the Answers Java
 * class, and logs an event by calling the named Java method on it with that event's Java object.
 */
using UnityEngine;

namespace Fabric.Answers.Internal
{
    internal class AnswersSharedInstanceJavaObject
    {
        private AndroidJavaObject javaObject;

        public AnswersSharedInstanceJavaObject()
        {
            var answersClass = new AndroidJavaClass("com.crashlytics.android.answers.Answers");
            javaObject = answersClass.CallStatic<AndroidJavaObject>("getInstance");
        }

        public void Log(string methodName,
                        AnswersEventInstanceJavaObject eventInstance)
        {
            javaObject.Call(methodName, eventInstance.javaObject);
        }
    }
}
