/*
 * Bans guide occurrence 10012 when PlayerNoumenon enters this trigger, once per enable.
 */
using UnityEngine;

public class ReachFirstRoadTrigger : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<BoxCollider> ().enabled = true;
    }

    void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            // Disabling the collider stops repeat triggers until OnEnable runs again.
            GetComponent<BoxCollider> ().enabled = false;

            JinxServiceFactory.SharedJinxServiceFactory ().GetNewbieGuideService ().BanGuideOccurrence (10012);
        }
    }
}
