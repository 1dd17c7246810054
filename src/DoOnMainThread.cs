using UnityEngine;

/// <summary>
/// 其他线程执行执行的线程
/// </summary>  
public class DoOnMainThread : MonoBehaviour
{
    /// <summary>
    /// Enqueue and dequeue lock the queue itself, since other threads add to it while Update drains it.
    /// </summary>
    public static readonly System.Collections.Generic.Queue<System.Action> ExecuteOnMainThread = new System.Collections.Generic.Queue<System.Action>();
    public virtual void Update()
    {
        while (ExecuteOnMainThread.Count > 0)
        {
            System.Action action;
            lock (ExecuteOnMainThread) { action = ExecuteOnMainThread.Dequeue(); }
            action.Invoke();
        }
    }
}
