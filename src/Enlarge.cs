/*
 * Scales the transform by ENLARGE_SCALE for ENLARGE_TIME seconds, counting down in Update and then
 * restoring the saved scale.
 */
using UnityEngine;

/// <summary>
/// 变大道具: OnEnlarge 后 ENLARGE_TIME 秒内主角放大到 ENLARGE_SCALE 倍, 时间到恢复
/// </summary>
public class Enlarge : MonoBehaviour
{
	public const float ENLARGE_TIME = 8f;
	public const float ENLARGE_SCALE = 2f;

	public float enlargeTime = 0f;
	private Vector3 normalScale;

	public void OnEnlarge()
	{
		// A repeat call while enlarged only refreshes the timer, so the scale never compounds.
		if (enlargeTime <= 0f)
		{
			normalScale = transform.localScale;
			transform.localScale = normalScale * ENLARGE_SCALE;
		}
		enlargeTime = ENLARGE_TIME;
	}

	void Update()
	{
		if (enlargeTime <= 0f)
		{
			return;
		}
		enlargeTime -= Time.deltaTime;
		if (enlargeTime <= 0f)
		{
			transform.localScale = normalScale;
		}
	}
}
