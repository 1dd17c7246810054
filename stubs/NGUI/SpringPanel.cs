// Stand-in for NGUI (SpringPanel): springs its panel's object to the target position, then switches itself off.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		bool arrived = (after - target).sqrMagnitude < 0.01f;
		if (arrived)
		{
			after = target;
		}
		transform.localPosition = after;

		// The clip region stays where it is on screen while the content moves under it.
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector3 moved = after - before;
			panel.clipOffset = new Vector2(panel.clipOffset.x - moved.x, panel.clipOffset.y - moved.y);
			if (panel.onClipMove != null)
			{
				panel.onClipMove(panel);
			}
		}
		if (arrived)
		{
			enabled = false;
		}
	}
}
