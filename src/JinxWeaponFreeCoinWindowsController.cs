/*
 * Offers free coins equal to a weapon upgrade's currency cost and grants them when the button is
 * clicked. SetNeedGetFreeCoin fixes the level and shows the amount; ClickButton reads that same
 * level to grant the reward, reset a play-times statistic and hide the window.
 */
using UnityEngine;

public class JinxWeaponFreeCoinWindowsController : WindowBase
{
	[SerializeField]
	private GameObject	GobjWeaponFreeCoinWindows;




	int	NeedBuyWeaponLevel = 0;

	public override void Setinfo (string _info)
	{
		base.Setinfo(_info);
	}

	public void SetNeedGetFreeCoin(int travel)
	{
		// The stored level is travel minus one, so travel 3 looks up level 2; ClickButton adds one
		// back for the statistics reset.
		NeedBuyWeaponLevel = travel - 1;

		string _freeInfo = JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().GetUpgradeInfo(NeedBuyWeaponLevel)
			.enhanceCurrencyCost.ToString();

		Setinfo(_freeInfo);
	}

	public override void SetButtonFunc (System.Action _callFunc)
	{
		base.SetButtonFunc (_callFunc);
	}

	void	CloseWindows()
	{
		GobjWeaponFreeCoinWindows.SetActive(false);
	}

	public	void	ShowWeaponFreeCoinWindows()
	{
		GobjWeaponFreeCoinWindows.SetActive(true);
	}

	#region implemented abstract members of WindowBase

	public override void ClickButton ()
	{
		if (callFunc != null)
		{
			callFunc();
		}

		// The cost is looked up again here rather than read back from the shown text.
		int getCoins = JinxServiceFactory.SharedJinxServiceFactory().GetWeaponService().GetUpgradeInfo(NeedBuyWeaponLevel)
			.enhanceCurrencyCost;

		JinxReward rwd = new JinxReward ();
		rwd.rewardType = "q000";
		rwd.rewardCount = getCoins;

		chestPlayingUIManager.chestPlayingUIManagerInstance.ChestRwdShowNEW(rwd, GetCoinCallBack);
		
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().RestATMaxTravlPlayTimes(NeedBuyWeaponLevel + 1);

		CloseWindows();
	}

	/// <summary>
	/// Runs once the chest reward display finishes.
	/// </summary>
	void	GetCoinCallBack()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_CHECKHOMEGUIDE_NEEDSHOW);
	}

	#endregion
}
