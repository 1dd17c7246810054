using UnityEngine;

/// <summary>
/// 关卡障碍的根物体标记: 关卡完整性检查按它找到场景里的关卡
/// </summary>
public class ObstacleSorter : MonoBehaviour
{
}
