using UnityEngine;

/// <summary>
/// 商店特惠页: 熊猫礼包的三个商品 (子物体 Infinite_Power, Infinite_NoADsFreecoin, Infinite_NoADsRebirth), 各有一个 JinxMarketNoAds 购买按钮
/// </summary>
public class JinxMarketSale : MonoBehaviour
{
	/// <summary>
	/// 买到后这个按钮显示已购买
	/// </summary>
	public void SetNoADFreePowerButtonGotit(string _buttonName)
	{
		Transform button = transform.Find(_buttonName);
		if (button != null)
		{
			button.GetComponentInChildren<JinxMarketNoAds>().PaySuccess();
		}
	}
}
