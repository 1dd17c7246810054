/*
 * Drives a three-level sensitivity panel: ShowBoy swaps Father for Boys and highlights the button
 * matching the stored sensitivity, and each Choose method repaints the buttons, then applies and
 * stores the level. Highlighting greys every child of Boys before tinting one red.
 */
using UnityEngine;

// 灵敏度界面
public class VwDialogs4ShouGanControl : MonoBehaviour
{
	#region Fields
	
	[SerializeField]
	private GameObject Low;
	
	[SerializeField]
	private GameObject Mid;
	
	[SerializeField]
	private GameObject High;
	
	[SerializeField]
	private GameObject Boys;

	[SerializeField]
	private GameObject Father;
	
	#endregion

	#region Methods

	GameObject GetBtn()
	{
		float shouGanValueLevel = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().GetGameControlLinmingdu();
		// Matching uses exact float equality; a stored value equal to no level's value falls back
		// to Mid.
		if(shouGanValueLevel == JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLingMinduFromShouganLevel(ShouGanLevel.Low))
			return Low;
		else if(shouGanValueLevel == JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLingMinduFromShouganLevel(ShouGanLevel.Middle))
			return Mid;
		else if(shouGanValueLevel == JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLingMinduFromShouganLevel(ShouGanLevel.High))
			return High;
		else
			return Mid;
	}
	
	public void PauseChuShiHua()
	{
		// Reverses ShowBoy, hiding the level buttons again.
		Father.SetActive(true);
		Boys.SetActive(false);
	}
	
	// 重置按钮状态
	void ReSetBtnShow()
	{
		for(int i=0;i<Boys.transform.childCount;i++){
			// Every child of Boys needs a first child with a UISprite, which OnChooseChangeColor
			// reads unchecked.
			OnChooseChangeColor(Boys.transform.GetChild(i).gameObject, false);
		}
	}
	
	// 设置按钮高亮
	void SetBtnHigh(GameObject BtnName)
	{
		// A null button leaves all buttons grey.
		if(BtnName != null)
		{
			OnChooseChangeColor(BtnName, true);
		}
	}
	
	// 选中变色
	void OnChooseChangeColor(GameObject BtnName, bool Choose)
	{
		if(Choose)
		{
			// 红色
			BtnName.transform.GetChild(0).GetComponent<UISprite>().color = new Color32(255,0,79,255);
		}
		
		if(!Choose)
		{
			// 灰色
			BtnName.transform.GetChild(0).GetComponent<UISprite>().color = new Color32(84,84,84,255);
		}
	}
	
	// 灵敏度显示
	void ShowBoy()
	{
		Father.SetActive(false);
		Boys.SetActive(true);
		ReSetBtnShow();
		SetBtnHigh(GetBtn());
	}
	
	// 低
	void ChooseLow()
	{
		// Greying must come first, or it would erase the new highlight.
		ReSetBtnShow();
		SetBtnHigh(Low);
		SetAndSaveShouGanValue(ShouGanLevel.Low);
	}
	
	// 中
	void ChooseMid()
	{
		ReSetBtnShow();
		SetBtnHigh(Mid);
		SetAndSaveShouGanValue(ShouGanLevel.Middle);
	}
	
	// 高
	void ChooseHigh()
	{
		ReSetBtnShow();
		SetBtnHigh(High);
		SetAndSaveShouGanValue(ShouGanLevel.High);
	}
	
	// 设置并保存数据
	void SetAndSaveShouGanValue(ShouGanLevel _Level)
	{
		float shouGangValue = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLingMinduFromShouganLevel(_Level);
		// Input uses the numeric value at once, while the statistics service receives the level
		// enum.
		InputManager.SetShouGanValue(shouGangValue);
		JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().SetGameControlLinmingdu(_Level);
	}
	
	#endregion
}
