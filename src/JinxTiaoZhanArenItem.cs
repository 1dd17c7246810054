/*
 * Fills one row of the challenge list. The row is either the guide row or a travel row. A travel
 * row takes its name, reward items and completion icon from the game data and statistics services,
 * for the travel picked by the row index.
 */
using UnityEngine;

/// <summary>
/// 挑战列表的一行: 第 0 行是指南, 其他每行一个行程 (它的关卡在 Levels 下, 全部领奖后显示完成图标)
/// </summary>
public class JinxTiaoZhanArenItem : MonoBehaviour
{
	[SerializeField] private GameObject GobjGuideSpecial;//指南
	[SerializeField] private GameObject GobjArena;//行程
	[SerializeField] private UILabel LabTravelName;
	[SerializeField] private GameObject GobjCompleteICON;//全部领奖

	public void ResetGuideSpecialItem()
	{
		GobjGuideSpecial.SetActive(true);
		GobjArena.SetActive(false);
	}

	/// <summary>
	/// 第 realIndex 行是第 UnlockQianChongTaTravl + realIndex - 1 个行程, 关卡按小奖在前, 大奖在后
	/// </summary>
	public void ResetTiaoZhanArenItem(int realIndex)
	{
		GobjGuideSpecial.SetActive(false);
		GobjArena.SetActive(true);
		// Row 1 maps to UnlockQianChongTaTravl itself: when that value is 3, rows 1 and 2 show
		// travels 3 and 4.
		int travel = GameStatisticsServiceImpl.UnlockQianChongTaTravl + realIndex - 1;
		LabTravelName.text = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("DarkTravelName" + travel);
		JinxLevelModeTravelRewardDataList travelList = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLevelModeTravelRewardDataList(travel);
		JinxTiaoZhanNormalItem[] items = GobjArena.GetComponentsInChildren<JinxTiaoZhanNormalItem>(true);
		for (int i = 0; i < items.Length; i++)
		{
			// Every item past the end of the small-reward list gets the big reward, so with 4
			// small rewards and 6 items the last two both show it.
			items[i].RefreshNomalItem(i < travelList.CurTavelSmallList.Count ? travelList.CurTavelSmallList[i] : travelList.CurTravelBigReward);
		}
		SetCompleteICON(travelList);
	}

	public void SetCompleteICON(JinxLevelModeTravelRewardDataList travelList)
	{
		GameStatisticsService statistics = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
		// Starts from the big reward's level and ANDs in each small one; with an empty small list,
		// the big level alone decides.
		bool allGot = statistics.GetTiaoZhanZhuangTai(travelList.CurTravelBigReward.LevelIndex) == TiaoZhanZhuangTai.PASS;
		foreach (JinxLevelModeRewardData data in travelList.CurTavelSmallList)
		{
			allGot = allGot && statistics.GetTiaoZhanZhuangTai(data.LevelIndex) == TiaoZhanZhuangTai.PASS;
		}
		GobjCompleteICON.SetActive(allGot);
	}
}
