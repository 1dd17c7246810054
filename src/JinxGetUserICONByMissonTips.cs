/*
 * Wraps a mission-progress window: callers set the icon, the "count / target" text and the slider
 * fill, and show or hide the window object. ClickButton forwards to callFunc only when one is set.
 */
using UnityEngine;
 

public class JinxGetUserICONByMissonTips : WindowBase {

	[SerializeField] private UISlider SliMissonJindu;
	[SerializeField] private UILabel LabMissonJinduText;
	[SerializeField] private UISprite SprMissoinICON;
	[SerializeField] private GameObject GobjGetICONbyMissonWindows;

	/// <summary>
	/// Sets the jindu slider.
	/// </summary>
	/// <param name="_count">Count.</param>
	/// <param name="_targetcount">Targetcount.</param>
	public void SetJinduSlider(float _count,float _targetcount)
	{

		// The slider takes a 0 to 1 fraction, e.g. _count 3 and _targetcount 4 give 0.75.
		float progress = _count / _targetcount;
		this.SetSliderValue (SliMissonJindu, progress);

	}

	public  void SetMissoinTypeICON(string  SprName)
	{
		this.SetUISprName (SprMissoinICON, SprName);
	}

	public void  SetJinduText(string _count,string  _targetcount  )
	{
		// Both arguments are already strings, so number formatting is left to the caller; e.g. "3"
		// and "4" give "3 / 4".
		string jinduText = _count + " / " + _targetcount;
		this.SetUILabText (LabMissonJinduText, jinduText);
	}

	private void SetSliderValue(UISlider _uiSlider, float _vaule)
	{
		if (_uiSlider != null)
		{
			_uiSlider.value = _vaule;
		}
	}

	public  void  CloseWindows()
	{
		GobjGetICONbyMissonWindows.SetActive (false);
	}

	public  void  ShowWindows()
	{
		GobjGetICONbyMissonWindows.SetActive (true);
	}

	public sealed override void  ClickButton()
	{
		if(callFunc != null)
		{
			callFunc();
		}
	}



}
