/*
 * Freezes the player's left-right movement when the player body enters; a LeftRightDefreezer
 * trigger reverses it.
 */
using UnityEngine;

public class LeftRightFreezer : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            Player.sharedPlayer().setFreezeLeftRight(true);
        }
    }
}
