/*
 * A Unity component that lets the player pick one of four gender options, showing one selection
 * marker at a time and committing the pending pick on confirm. Inite sets the two usage flags and
 * an optional callback, then clears the markers. Each Choose method goes through ShowXuanZhong,
 * which records the pending gender. ConfirmReturnIsChoosed saves that gender to the statistics
 * service, or shows a prompt if nothing was picked.
 */
using UnityEngine;

public class SettingJinxGenderPage : MonoBehaviour
{

	[SerializeField]
	private GameObject XuanZhongMale;
	[SerializeField]
	private GameObject XuanZhongFemale;
	[SerializeField]
	private GameObject XuanZhongUnknow;
	[SerializeField]
	private GameObject XuanZhongSecret;
	

	private JinxGender TempJinxGender;
	/// <summary>
	/// Once set, nothing in this class resets it, so every later confirm commits the last pick.
	/// </summary>
	private bool IsChoosed=false;



	private bool ChangeGenderPrefabInSetting=true; 
	private bool ChangeGenderPrefabInPopup=false;
	private System.Action IsChangeGenderPrefabCallBack;

	public SettingJinxGenderPage()
	{}

	public void Inite(bool _InSetting,bool _InPopup,System.Action _isChangeGenderPrefabCallBack=null)
	{
		ChangeGenderPrefabInSetting=_InSetting;
		ChangeGenderPrefabInPopup=_InPopup;
		// A null argument keeps any callback already stored rather than clearing it.
		if(_isChangeGenderPrefabCallBack!=null)
		{
			IsChangeGenderPrefabCallBack=_isChangeGenderPrefabCallBack;
		}

		CloseAllXuanZhong ();
	}

	private void CloseAllXuanZhong()
	{
		XuanZhongMale.SetActive (false);
		XuanZhongFemale.SetActive (false);
		XuanZhongUnknow.SetActive (false);
		XuanZhongSecret.SetActive (false);
	}

	private void ChooseMale()
	{
		ShowXuanZhong (JinxGender.MALE);
	}

	private void ChooseFemale()
	{
		ShowXuanZhong (JinxGender.FEMALE);
	}

	private void ChooseUnknow()
	{
		ShowXuanZhong (JinxGender.UNKNOW);
	}

	private void ChooseSecret()
	{
		ShowXuanZhong(JinxGender.SECRET);
	}

	private void ShowXuanZhong(JinxGender Gender)
	{
		// Clearing first keeps exactly one marker visible after each pick.
		CloseAllXuanZhong ();
		TempJinxGender=Gender;
		if(!IsChoosed)
		{
			IsChoosed=true;
		}
		switch(Gender)
		{
		case JinxGender.MALE:
			XuanZhongMale.SetActive(true);
			break;
		case JinxGender.FEMALE:
			XuanZhongFemale.SetActive(true);
			break;
		case JinxGender.UNKNOW:
			XuanZhongUnknow.SetActive(true);
			break;
		// Any value other than the three named ones, SECRET included, shows the secret marker.
		default:
			XuanZhongSecret.SetActive(true);
			break;
		}
	}
	
	public bool ConfirmReturnIsChoosed()
	{
		// Returns false when nothing was picked and the prompt was shown instead.
		bool TempIsChoosed=IsChoosed;

		if(IsChoosed)
		{
			JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetPlayerGender(TempJinxGender);

			// With both flags false, the gender is saved but the change flag stays unset and the
			// page stays visible.
			if(ChangeGenderPrefabInSetting||ChangeGenderPrefabInPopup)
			{
				JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetIsChangeGender(true);
				if(IsChangeGenderPrefabCallBack!=null)
				{
					IsChangeGenderPrefabCallBack();
					// Cleared after the call so a registered callback fires at most once.
					IsChangeGenderPrefabCallBack=null;
				}
				HideThisGobj();
			}

		}
		else
		{
			string confirmTip=JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ChangeGender_Confirm_Tip");

			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup(confirmTip);
		}

		return TempIsChoosed;
	}

	private void Confirm()
	{
		ConfirmReturnIsChoosed();
	}

	private void HideThisGobj()
	{
		// Outside settings the object is destroyed; in settings it is only deactivated, so it can
		// be shown again.
		if(!ChangeGenderPrefabInSetting)
		{
			Destroy(this.gameObject);	
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

}
