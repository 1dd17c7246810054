using UnityEngine;

/// <summary>
/// 一级界面的摄像机: 裁剪摄像机 camclip 与粒子摄像机 parCamera (子物体), 供各界面设置视口
/// </summary>
public class JinxIpxContralCamera_Lv1 : MonoBehaviour
{
	public static Camera Camclip;
	public static Camera parCamera;

	void Awake()
	{
		Camclip = transform.Find("camclip").GetComponent<Camera>();
		parCamera = transform.Find("parCamera").GetComponent<Camera>();
	}
}
