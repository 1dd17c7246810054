// Stand-in for NGUI (UIPanel): keeps the clip region; tells listeners when the region moves.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public delegate void OnClippingMoved(UIPanel panel);

	// Centre x, centre y, width, height.
	public Vector4 clipRange = new Vector4(0f, 0f, 300f, 200f);
	public Vector2 clipOffset = Vector2.zero;
	public OnClippingMoved onClipMove;
}
