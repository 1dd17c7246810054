/*
 * Builds and runs the language selection panel. Inite fills LanguageListParent with one
 * LanguageItemController per language from the game data service, creating prefab copies when
 * there are too few children, and then shows the list window. Clicking the current language shows
 * a simple popup. Clicking another language stores its name in Language and opens a warning
 * window, from which ChangeLanguage saves the choice and reloads the scene, or CloseWarming
 * returns to the list. ShowWindow switches windows by hiding every child of this object and then
 * activating one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameLogic;

public class LanguageListController : MonoBehaviour {

	[SerializeField]
	private GameObject	LanguageListParent;
	[SerializeField]
	private GameObject	GobWarmingWindow;
	[SerializeField]
	private GameObject	LanguageListWindow;

	[SerializeField]
	private UILabel		LabWarmingTips;
	[SerializeField]
	private UILabel		LabWarmingTips2;

	private string		Language;

	/// <summary>
	/// Rows go downward from FirstRowY in steps of EveryRowHigh; for example, row 2 sits at 12 - 2
	/// × 58.9 = -105.8.
	/// </summary>
	float FirstRowY = 12f;
	float EveryRowHigh = 58.9f;

	public void Inite()
    {
        CreateButton();
		ShowWindow (LanguageListWindow);
	}
		

    /// <summary>
    /// 点击语言按钮事件
    /// </summary>
    /// <param name="isChoose">是否被选中状态</param>
    /// <param name="TempLanguageData">语言包数据</param>
	private void ClickItemCallBack(bool isChoose,LanguageData TempLanguageData){

		// isChoose is true when the clicked item is the player's current language, so no change is
		// offered.
		if (isChoose) {
		
			string TempShowString =  JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("JinxCommonPopup_ChangeLanguage_Confirm_Tip");
			JinxCommonPopup.jinxCommonPopupInstance.ShowSimplePopup (TempShowString);

		} else {
			
			ShowLanguageWarnning (TempLanguageData);
        }
	}

    /// <summary>
    /// 得到所有语言包信息
    /// </summary>
    /// <returns>所有语言包</returns>
	public List<LanguageData> GetLanguageData(){

		return JinxServiceFactory.SharedJinxServiceFactory ().GetJinxGameDataService ().GetLanguageDataList ();
	}

    /// <summary>
    /// 创建语言按钮
    /// </summary>
	private void CreateButton(){

		List<LanguageData> TempData = GetLanguageData ();

        //子物体不够语言包按钮数时，添加子物体
		if (LanguageListParent.transform.childCount < TempData.Count) {
			// This only adds missing buttons and leaves any extra children as they are; for
			// example, 2 children and 5 languages add 3.
			int count = TempData.Count - LanguageListParent.transform.childCount;
			for (int i = 0; i < count; i++) {

				AddButton ();
			}
		}

        //设置字体
		for (int i = 0; i < TempData.Count; i++) {
		
			SetButtonInformation (TempData [i], i);
		}
	}

	private void AddButton(){

		GameObject Button = Instantiate(Resources.Load("UI/Language")) as GameObject;
		Button.transform.parent = LanguageListParent.transform;
		Button.transform.localScale = Vector3.one;
	}

	private void SetButtonInformation(LanguageData TempLanguageData , int i){

		GameObject Obj = LanguageListParent.transform.GetChild (i).gameObject;
		// An item counts as chosen when its LanguageName equals the string form of the stored
		// player language.
		bool IsChoosedLanguage = TempLanguageData.LanguageName == JinxServiceFactory.SharedJinxServiceFactory ().GetGameDataLocal ().GetPlayerLanguage().ToString();

		Obj.transform.localPosition = new Vector3 (0, FirstRowY - EveryRowHigh * i, 0);
		Obj.name = TempLanguageData.LanguageName;
		Obj.SetActive(true);


		Obj.GetComponent<LanguageItemController> ().IniteItem (TempLanguageData, IsChoosedLanguage,ClickItemCallBack);
	}

	private void ShowLanguageWarnning(LanguageData TempLanguageData){

		Language = TempLanguageData.LanguageName;
		string LanguageShowName = TempLanguageData.ShowName;

		string TempString = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("Setting_WRNING_ChangeLanguage_Tips");
		LabWarmingTips.text = TempString;
		LabWarmingTips2.text = "[ " + LanguageShowName + " ]";
		ShowWindow (GobWarmingWindow);
	}

    /// <summary>
    /// 切换选择的语言
    /// </summary>
	private void ChangeLanguage(){

		// Language stays null until a warning has been shown for some language, so calling this
		// earlier does nothing.
		if (Language != null) {
			JinxServiceFactory.SharedJinxServiceFactory().GetGameDataLocal().SetPlayerLanguage(Language);

            MgrLoadScene.instance.GoLoadScene(null);
		}
	}

    /// <summary>
    /// 展示Window
    /// </summary>
    /// <param name="Window"></param>
	private void ShowWindow(GameObject Window){

		for (int i = 0; i < transform.childCount; i++) {
		
			transform.GetChild (i).gameObject.SetActive (false);
		}

		Window.SetActive (true);
	}

    /// <summary>
    /// 关闭语言切换警告界面
    /// </summary>
	private void CloseWarming(){

		ShowWindow (LanguageListWindow);
	}
}
