using UnityEngine;

/// <summary>
/// 复活: 复活过程中 isRebirthing 为 true (旋转物体继续转, 不触发新手引导, 可进入路的子节点)
/// </summary>
public class RebirthManager : MonoBehaviour
{
	public bool isRebirthing = false;
}
