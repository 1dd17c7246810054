using UnityEngine;

/// <summary>
/// 其他线程执行执行的线程
/// </summary>  
public class DoOnMainThread : MonoBehaviour
{
    /// <summary>
    /// The queue has no lock, so enqueuing from another thread while Update drains it is not
    /// synchronized.
    /// </summary>
    public static readonly System.Collections.Generic.Queue<System.Action> ExecuteOnMainThread = new System.Collections.Generic.Queue<System.Action>();
    public virtual void Update()
    {
        while (ExecuteOnMainThread.Count > 0)
        {
            ExecuteOnMainThread.Dequeue().Invoke();
        }
    }
}
