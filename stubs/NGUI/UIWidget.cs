// Stand-in for NGUI (UIWidget): keeps the widget's size, colour and pivot; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public int width = 100;
	public int height = 100;
	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;

	// The alpha is the colour's alpha, as a tween of "alpha" expects.
	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// Marks the widget for a rebuild of its geometry; with nothing drawn there is nothing to rebuild.
	public void SetDirty()
	{
	}
}
