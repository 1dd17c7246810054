/*
 * Shows prices for two Yuren gift packs and one discounted sale, starts real-money purchases for
 * them, and hands their rewards to the chest UI on success. Start and SetJinxMarketYuRenSalePage
 * both load the data for "Yuren01", "Yuren02" and the sale keyed by SaleID, and the page setter
 * then fills every price label. A successful purchase copies the rewards into a new list, passes
 * it to the chest UI manager and opens a reward page. The reward page's callback refreshes the
 * Yuren page, redraws this sale's buy state and posts an asset-refresh notification. Any failed
 * payment shows a pay-failed popup.
 */
using UnityEngine;
using System.Collections.Generic;


public class JinxMarketYuRenSale: MonoBehaviour {

	[SerializeField] private UILabel LabSalePrice;
	[SerializeField] private UILabel LabYuanJia;
	
	[SerializeField] private UILabel labBigYuRenPrice;
	[SerializeField] private UILabel labSmallYuRenPrice;
	
	[SerializeField]private GameObject GobjSaleGot;
	[SerializeField]private GameObject GobjSaleBuyBth;

	[SerializeField]
	private JinxMarketYuRen _YuRenPageControl;
	JinxYuRenSaleData smallYuRenData;
	JinxYuRenSaleData bigYuRenData;
	private JinxMarketSaleData _curpushmarketsale;

	/// <summary>
	/// This key is used both to look up the sale data and to read or set its owned flag in the role
	/// service.
	/// </summary>
	private string SaleID = "LOVE";
	void Start () {
		smallYuRenData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetYuRenDataFromListByID("Yuren01");
		bigYuRenData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetYuRenDataFromListByID("Yuren02");
		_curpushmarketsale = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindMarketsaleByID( SaleID);
	
	}

	/// <summary>
	/// Reloads all data before filling the labels, so the labels are correct even if this runs
	/// before Start.
	/// </summary>
	public void SetJinxMarketYuRenSalePage(){
			smallYuRenData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetYuRenDataFromListByID("Yuren01");
			bigYuRenData = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetYuRenDataFromListByID("Yuren02");
			_curpushmarketsale = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().FindMarketsaleByID( SaleID);
			RefreshSale();
			labSmallYuRenPrice.text = JinxBillingService.SharedJinxBillingService.GetLocalizedPriceString(smallYuRenData.realmoneytype,smallYuRenData.price);
			labBigYuRenPrice.text = JinxBillingService.SharedJinxBillingService.GetLocalizedPriceString(bigYuRenData.realmoneytype,bigYuRenData.price);
	}

	void BuySmallYurenGift(){
		JinxBillingService.SharedJinxBillingService.Purchase(smallYuRenData.realmoneytype, SucceeBuySmallYuren, PayFail, -1);
	}

	void BuyBigYurenGift(){
		JinxBillingService.SharedJinxBillingService.Purchase(bigYuRenData.realmoneytype, SucceeBuyBigYuren, PayFail, -1);
	}

	/// <summary>
	/// The _PushID argument is ignored, and user data is saved after the rewards are passed to the
	/// reward page.
	/// </summary>
	void SucceeBuyBigYuren (string _PushID)
	{
		SucceeBuyYurenGift(bigYuRenData);
		JinxHttpClien.SharedJinxHttpClien().SaveUserData(false, false);
	}
	
	void SucceeBuySmallYuren (string _PushID)
	{
		SucceeBuyYurenGift(smallYuRenData);
		JinxHttpClien.SharedJinxHttpClien().SaveUserData(false, false);
	}
	
	void SucceeBuyYurenGift(JinxYuRenSaleData _YuRenSaleData)
	{
		// Builds a new list, so the UI manager never receives the sale data's own list object.
		List<JinxReward> mrewardlist=new List<JinxReward>();
		for (int i=0;i<_YuRenSaleData.YuRenSaleRewardlist.Count;i++)
		{
			mrewardlist.Add( _YuRenSaleData.YuRenSaleRewardlist[i]);
		}
		
		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(mrewardlist);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(GetRewardCallBack);
	}





	void BuyMaWeiSale()
	{
		JinxBillingService.SharedJinxBillingService.Purchase(_curpushmarketsale.realmoneytype, SucceeBuySale, PayFail, -1);
	}
	
	void RefreshSale()
	{
		LabSalePrice.text = JinxBillingService.SharedJinxBillingService.GetLocalizedPriceString(_curpushmarketsale.realmoneytype,_curpushmarketsale.price);
		LabYuanJia.text = JinxBillingService.SharedJinxBillingService.GetLocalizedYuanjiaPriceString(_curpushmarketsale.realmoneytype,_curpushmarketsale.price,_curpushmarketsale.Zhekou);
		// An owned sale hides the buy button and shows the got marker; an unowned sale shows the
		// reverse.
		bool isOwnSale = JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().GetMarketSaleisOwn(SaleID);
		GobjSaleBuyBth.SetActive(!isOwnSale);
		GobjSaleGot.SetActive(isOwnSale);
	}
	
	void SucceeBuySale(string _PushID)
	{
		List<JinxReward> mrewardlist=new List<JinxReward>();
		for (int i=0;i<_curpushmarketsale.SaleRewardlist.Count;i++)
		{
			mrewardlist.Add( _curpushmarketsale.SaleRewardlist[i]);
		}
		// Marks the sale owned before the reward page opens, so the RefreshSale in
		// GetRewardCallBack swaps the buy button for the got marker.
		JinxServiceFactory.SharedJinxServiceFactory().GetJinxRoleService().SetMarketSaleisOwn(SaleID,true);

		chestPlayingUIManager.chestPlayingUIManagerInstance.SetJinxduplicateRewardlist(mrewardlist);
		chestPlayingUIManager.chestPlayingUIManagerInstance.ShowRewardPage(GetRewardCallBack);
	}
	void GetRewardCallBack()
	{
		_YuRenPageControl.RefreshYuRenBi();
		RefreshSale();
		NotificationCenter.DefaultCenter.PostNotification(this,JinXNotificationConstant.JINX_ASSET_REFRESH);
	}
	/// <summary>
	/// The default value lets callers pass or omit a pay type; the value is never read.
	/// </summary>
	void PayFail(string payType=""){
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupPayFailed();
	}
}
