/*
 * Works once per activation: OnEnable re-enables the box collider, and on player contact it starts
 * guide 1 if that guide has not occurred, then disables the collider, sends a slice input event
 * and pauses the combo end timer.
 */
using UnityEngine;


public class FrontGuideActiveTriggerSpecial : MonoBehaviour {

    void OnEnable()
    {
        GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.name == "PlayerNoumenon")
        {
            if (!JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().IsGuideOccured(1))
            {
                JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().SetGuideIndex(1);
                JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence(1);

                NotificationCenter.DefaultCenter.PostNotification(this,JinXNotificationConstant.JINX_PAUSE_BTN_SHOW);
            }
         
            // With the collider off, later contacts are ignored until the object is enabled again.
            GetComponent<BoxCollider>().enabled = false;
            JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().InputEvent("DoNotPremisson", InputType.SLICE);
			Player.sharedPlayer().ingamedatamanager.PauseComboEndTiming();
        }
    }

}
