/*
 * Each time the player body enters this trigger, posts the in-game hide-far-fish notification
 * through the default notification center.
 */
using UnityEngine;

public class FishFarHide : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_HIDE_FISH_FAR);
        }
    }
}
