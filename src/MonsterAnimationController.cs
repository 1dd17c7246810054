/*
 * Finds an Animator among the children if none is assigned. Each frame it calls two overridable
 * hooks in a fixed order; the base hooks do nothing except push the shield flag. The Play methods
 * drive the Animator at once, while PlayHappyAnimation only raises a flag for a subclass to act
 * on.
 */
using UnityEngine;

/// <summary>
/// 怪物动画控制
/// 
/// is* 是等待交给 Animator 的动作请求, 子类的 CheckAnimatorState 在合适的状态里把它们交给
/// Animator 并清掉; 每帧先 CheckAnimatorState 再 AfterUpdate (默认把 haveShield 交给 Animator).
/// </summary>
public class MonsterAnimationController : MonoBehaviour
{
	public Animator monsterAnimator;
	public bool haveShield = false;

	public bool isAttack, isAdvance, isHitBack, isIdle, isDie, isHappy, isHitStandUp;
	public bool isWarning, isRun, isScare, isAttackBack, isAttackStandUp, isRunOver;

	void Awake()
	{
		if (monsterAnimator == null)
		{
			monsterAnimator = GetComponentInChildren<Animator>();
		}
	}

	void Update()
	{
		CheckAnimatorState();
		AfterUpdate();
	}

	//从随机的进度开始待机, 几个怪物不会同步
	public virtual void PlayRandomIdel()
	{
		// Random.Range(0, 21) yields 0 to 20, so the idle starts somewhere between 0.00 and 0.20
		// of its normalized clip time.
		monsterAnimator.Play("idle", 0, Random.Range(0, 21) * 0.01f);
	}

	public virtual void SetAdvanceIndex(int value)
	{
		monsterAnimator.SetInteger("AdvanceIndex", value);
	}

	public virtual void SetWarnAttackIndex(int value)
	{
		monsterAnimator.SetInteger("WarnAttackIndex", value);
	}

	public virtual void CheckAnimatorState()
	{
	}

	//重置后清掉所有动作请求
	public virtual void AfterReset()
	{
		isAttack = isAdvance = isHitBack = isIdle = isDie = isHappy = isHitStandUp = false;
		isWarning = isRun = isScare = isAttackBack = isAttackStandUp = isRunOver = false;
	}

	public virtual void PlayDieAnimation()
	{
		monsterAnimator.SetBool("IsDie", true);
		// Play jumps straight to the start of the die state without waiting for an Animator
		// transition.
		monsterAnimator.Play("die", 0, 0f);
	}

	public virtual void AfterUpdate()
	{
		monsterAnimator.SetBool("HaveShield", haveShield);
	}

	public virtual void PlayHappyAnimation()
	{
		isHappy = true;
	}
}
