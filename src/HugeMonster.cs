/*
 * Holds a huge monster's lane choice, slow motion, attack switch and lane-blocking trigger, each
 * started by outside calls.
 */
using UnityEngine;

/// <summary>
/// 巨怪: 预警 (WARNING) 时封住一条车道; 主角在这条车道上进入攻击触发器时镜头变慢,
/// 离开时开始攻击. 攻击的封路触发器 (子物体 "FengLuTrigger") 在攻击前打开.
/// </summary>
public class HugeMonster : Monster
{
	public const float SLOW_CAMERA_TIME_SCALE = 0.2f;

	private int attackingRoadIndex;

	void Start()
	{
		// Random.Range with ints excludes the upper bound, so the lane is -1, 0 or 1.
		attackingRoadIndex = Random.Range(-1, 2);
	}

	public int GetAttackingRoadIndex()
	{
		return attackingRoadIndex;
	}

	public void StartHugeMonsterSlowCamera()
	{
		Time.timeScale = SLOW_CAMERA_TIME_SCALE;
	}

	public void ReturnToNormalTimeScale()
	{
		Time.timeScale = 1f;
	}

	public void StartStatusToAttacking()
	{
		mosterState = MonsterState.ATTACKING;
		if (animationController != null)
		{
			animationController.isAttack = true;
		}
	}

	public void hugeAttacingTriggerFengLuEnabled()
	{
		Transform fengLu = transform.Find("FengLuTrigger");
		if (fengLu != null)
		{
			fengLu.GetComponent<BoxCollider>().enabled = true;
		}
	}
}
