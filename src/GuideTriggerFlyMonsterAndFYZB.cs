/*
 * Runs a scripted newbie-guide sequence when the player's main body enters this trigger. One
 * handled entry calls the intro, start, end, stop-move and next-driver handlers in that order. The
 * intro and end handlers act only when the object's name contains their tag, so one class can
 * serve several trigger objects. Whether the guide is finished and whether it can be skipped are
 * read from the newbie guide service on every access. The intro step takes control away from the
 * player, and the end step gives it back, unfreezes buttons and shows the pause button again.
 */
using System;
using UnityEngine;

public class GuideTriggerFlyMonsterAndFYZB : VwFabs4TriggerGuide
{
	/// <summary>
	/// Read from the service on each access rather than cached, so a change made by an earlier
	/// handler shows up in later handlers of the same entry.
	/// </summary>
	private bool isFinishedFlyMonsterAndFYZBGuide
	{
		get
		{ return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().IsGuideOccured((int)GuideID.GUIDE_FLY_MONSTOR_AND_FYZB); }
	}
	private bool CanSkipGuide
	{
		get
		{ return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().GetNoQiangzhiFMFYZBGuide(); }
	}
	public GuideTriggerFlyMonsterAndFYZB ()
	{
	}

	public override void Call4Hide ()
	{
		base.Call4Hide ();
		// Clearing the flag after hiding lets the next show's entry run the handlers again.
		isHandleEnter = false;
	}

	/// <summary>
	/// Runs only once per show: isHandleEnter blocks repeat entries until Call4Hide clears it. Only
	/// the player's main body hides the pause button.
	/// </summary>
	public override void Call4TriggerEnter (GameObject gobjCollider)
	{
		base.Call4TriggerEnter (gobjCollider);
		if (isHandleEnter) {
			return;
		}
		// A finished guide or a rebirth in progress ends the call before the repeat-entry flag is
		// set.
		if (isFinishedFlyMonsterAndFYZBGuide ||
			Player.sharedPlayer().rebirthManager.isRebirthing) {
			return;
		}
		if (gobjCollider.name == "PlayerNoumenon")
			NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.JINX_PAUSE_BTN_HIDE);
		// Only the player's main body starts the lesson; other colliders are ignored.
		if (gobjCollider.name == "PlayerNoumenon") {
			isHandleEnter = true;
			handlerIntroFlyMonsterAndFYZB ();
			handlerStartGuide ();
			handlerEndGuide ();
			handlerStopPlayerMove ();
			handlerNextDriver ();
		}
	}

	private void handlerIntroFlyMonsterAndFYZB ()
	{
		// IndexOf >= 0 means the tag may appear anywhere in the object's name.
		bool result = (this.nmGobj.IndexOf("GuideTriggerFlyMonsterAndFYZBIntro") >= 0);
		if (!result) {
			return;
		}
		if (!isFinishedFlyMonsterAndFYZBGuide) {
			JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().SetGuideIndex((int)GuideID.GUIDE_FORCEFUL_PREMISSION_OF_FMANDYFZB);
			JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().InputEvent("DoNotPremisson", InputType.SLICE);

			if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().CanShowFMFYZBGuideSkipBth() == true)
				NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.SHOW_CONVERSATION_SKIPBTH);
		
			FlurryStatisticsGame.Guide_CompleteFYZBANDFlyMonster(0);
		}

		// Runs whenever the name matches, outside the unfinished-guide check.
		Player.sharedPlayer().isControl = false;
	}

	private void handlerStartGuide ()
	{
		if (!CanSkipGuide) {
			StartGuide ((int)GuideID.TEACH_FLY_MONSTOR_AND_FYZB, "GuideTriggerFlyMonsterAndFYZBStart");
		}
	}

	private void handlerEndGuide ()
	{
		bool result = (this.nmGobj.IndexOf("GuideTriggerFlyMonsterAndFYZBEND") >= 0);
		if (!result) {
			return;
		}
		// Both checks must pass, but a skippable guide still reaches the control-restoring steps
		// below.
		if (!isFinishedFlyMonsterAndFYZBGuide && !CanSkipGuide) {
			if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService ().CanShowFMFYZBGuideSkipBth () == false)
				JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService ().SetCanShowFMFYZBGuideSkipBth (true);

			JinxAudioService.AudioService.PlaytAudio("c000_VO_GetFree",0.8f);
			JinxServiceFactory.SharedJinxServiceFactory ().GetNewbieGuideService ().SetGuideIndex ((int)GuideID.GUIDE_FLYMOSTOR_AND_FYZB);
			JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().InputEvent("DoNotPremisson", InputType.SLICE);
		}
		

		Player.sharedPlayer().ingamedatamanager.UnPauseComboEndTiming();
		Player.sharedPlayer().isControl = true;
		MyButton.isFreeze = false;
		NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.JINX_PAUSE_BTN_SHOW);
	}

	private void handlerStopPlayerMove ()
	{
		if (!isFinishedFlyMonsterAndFYZBGuide && !CanSkipGuide) {
			GuideStopPlayerMove("GuideStop");
			// Within this class, only handlerEndGuide sets this flag back to false.
			MyButton.isFreeze = true;
		}
	}

	private void handlerNextDriver ()
	{
		// Called on every handled entry, whatever the object's name.
		this.NextDriver ("FlyMonsterAndFYZBGuideTrigger_s");
			
	}
}
