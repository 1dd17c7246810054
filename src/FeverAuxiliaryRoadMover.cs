using UnityEngine;

/// <summary>
/// 狂热辅助路: Move 后沿本地 z 以主角的速度前进, 和主角保持同步
/// </summary>
public class FeverAuxiliaryRoadMover : MonoBehaviour
{
	private float speed = 0f;

	public void Move(float roadSpeed)
	{
		speed = roadSpeed;
	}

	void Update()
	{
		transform.localPosition += new Vector3(0, 0, speed * Time.deltaTime);
	}
}
