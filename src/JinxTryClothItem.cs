/*
 * Drives one trial banner. SetButtonZhuanTai swaps the watch-ad button for the trying state and
 * stores the callback that ClickWatch runs later. The other setters fill in the goods icon, the
 * count and the countdown.
 */
using System;
using UnityEngine;

/// <summary>
/// 试穿横幅: 看广告试穿按钮 (试穿中换成倒计时), 附送物品的图标和数量
/// </summary>
public class JinxTryClothItem : MonoBehaviour
{
	[SerializeField] private GameObject GobjWatchBth;
	[SerializeField] private GameObject GobjTrying;
	[SerializeField] private UILabel LabTime;
	[SerializeField] private UISprite SprGoodsIcon1;
	[SerializeField] private UILabel LabGoods1;
	[SerializeField] private GameObject GobjGoodsIcon2Parent;

	private Action clickWatchFunc;

	/// <summary>
	/// isAlive: 试穿中, 不能再看广告; _clickWatchFunc: 看广告按钮调用
	/// </summary>
	public void SetButtonZhuanTai(bool isAlive, Action _clickWatchFunc)
	{
		clickWatchFunc = _clickWatchFunc;
		GobjWatchBth.SetActive(!isAlive);
		GobjTrying.SetActive(isAlive);
	}

	public void SetGoodsIcon1(string _iconName)
	{
		SprGoodsIcon1.spriteName = _iconName;
	}

	public void SetLabGoods1(string _count)
	{
		LabGoods1.text = _count;
	}

	public void SetGoodsIcon2ParentShow(bool _isShow)
	{
		GobjGoodsIcon2Parent.SetActive(_isShow);
	}

	/// <summary>
	/// 试穿结束时间的倒计时
	/// </summary>
	public void SetTimeInfo(DateTime _endTime)
	{
		// LabTime must carry a DaoJishiTool component. The label is shown only here, so the
		// countdown appears only once an end time is given.
		LabTime.GetComponent<DaoJishiTool>().StartRefreshDaoJiShi(_endTime);
		LabTime.gameObject.SetActive(true);
	}

	//MyButton
	void ClickWatch()
	{
		// A click before SetButtonZhuanTai has been called does nothing, because no callback is
		// stored yet.
		if (clickWatchFunc != null)
		{
			clickWatchFunc();
		}
	}
}
