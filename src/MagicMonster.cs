/*
 * Adds a random choice among the idle poses: ChangeMonsterResetIdelIndex picks one, and
 * MagicResetIdle later stops the road follower and plays that pose through the magic animator
 * controller.
 */
using UnityEngine;

/// <summary>
/// 魔法怪物: 碰到停止触发器时停下, 换一个随机的待机动作
/// </summary>
public class MagicMonster : Monster
{
	//待机动作的数量
	public const int RESET_IDLE_COUNT = 3;

	private int resetIdelIndex = 0;

	public void ChangeMonsterResetIdelIndex()
	{
		// Random.Range with int arguments excludes the upper bound, so the index is 0, 1 or 2.
		resetIdelIndex = Random.Range(0, RESET_IDLE_COUNT);
	}

	public void MagicResetIdle()
	{
		mosterState = MonsterState.None;
		if (basicMovement.roadFollower != null)
		{
			basicMovement.roadFollower.speed = 0f;
		}
		MagicMonsterAnimatorController controller = animationController as MagicMonsterAnimatorController;
		if (controller != null)
		{
			controller.monsterAnimator.SetInteger("ResetIdleIndex", resetIdelIndex);
			controller.PlayRunToResetIdle();
		}
	}
}
