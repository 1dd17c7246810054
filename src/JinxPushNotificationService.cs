/// <summary>
/// 评分弹窗: 玩家得到好东西时 CanShowGrade 置上, CheckCanSendGradePopups 弹一次评分, 弹过就不再弹
/// 
/// 弹过没有记在用户服务 (JinxUserService 的 GRADE_IS_KEY)
/// </summary>
public class JinxPushNotificationService
{
	private static JinxPushNotificationService _sharedJinxPushNotificationService;

	public static JinxPushNotificationService SharedJinxPushNotificationService
	{
		get
		{
			if (_sharedJinxPushNotificationService == null)
			{
				_sharedJinxPushNotificationService = new JinxPushNotificationService();
			}
			return _sharedJinxPushNotificationService;
		}
	}

	/// <summary>
	/// The stored "already pushed" flag is read and written through this instance, while
	/// CanShowGrade is an in-memory field that starts false in each new instance.
	/// </summary>
	private IJinxUserService userService = new JinxUserService();

	//这次可以弹评分
	public bool CanShowGrade;

	public bool GetGradeIsPushed()
	{
		return userService.GetGradeIsPushed();
	}

	public void CheckCanSendGradePopups()
	{
		// Both conditions must hold: the flag was raised in this run, and the grade popup was
		// never shown.
		if (!CanShowGrade || GetGradeIsPushed())
		{
			return;
		}
		// The flag and the stored mark are set before the popup opens, so a second call returns
		// early even while the popup is still on screen.
		CanShowGrade = false;
		userService.SetGradeIsPushed(true);
		JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_Grade"));
	}
}
