/*
 * Draws one row of the panda page. RefreshItem sets, in one pass, the background tint, which of
 * the owned marker and the buy button is visible, the line colors, the price text and the callback
 * the buy button runs. The background and line colors change only for owned rows.
 */
using UnityEngine;
using System;

public class JinxMarketPandaItem : ItemBar
{
	#region Inspector
	[SerializeField] private GameObject Got;
	[SerializeField] private GameObject BuyButton;
	[SerializeField] private GameObject Line;
	[SerializeField] private UILabel Prcie;
	#endregion
	
	#region Method
	public void RefreshItem(bool _isGot,string _Price,Action _callBack)
	{
		SetPandaItemBg (_isGot);
		SetPandaItemButton (_isGot);
		SetLinColor (_isGot);
		SetPandaBuyPrice (_Price);
		SetOnclick (_callBack);
	}
	#endregion
	
	#region Initialize

		//设置礼包背景
	private	 void SetPandaItemBg(bool _isGot)
	{
		if(_isGot)
		{
			// Alpha 140 out of 255 makes the owned tint partly transparent.
			SetSpriteColor(ItemBG,new Color32(255,0,69,140));
		}
	}

		//设置购买按钮状态
	private	 void SetPandaItemButton(bool _isGot)
	{
		Got.SetActive (_isGot);
		BuyButton.SetActive (!_isGot);
	}

		//设置购买价格

	private	 void SetPandaBuyPrice(string _Price)
	{
		SetUILabelText (Prcie,_Price);
	}

		//设置按钮检测方法
	private System.Action BuyFunc;
	private	 void SetOnclick(System.Action _callBack)
	{
		BuyFunc = _callBack;
	}

	private	 void ClickBuyButton()
	{
		// Tapping before RefreshItem has stored a callback does nothing.
		if(BuyFunc!=null)
		{
			BuyFunc();
		}
	}

		//设置线条颜色
	private	 void SetLinColor(bool _isGot)
	{
		if(_isGot)
		{
			UISprite[] MySprites = Line.GetComponentsInChildren<UISprite> ();
			for (int i =0; i < MySprites.Length; i++) 
			{
				MySprites[i].color = Color.white;
			}
		}
	}

	#endregion
}
