/*
 * Forwards a click on a guide conversation to the newbie guide service and, if guide 6 was at step
 * 1, posts the max-level weapon notification and bans guide 6.
 */
using UnityEngine;
public class ConversationClick : MonoBehaviour
{
	private void OnClick()
	{

        // Read before InputEvent, so the check below sees the guide state from before this click.
        int curGuideIndex = JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetGuideIndex();
        int guideStep = JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetGuideStep();

        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().InputEvent("CONVERSATION_CLICK", InputType.CLICK);

        //当点击最后一个消息之时，让玩家拿到最上边的武器
        if (curGuideIndex == 6 && guideStep == 1)
        {
            NotificationCenter.DefaultCenter.PostNotification(this,JinXNotificationConstant.SEND_MAX_LEVEL_WEAPON);
            JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence(6);
        }
	}
}
