using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Hands work from the Java threads back to Unity: PostTask queues an action, and the
    /// dispatcher object (kept across scene loads) runs the queue on the main thread at its next
    /// Update. The object is made by the first post, or up front by Init on the main thread.
    /// </summary>
    public class UnityDispatcher : MonoBehaviour
    {
        private static UnityDispatcher instance;
        private static readonly object queueLock = new object();
        private static List<Action> queue = new List<Action>();

        public static void Init()
        {
            if (instance == null)
            {
                GameObject go = new GameObject("UnityDispatcher");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UnityDispatcher>();
            }
        }

        public static void PostTask(Action task)
        {
            if (task == null)
            {
                return;
            }
            lock (queueLock)
            {
                queue.Add(task);
            }
            Init();
        }

        void Update()
        {
            List<Action> tasks;
            lock (queueLock)
            {
                if (queue.Count == 0)
                {
                    return;
                }
                tasks = queue;
                queue = new List<Action>();
            }
            foreach (Action task in tasks)
            {
                // One failing callback must not drop the ones queued after it.
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }

        void OnDestroy()
        {
            // Tasks posted for a dispatcher that is gone (the engine shut down) are dropped.
            lock (queueLock)
            {
                queue.Clear();
            }
        }
    }
}
