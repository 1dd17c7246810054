using UnityEngine;

/// <summary>
/// 弹出缩放: 每次启用时从 from 倍缩放到 to 倍 (相对物体原来的缩放), 播完自己停用;
/// 中途停用时直接回到 to, 所以关掉动画 (enabled = false) 窗口也是完整大小.
/// </summary>
public class MyTweenScale : MonoBehaviour
{
	public float from = 0.5f;
	public float to = 1f;
	public float duration = 0.3f;

	private Vector3 baseScale;
	private bool hasBaseScale;
	private float time;

	void OnEnable()
	{
		if (!hasBaseScale)
		{
			baseScale = transform.localScale;
			hasBaseScale = true;
		}
		time = 0f;
		transform.localScale = baseScale * from;
	}

	void Update()
	{
		//界面动画不受 timeScale 影响
		time += Time.unscaledDeltaTime;
		float t = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
		//回弹: 先略超出再回到 to
		float s = Mathf.LerpUnclamped(from, to, EaseOutBack(t));
		transform.localScale = baseScale * s;
		if (t >= 1f)
		{
			enabled = false;
		}
	}

	void OnDisable()
	{
		if (hasBaseScale)
		{
			transform.localScale = baseScale * to;
		}
	}

	private static float EaseOutBack(float t)
	{
		const float c = 1.70158f;
		t -= 1f;
		return t * t * ((c + 1f) * t + c) + 1f;
	}
}
