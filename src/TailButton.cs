/*
 * Forwards upgrade, buy and use calls to the TailPageActiveController on the parent transform,
 * which must carry one.
 */
using UnityEngine;

public class TailButton : MonoBehaviour
{

    public void Upgrade() {
        transform.parent.GetComponent<TailPageActiveController>().Upgrade();
    }

    public void Buy() {
        transform.parent.GetComponent<TailPageActiveController>().Buy();
    }

    public void Use() {
        transform.parent.GetComponent<TailPageActiveController>().Use();
    }
}
