/*
 * Places the first prefab of the current obstacle pattern on each new road segment through the
 * shared object pool, unless paused. HideGroundGameobject sets the pause and the resume
 * notification clears it; both arrive by SendMessage after the registration in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 障碍管理 (路跟随者的第二个子物体)
/// 
/// 新铺的路段上放当前关卡的第一个障碍预制体 (GetCurrentLvPrefanbName, 后面的由检查点预加载).
/// 狂热真正开始 (狂热模式隐藏地面物体) 后暂停放障碍, 直到 INGAME_ON_RESUME_OBSTACLE_MANAGER.
/// </summary>
public class ObstacleManager : MonoBehaviour
{
	public bool isPaused = false;

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, JinXNotificationConstant.HIDE_GAMEOBJECT_IN_GROUND);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.INGAME_ON_RESUME_OBSTACLE_MANAGER);
	}

	void HideGroundGameobject()
	{
		isPaused = true;
	}

	void INGAME_ON_RESUME_OBSTACLE_MANAGER()
	{
		isPaused = false;
	}

	/// <summary>
	/// 当前关卡的障碍预制体名 (按本物体上的花样来源, 没有时为空)
	/// </summary>
	public List<string> GetCurrentLvPrefanbName()
	{
		PatternSelector selector = GetComponent<PatternSelector>();
		// The pattern comes from a PatternSelector on this same object. If there is none, or the
		// pattern is null, the list is empty and nothing is placed.
		LevelData level = selector != null ? selector.getNextPatternObjectData() : null;
		return level != null ? level.prefabNames : new List<string>();
	}

	public void PlaceObstacles(Transform road)
	{
		if (isPaused)
		{
			return;
		}
		List<string> prefabNames = GetCurrentLvPrefanbName();
		if (prefabNames.Count > 0)
		{
			// Only the first name in the list is placed here.
			ObjectPool.DefaultObjectPool.GetObjectFromPool(prefabNames[0], road, road);
		}
	}
}
