/*
 * Shows one language entry as a button. IniteItem stores the language data, its chosen flag and a
 * click callback, writes the display name into every child's label and toggles the chosen and
 * not-chosen backgrounds. ShowWarning hands the stored flag and data back through that callback.
 */
using System;
using GameLogic;
using UnityEngine;

public class LanguageItemController : MonoBehaviour {

	[SerializeField]
	private GameObject	ChoosedColor;
	[SerializeField]
	private GameObject	NotChoosedColor;

	private bool			IsChoosed;
	private LanguageData	ItemLanguageData;
    
	private Action<bool,LanguageData> ShowWarningCallBack;

	public void IniteItem(LanguageData TempData , bool _isChoosedLanguage , Action<bool, LanguageData> CilckEventCallBack)
    {
        IsChoosed = _isChoosedLanguage;
		ItemLanguageData = TempData;
		ShowWarningCallBack = CilckEventCallBack;

		SetButtonLabel (TempData.ShowName);
		SetButtonBgColor (_isChoosedLanguage);
	}
		
    /// <summary>
    /// 设置颜色，当前选中语言是按钮不可被点击
    /// </summary>
    /// <param name="IsChoosed"></param>
	private void SetButtonBgColor(bool IsChoosed){

		ChoosedColor.SetActive (IsChoosed);
		NotChoosedColor.SetActive (!IsChoosed);
	}

    /// <summary>
    /// 设置语言引擎中的语言名称
    /// </summary>
    /// <param name="ShowName"></param>
	private void SetButtonLabel(string ShowName){

		for (int i = 0; i < transform.childCount; i++) {
            
			// Each direct child must have at least three children, and the third must carry a
			// UILabel; otherwise GetChild or the text assignment throws.
			transform.GetChild (i).GetChild (2).GetComponent<UILabel> ().text = ShowName;
		}
	}

	/// <summary>
	/// 点击语言显示警告界面事件
	/// </summary>
	private void ShowWarning(){
	
		// Uses the callback stored by IniteItem, so IniteItem must run before this.
		ShowWarningCallBack (IsChoosed, ItemLanguageData);
	}
}
