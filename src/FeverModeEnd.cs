/*
 * Posts the fever-end notification each time the living player's collider enters; it stays active,
 * so it can fire repeatedly.
 */
using UnityEngine;

public class FeverModeEnd : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            if (!Player.sharedPlayer().alive)
			{
				return;
			}
            NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.END_FEVER);
        }
    }
}
