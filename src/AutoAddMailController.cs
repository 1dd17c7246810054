/*
 * Grants daily free gifts by mail. On Awake it subscribes to the notification center for
 * ADD_MAIL_BY_TIME. AddMailByTime then checks the water, coin and diamond daily offsets from the
 * time service. For each offset above zero it mails the matching gift and marks that offset used,
 * so the gift is not sent twice.
 */
using UnityEngine;

public class AutoAddMailController : MonoBehaviour
{
		
	void Awake ()
	{
		NotificationCenter.DefaultCenter.AddObserver (this, NotificationConstant.ADD_MAIL_BY_TIME);
	}

	//判断在0点刷新后,是否需要加给过奖励
	void AddMailByTime ()
	{
		bool isFreeWater = ServiceFactory.SharedFactory.GetTimeService ().GetDailyAmountOffSet (MailService.WATER_DALIY_FREE_KEY) > 0;
		bool isFreeCoin = ServiceFactory.SharedFactory.GetTimeService ().GetDailyAmountOffSet (MailService.COIN_DALIY_FREE_KEY) > 0;
		bool isFreeDiamond = ServiceFactory.SharedFactory.GetTimeService ().GetDailyAmountOffSet (MailService.DIAMOND_DALIY_FREE_KEY) > 0;

		// All three offsets are read before any is used, so each gift is decided on its own.
		if (isFreeWater) {
			ServiceFactory.SharedFactory.GetMailService ().AddMailGift ("水滴", "t010", 5);
			ServiceFactory.SharedFactory.GetTimeService ().UseDailyAmountCountOffSet (MailService.WATER_DALIY_FREE_KEY);	
		}

		if (isFreeCoin) {
			ServiceFactory.SharedFactory.GetMailService ().AddMailGift ("金币", "t008", 500);
			ServiceFactory.SharedFactory.GetTimeService ().UseDailyAmountCountOffSet (MailService.COIN_DALIY_FREE_KEY);	
			
		}

		if (isFreeDiamond) {
			ServiceFactory.SharedFactory.GetMailService ().AddMailGift ("钻石", "t009", 10);
			// A diamond grant also raises the local diamond count by 5000, apart from the 10
			// diamonds sent by mail.
			ServiceFactory.SharedFactory.GetTimeService ().UseDailyAmountCountOffSet (MailService.DIAMOND_DALIY_FREE_KEY);

			//本地加钻石的
			ServiceFactory.SharedFactory.GetUserInfoService ().AddLocalDiamondCount (5000);
		}


		
	}
}
