using UnityEngine;

/// <summary>
/// 跟随相机: 子物体中的相机每帧 (LateUpdate) 移到 targetObject 的位置加 offset, 并看向它
/// </summary>
public class FollowCamera : MonoBehaviour
{
	public GameObject targetObject;
	public Vector3 offset = new Vector3(0, 6, -10);

	void LateUpdate()
	{
		Camera followCamera = GetComponentInChildren<Camera>();
		if (targetObject == null || followCamera == null)
		{
			return;
		}
		followCamera.transform.position = targetObject.transform.position + offset;
		followCamera.transform.LookAt(targetObject.transform);
	}
}
