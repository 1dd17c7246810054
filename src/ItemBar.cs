/*
 * Gives subclasses a shared ItemBG field and two setters they can call with unassigned widgets;
 * each setter does nothing on null.
 */
using UnityEngine;

/// <summary>
/// 商店里一行商品的基类: 背景和设置控件的方法 (控件没有放时跳过)
/// </summary>
public class ItemBar : MonoBehaviour
{
	[SerializeField] protected UISprite ItemBG;

	protected void SetSpriteColor(UISprite _sprite, Color _color)
	{
		if (_sprite != null)
		{
			_sprite.color = _color;
		}
	}

	protected void SetUILabelText(UILabel _label, string _text)
	{
		if (_label != null)
		{
			_label.text = _text;
		}
	}
}
