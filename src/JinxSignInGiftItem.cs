/*
 * Shows one sign-in day: its label text and color, a collected marker and a today background. Any
 * unset reference is skipped.
 */
using UnityEngine;

/// <summary>
///签到每一天的礼物情况
/// </summary>
public class JinxSignInGiftItem : MonoBehaviour {

	//领取了signINGiftItem
	[SerializeField] GameObject GobjGetIT;

	//今天的背景
	[SerializeField] UISprite SprTodayBG;

	//具体是哪一天的礼物
	[SerializeField] UILabel LabDays;


	public void SetSignInGiftItem(string _days,bool _isToday,bool _isGetIT)
	{
		if(_isToday)
		{
			// For today, the passed label is replaced by the localized today text and drawn in a
			// highlight color. Other days keep their label in grey.
			_days = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Singin_Windows_Today");
			LabDays.color = new Color32(0,202,255,255);
		}
		else
		{
			LabDays.color =new Color32(167,167,167,255);
		}

		SetlabDaysText(_days);
		ShowGetit(_isGetIT);
		ShowTodayBG(_isToday);
	}

	private void SetlabDaysText(string _days)
	{
		if(LabDays!=null)
		{
			LabDays.text = _days;
		}
	}


	private void ShowGetit(bool _isGetIT)
	{
		if(GobjGetIT!=null)
		{
			GobjGetIT.SetActive(_isGetIT);
		}
	}

	private void ShowTodayBG(bool _isToday)
	{
		if(SprTodayBG!=null)
		{
			SprTodayBG.gameObject.SetActive(_isToday);
		}
	}
}
