// Stand-in of Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject). The only Java the
// scripts reach is the game's activity, com.unity3d.player.UnityPlayer.currentActivity, which is
// AndroidActivity here.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
            {
                throw new InvalidOperationException("No Java field " + className + "." + fieldName);
            }
            return new T();
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName)
        {
            AndroidActivity.Call(methodName);
        }

        public void Dispose()
        {
        }
    }
}
