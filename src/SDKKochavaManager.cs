/*
 * A MonoBehaviour holding only an empty constructor, with no behaviour.
 */
using UnityEngine;

public class SDKKochavaManager : MonoBehaviour
{
    public SDKKochavaManager()
    {
    }
}
