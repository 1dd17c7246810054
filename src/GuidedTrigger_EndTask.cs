/*
 * On trigger entry, it only checks whether the entering object is named PlayerNoumenon.
 */
using UnityEngine;

public class GuidedTrigger_EndTask : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
           
        }
    }
}
