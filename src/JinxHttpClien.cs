/*
 * Collects the user id and the three currency counts into one JSON object and posts it to the URL
 * stored under "UserDataServerURL" in the GameGate settings. It can wrap the post in the shared
 * spinner popup. It only logs whether the post succeeded; the result is not returned.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 游戏服务器: 保存用户数据 (用户ID 与货币) 到 GameGate 配置 UserDataServerURL 的地址
/// </summary>
public class JinxHttpClien
{
	private static JinxHttpClien _sharedJinxHttpClien;

	public static JinxHttpClien SharedJinxHttpClien()
	{
		if (_sharedJinxHttpClien == null)
		{
			_sharedJinxHttpClien = new JinxHttpClien();
		}
		return _sharedJinxHttpClien;
	}

	/// <summary>
	/// isShowJuhua: 发送时转圈; isFreezeButton: 转圈时冻结按钮
	/// </summary>
	public void SaveUserData(bool isShowJuhua, bool isFreezeButton)
	{
		JinxUserInfoService userInfo = JinxServiceFactory.SharedJinxServiceFactory().GetJinxUserInfoService();
		JsonData userData = new JsonData();
		userData["userId"] = userInfo.GetJinxUserId();
		userData["coin"] = userInfo.GetCoinCount();
		userData["diamond"] = userInfo.GetDiamondCount();
		userData["yurenbi"] = userInfo.GetYuRenCoinCount();
		string url = (string)GameGate.sharedInstance.Settings["UserDataServerURL"];
		if (isShowJuhua)
		{
			JinxCommonPopup.jinxCommonPopupInstance.JuhuaShow(isFreezeButton);
		}
		// The spinner is hidden only after Post returns, with the same isFreezeButton value, so
		// each show is paired with a hide.
		bool saved = JinxServer.JinxUserDataServer.Post(url, userData.ToJson());
		if (isShowJuhua)
		{
			JinxCommonPopup.jinxCommonPopupInstance.JuhuaHide(isFreezeButton);
		}
		Debug.Log("JinxHttpClien: save user data " + (saved ? "done" : "failed") + " " + url);
	}
}
