/*
 * Unfreezes the player's left-right movement when the player body enters this trigger, reversing
 * LeftRightFreezer.
 */
using UnityEngine;

public class LeftRightDefreezer : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            Player.sharedPlayer().setFreezeLeftRight(false);
        }
    }
}
