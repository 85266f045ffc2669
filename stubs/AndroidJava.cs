// Stand-in for Unity's Android bridge to the game's activity, the host of the ad SDK. Ads are not
// rebuilt: each static call on the activity is kept in Player.AndroidCalls and printed; nothing is
// shown and nothing is paid. The activity's answers are the host's part (SendMessage).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) where T : class =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity"
                ? new AndroidJavaObject("currentActivity") as T
                : null;

        public void CallStatic(string methodName, params object[] args)
        {
            var call = methodName + "(" + string.Join(", ", args) + ")";
            Player.AndroidCalls.Add(call);
            Console.WriteLine("Android " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
