/*
 * Runs the huge-monster tutorial from several trigger objects sharing this class, with each
 * trigger's object name (nmGobj) choosing its step. On the first player contact all five handlers
 * are called in order: the intro and end handlers act only when nmGobj contains their marker
 * string, while the start, stop and next-driver handlers run on every handled contact, gated by
 * guide state. The intro takes control away and the end step hands it back. isHandleEnter keeps a
 * trigger from acting twice until Call4Hide clears it.
 */
using UnityEngine;


public class GuideTriggeHugeMonster : VwFabs4TriggerGuide
{

    /// <summary>
    /// True once the third huge-monster guide category has occurred; after that, contacts are
    /// ignored in Call4TriggerEnter.
    /// </summary>
    bool isFinishedHugeMonsterGuide
    {
        get
        {
            return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().IsGuideOccured((int)GuideCategory.LARGEMONSTERINGAME3);
        }
    }

    /// <summary>
    /// Read fresh from the guide service on each access; when true, the dialogue, stop and
    /// end-guide steps are skipped.
    /// </summary>
    bool CanSkipGuide
    {
        get
        {
            return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetNoQiangzhiHugeGuide();
        }
    }

    public override void Call4Hide()
    {
        base.Call4Hide();

        // Clearing the flag lets this trigger handle the player again after it has been hidden.
        isHandleEnter = false;
    }

    public override void Call4TriggerEnter(GameObject gobjCollider)
    {
        base.Call4TriggerEnter(gobjCollider);
        // isHandleEnter is only set for the player below, so later contacts return here until
        // Call4Hide.
        if (isHandleEnter)
        {
            return;
        }

        // Nothing happens during rebirth or after the tutorial is finished.
        if (isFinishedHugeMonsterGuide || Player.sharedPlayer().rebirthManager.isRebirthing)
        {
            return;
        }

        // Posted before the name check, so any collider reaching this point hides the pause
        // button, not only the player.
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_PAUSE_BTN_HIDE);

        if (gobjCollider.name == "PlayerNoumenon")
        {
            isHandleEnter = true;
            handlerIntroHugeMonster();
            handlerStartGuide();
            handlerEndGuide();
            handlerStopPlayerMove();
            handlerNextDriver();
        }
    }

    /// <summary>
    /// 流程到达怪物处
    /// </summary>
    void handlerIntroHugeMonster()
    {

        // Substring match, so any object name containing the marker counts as the intro trigger.
        bool isIntro = nmGobj.IndexOf("GuideTriggerHugeMonsterIntro") >= 0;
        //触发入 巨怪操作的教程
        if (!isIntro) { return; }

        if (!isFinishedHugeMonsterGuide)
        {
            JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().SetGuideIndex((int)GuideCategory.LARGEMONSTERINGAME1);
            JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().InputEvent("DoNotPremisson", InputType.SLICE);
            //Guide-第一次显示跳过按钮
            if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().CanShowHugeGuideSkipBth())
            {
                NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.SHOW_CONVERSATION_SKIPBTH);
            }
            //Flurry-巨怪新手教程触发[0:已触发巨怪][1:已触发巨怪子弹]
            FlurryStatisticsGame.Guide_CompleteHugeMonster(0);
        }

        // Input is disabled for every intro trigger; handlerEndGuide restores it.
        Player.sharedPlayer().isControl = false;
    }

    /// <summary>
    /// 开始入巨怪的对话
    /// </summary>
    void handlerStartGuide()
    {
        if (!CanSkipGuide)
        {
            StartGuide((int)GuideCategory.LARGEMONSTERINGAME2, "GuideTriggerHugeMonsterStart");
        }
    }

    /// <summary>
    /// 结束入巨怪的对话
    /// </summary>
    void handlerEndGuide()
    {
        // Same substring test as the intro, with the end marker.
        bool isEndGuide = nmGobj.IndexOf("GuideTriggerHugeMonsterEND") >= 0;
        if (!isEndGuide) { return; }

        if (!isFinishedHugeMonsterGuide && !CanSkipGuide)
        {
            // Setting this at the end means a later intro will show the skip button.
            if (!JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().CanShowHugeGuideSkipBth())
            {
                JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetCanShowHugeGuideSkipBth(true);
            }
            JinxAudioService.AudioService.PlaytAudio("c000_VO_GetFree", 0.8f);
            JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().SetGuideIndex((int)GuideCategory.LARGEMONSTERINGAME3);
            JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().InputEvent("DoNotPremisson", InputType.SLICE);
        }

        // Undoes the pauses: the combo end timer resumes, control returns, and the pause button is
        // unfrozen and shown again.
        Player.sharedPlayer().ingamedatamanager.UnPauseComboEndTiming();
        Player.sharedPlayer().isControl = true;
        MyButton.isFreeze = false;

        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_PAUSE_BTN_SHOW);
    }

    /// <summary>
    /// 玩家在遇到巨怪开始对话之后暂停移动
    /// </summary>
    void handlerStopPlayerMove()
    {
        if (!isFinishedHugeMonsterGuide && !CanSkipGuide)
        {
            GuideStopPlayerMove("GuideStop");
            //玩家停下来时，让暂停按钮不可点击
            MyButton.isFreeze = true;
        }
    }

    void handlerNextDriver()
    {
        // Called on every handled contact, whatever the object name or guide state.
        NextDriver("HugeMonsterGuideTrigger_s");
    }
}
