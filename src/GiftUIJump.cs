/*
 * Settles a gift-package purchase. On success, PaySuccess marks the gift service as purchased and
 * destroys an offer object in the UI hierarchy. It then has collectGift build the three rewards
 * and show them in a popup, and posts a home-asset refresh. Closing the popup calls
 * collectGiftDelegate, which posts GIFT_TO_HOME. On failure, a pay-failed popup is shown instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftUIJump : MonoBehaviour {

	public GiftUIJump ()
	{
	}

	private void GiftToHome(){
		NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.GIFT_TO_HOME);
	}

	private void BuyButton(){
	}

	private void collectGift(string gift1, int count1, string gift2, int count2, string gift3, int count3){
		Reward []gifts = new Reward[]{
			new Reward (){ rewardType = gift1, rewardCount = count1}, 
			new Reward (){ rewardType = gift2, rewardCount = count2}, 
			new Reward (){ rewardType = gift3, rewardCount = count3}};

		var rewards = new List<Reward>();
		var rewardsPopup = new List<JinxReward>();
		string start = string.Empty;
		foreach (Reward gift in gifts) {
			// The lowercased first character picks the branch, so rewardType must be non-empty or
			// Substring throws.
			start = gift.rewardType.Substring (0, 1).ToLower ();
			if (start.Equals ("w")) {
				// The rest of the string is parsed as the weapon id, so "w12" gives id 12; a
				// non-numeric suffix makes int.Parse throw.
				Weapon tempw = JinxServiceFactory.SharedJinxServiceFactory ().GetWeaponService ().GetWeaponByWeaponId (int.Parse (gift.rewardType.Substring (1, gift.rewardType.Length - 1)));
				// Only rewards the player now owns go into rewardsPopup, while every gift is still
				// added to rewards below.
				if (tempw.isOwned) {
					var jr = new JinxReward();
					jr.rewardType = gift.rewardType;
					jr.rewardCount = gift.rewardCount;
					rewardsPopup.Add(jr);
				}
			}else if (start.Equals ("e")) {
				EquipmentPart tempe = JinxServiceFactory.SharedJinxServiceFactory ().GetEquipmentService ().GetEquipmentPartByCharacter (gift.rewardType,0);
				// Equipment is listed only if it is owned and not a trial.
				if (tempe.isOwn && !tempe.isTry) {
					var jr = new JinxReward();
					jr.rewardType = gift.rewardType;
					jr.rewardCount = gift.rewardCount;
					rewardsPopup.Add(jr);
				}
			}else if(start.Equals("k")){
				DBSkinOpt.instance.recordGetSkin(gift.rewardType,string.Empty);
			}else {
				
			}
			rewards.Add (gift);
		}
		//Display the rewards in a popup window
		JinxCommonPopup.jinxCommonPopupInstance.ShowGiftPackagePopup(rewards, rewardsPopup, collectGiftDelegate);
	}

	public void collectGiftDelegate() {
		Debug.Log ("=========================>>collectGiftDelegate");
		NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.GIFT_TO_HOME);
	}

	public void PaySuccess(string payType = ""){
		JinxGiftServiceImpl jgifts = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGiftService() as JinxGiftServiceImpl;
		jgifts.setPurchase (true);
		// This relies on a fixed layout: child 1 of child 1 of the grandparent, and GetChild
		// throws if either index is missing.
		Transform giftParent = this.transform.parent.parent.GetChild (1).GetChild (1);
		// The offer at index 10 is removed only when at least 11 children exist.
		if (giftParent && giftParent.childCount >= 11) {
			Transform deal = giftParent.GetChild(10);
			Destroy(deal.gameObject);
		}
		//New rewards
		collectGift (jgifts.gift1, jgifts.count1, jgifts.gift2, jgifts.count2, jgifts.gift3, jgifts.count3);
		NotificationCenter.DefaultCenter.PostNotification (this, JinXNotificationConstant.JINX_REFRESH_HOME_ASSET);
	}

	public void PayFail(string payType = ""){
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopupPayFailed ();
	}
}
