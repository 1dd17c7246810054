/*
 * When the living player's collider enters, posts the fever-start notification and hides itself
 * until ResetDatas reactivates it.
 */
using UnityEngine;

public class EnterInFeverModeTrigger : PathAwareObject
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerNoumenon")
        {
            if (!Player.sharedPlayer().alive)
			{
				return;
			}
            NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.STARTEFEVER);

            // Deactivating stops the trigger from firing again.
            gameObject.SetActive(false);
        }
    }

    public override void ResetDatas()
    {
        gameObject.SetActive(true);
    }
}
