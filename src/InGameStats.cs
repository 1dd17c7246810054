using UnityEngine;

/// <summary>
/// 局内统计: 任务目标 (TaskService.TARGET_TYPE_*) 的值变了就报给任务服务, 由它累计
/// </summary>
public class InGameStats : MonoBehaviour
{
	public void UpdateStats(int targetType, float value)
	{
		ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(targetType, value);
	}
}
