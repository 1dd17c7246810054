using UnityEngine;

/// <summary>
/// 放在路段上的物体: 所在的路线 (path) 和沿路的比例 (zProportion), 出生时的本地位置.
/// 路段从对象池重新铺出来时 RoadCreateManager 调用 ResetDatas, 子类在这里还原自己.
/// </summary>
public class PathAwareObject : MonoBehaviour
{
	public Path path;
	public float zProportion = 0f;
	//重置后是否随路移动
	public bool activeAtStart = true;
	public Vector3 bornLocalPosition;

	void Awake()
	{
		bornLocalPosition = transform.localPosition;
		//所在路段的路线: 往上找第一个下面有 Path 的父物体
		for (Transform parent = transform.parent; path == null && parent != null; parent = parent.parent)
		{
			path = parent.GetComponentInChildren<Path>();
		}
	}

	public virtual void ResetDatas()
	{
	}
}
