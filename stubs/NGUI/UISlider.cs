// Stand-in for NGUI (UISlider): keeps the fill value, held between 0 and 1; draws nothing.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
