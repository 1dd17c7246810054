/*
 * Receives trigger entries but takes no action on them.
 */
using UnityEngine;

public class WideObstacle : MonoBehaviour {

    void OnTriggerEnter(Collider collider)
    {
    }
}
