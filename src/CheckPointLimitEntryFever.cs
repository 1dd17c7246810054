/*
 * Marks the shared player as inside a checkpoint while an object named PlayerNoumenon is in this
 * trigger, and clears the mark when it leaves.
 */
using UnityEngine;
using System;

public class CheckPointLimitEntryFever : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            Player.sharedPlayer().SetIsInCheckPoint(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("PlayerNoumenon"))
        {
            Player.sharedPlayer().SetIsInCheckPoint(false);
        }
    }
}
