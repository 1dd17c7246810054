using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 选路: RoadCreateManager 铺路时问同一物体上的选路器接下来铺哪几段
/// </summary>
public abstract class RoadSelector : MonoBehaviour
{
	public abstract IList<RoadSelectResult> GetNextRoads();
}
