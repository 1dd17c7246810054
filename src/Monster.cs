/*
 * Runs a monster's jump timer and knockback drift each frame, on top of the movement and animation
 * components found among its children in Awake. A jump raises the movement's ground level, which
 * drops back to zero when the timer runs out. Knockback takes its direction from SetBackDirection
 * and its state from MonsterBackMove. The root keeps sliding until SlopeDownHasComplete clears the
 * direction. ResetMonster restores state, kill state, movement and life bars.
 */
using UnityEngine;

/// <summary>
/// 怪物 (在怪物的根物体上)
/// 
/// 身体 (第一个子物体) 上有左右移动, 动画控制和侧墙触发器 (sideWallTrriger). 状态 mosterState,
/// 被谁杀死 killState (0 活着, -1 撞墙). 被击退时沿 backDirection 后退, 下坡结束停下.
/// </summary>
public class Monster : MonoBehaviour
{
	public const float BACK_SPEED = 10f;

	public MonsterState mosterState = MonsterState.None;
	public BasicLeftRigthMovement basicMovement;
	public int killState = 0;

	protected MonsterAnimationController animationController;
	private Vector3 backDirection = Vector3.zero;
	private float jumpTime = 0f;

	void Awake()
	{
		basicMovement = GetComponentInChildren<BasicLeftRigthMovement>();
		animationController = GetComponentInChildren<MonsterAnimationController>();
	}

	void Update()
	{
		if (jumpTime > 0f)
		{
			jumpTime -= Time.deltaTime;
			// The ground level is reset only on the frame the timer crosses zero. Calling
			// MonsterJump again before then restarts the timer with the new height.
			if (jumpTime <= 0f)
			{
				basicMovement.groundLevel = 0f;
			}
		}
		if (backDirection != Vector3.zero)
		{
			// The direction is not normalized, so its length scales the speed; for example,
			// (0,0,2) moves the root 20 units per second.
			transform.position += backDirection * BACK_SPEED * Time.deltaTime;
		}
	}

	//跳起 height 高, time 秒后落回
	public void MonsterJump(float height, float time)
	{
		basicMovement.groundLevel = height;
		jumpTime = time;
	}

	public void MonsterTurnLeft()
	{
		basicMovement.TurnLeft();
	}

	public void MonsterTurnRight()
	{
		basicMovement.TurnRight();
	}

	public void MonsterDie()
	{
		basicMovement.enabled = false;
		if (animationController != null)
		{
			animationController.PlayDieAnimation();
		}
	}

	public void SetMonsterKillState(int state)
	{
		killState = state;
	}

	public void SetBackDirection(Vector3 direction, bool byPlayer, AttackType type)
	{
		backDirection = direction;
	}

	/// <summary>
	/// 被击退: 进入 backState (击退的动画随状态), 沿 SetBackDirection 给的方向后退
	/// </summary>
	public void MonsterBackMove(bool byPlayer, MonsterState backState, params bool[] backEffects)
	{
		mosterState = backState;
		if (animationController != null)
		{
			animationController.isHitBack = backState == MonsterState.BEHITBACK;
			animationController.isAttackBack = backState == MonsterState.BEATTACKBACK;
		}
	}

	//滑下坡结束: 不再后退
	public void SlopeDownHasComplete()
	{
		backDirection = Vector3.zero;
	}

	/// <summary>
	/// 回到初始状态 (路段重新铺出时)
	/// </summary>
	protected void ResetMonster()
	{
		mosterState = MonsterState.None;
		killState = 0;
		backDirection = Vector3.zero;
		// This turns movement back on after MonsterDie switched it off.
		basicMovement.enabled = true;
		foreach (MonsterLifeBar bar in GetComponentsInChildren<MonsterLifeBar>(true))
		{
			bar.ResetBar();
		}
		if (animationController != null)
		{
			animationController.AfterReset();
			animationController.PlayRandomIdel();
		}
	}
}
