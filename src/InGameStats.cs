using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 局内统计: 按任务目标 (TaskService.TARGET_TYPE_*) 累计这一局的值, 并报给任务服务
/// </summary>
public class InGameStats : MonoBehaviour
{
	private Dictionary<int, float> stats = new Dictionary<int, float>();
	private TaskService taskService = new TaskService();

	public void UpdateStats(int targetType, float value)
	{
		stats[targetType] = GetStats(targetType) + value;
		taskService.OnKPIChanged(targetType, value);
	}

	private float GetStats(int targetType)
	{
		float value;
		return stats.TryGetValue(targetType, out value) ? value : 0f;
	}
}
