using UnityEngine;
using Xunit;

// Part 6, job 31: the newbie guide service and what the intro screens do with it.
public class GuideTests
{
	static NewbieGuideService Guide { get { return JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService(); } }

	public GuideTests()
	{
		EngineStandIn.Reset();
		MyButton.isFreeze = false;
		Guide.SetGuideIndex(-1);
	}

	static void PressBack()
	{
		EngineStandIn.SetKey(KeyCode.Escape, true);
		EngineStandIn.Step();
		EngineStandIn.SetKey(KeyCode.Escape, false);
		EngineStandIn.Step();
	}

	[Fact]
	public void TheBackKeyOpensTheExitPromptOnlyOnceNoGuideRunsAndConfirmQuits()
	{
		GameObject root = new GameObject("EscapeGame");
		GameObject prompt = new GameObject("ExitPrompt");
		prompt.transform.parent = root.transform;
		prompt.SetActive(false);
		EscapeGame escape = root.AddComponent<EscapeGame>();

		Guide.SetGuideIndex(6);
		PressBack();
		Assert.False(prompt.activeSelf, "during a guide the back key does nothing");

		Guide.BanGuideOccurrence(6);
		PressBack();
		Assert.True(prompt.activeSelf);
		escape.BackToGame();
		Assert.False(prompt.activeSelf);
		escape.EnSureEscape();
		Assert.True(EngineStandIn.QuitCalled);
	}

	// A component standing for the weapon page that waits for the last conversation click.
	class WeaponReceiver : MonoBehaviour
	{
		public int calls;
		void SEND_MAX_LEVEL_WEAPON(Notification n) { calls++; }
	}

	[Fact]
	public void TheLastConversationClickSendsTheWeaponAndEndsTheGuideForGood()
	{
		WeaponReceiver receiver = new GameObject("Weapons").AddComponent<WeaponReceiver>();
		NotificationCenter.DefaultCenter.AddObserver(receiver, JinXNotificationConstant.SEND_MAX_LEVEL_WEAPON);
		GameObject dialog = new GameObject("Conversation");
		dialog.AddComponent<ConversationClick>();

		Guide.SetGuideIndex(6);
		dialog.SendMessage("OnClick");
		Assert.Equal(0, receiver.calls);
		Assert.Equal(1, Guide.GetGuideStep());
		dialog.SendMessage("OnClick");

		Assert.Equal(1, receiver.calls);
		Assert.Equal(-1, Guide.GetGuideIndex());
		Assert.True(Guide.IsGuideOccured(6));
		Assert.Equal("6", PlayerPrefs.GetString(NewbieGuideServiceImpl.GUIDE_BANNED_KEY));
	}

	[Fact]
	public void ASliceCompletesTheRunningGuideAndReplayingTheNewbieGuideLiftsEveryBanButNotTheSkip()
	{
		Guide.InputEvent("DoNotPremisson", InputType.SLICE);
		Assert.False(Guide.IsGuideOccured(-1), "no guide runs: the input is ignored");

		Guide.SetGuideIndex((int)GuideCategory.LARGEMONSTERINGAME3);
		Guide.InputEvent("DoNotPremisson", InputType.SLICE);
		Assert.True(Guide.IsGuideOccured(24));
		Assert.True(Guide.GetNoQiangzhiHugeGuide());
		Assert.False(Guide.GetNoQiangzhiFMFYZBGuide());

		Guide.activateGuideOccurrence(0);
		Assert.False(Guide.IsGuideOccured(24));
		Assert.True(Guide.GetNoQiangzhiHugeGuide());
	}
}
