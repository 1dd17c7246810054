using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Hands work from the Java threads back to Unity: PostTask queues an action on
    /// DoOnMainThread, whose object (kept across scene loads) runs the queue at its next Update.
    /// The object is made by the first post, or up front by Init on the main thread.
    /// </summary>
    public static class UnityDispatcher
    {
        private static DoOnMainThread runner;

        public static void Init()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("DoOnMainThread");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DoOnMainThread>();
                // Tasks posted for a runner that is gone (the engine shut down) are dropped.
                DoOnMainThread.ExecuteOnMainThread.Clear();
            }
        }

        public static void PostTask(Action task)
        {
            if (task == null)
            {
                return;
            }
            Init();
            lock (DoOnMainThread.ExecuteOnMainThread) { DoOnMainThread.ExecuteOnMainThread.Enqueue(task); }
        }
    }
}
