/*
 * Each time the player body enters this trigger, posts the in-game show-far-fish notification
 * through the default notification center.
 */
using UnityEngine;

public class FishFarShow : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_SHOW_FISH_FAR);
        }
    }
}
