/*
 * Drives a monster's Unity Animator through boolean parameters and direct Play calls, overriding
 * hooks from MonsterAnimationController. The Play methods raise or lower parameters to request
 * transitions, and PlayMagicRun and PlayRunToResetIdle also restart a state from time 0 and lower
 * most other flags. CheckAnimatorState reads the current state of layer 0. When that state is
 * idle, it copies the pending is* fields inherited from the base class into the animator and
 * resets them, so those requests take effect only once idle is reached. In resetIdle, happy and
 * die it lowers flags once that state is entered.
 */
using UnityEngine;


public class MagicMonsterAnimatorController : MonsterAnimationController
{
	public override void PlayRandomIdel ()
	{
		// Random.Range with int arguments excludes the upper bound, so percentage is 0..20 and
		// resetIdle starts 0% to 20% into its clip; for example 13 gives normalized time 0.13.
		int percentage = Random.Range (0, 21);
		monsterAnimator.Play("resetIdle",0,percentage*0.01f);
		monsterAnimator.SetBool ("IsDie", false);
	}
	
	/// <summary>
	/// Empty override, so the advance index has no effect for this monster.
	/// </summary>
	public override void SetAdvanceIndex(int value)
	{
		
	}

	/// <summary>
	/// Empty override, so the warn-attack index is ignored here too.
	/// </summary>
	public override void SetWarnAttackIndex(int value)
	{
		
	}

	public void PlayRunCallUp()
	{
		// IsResetIdle is lowered before the call-up flag is raised; PlayMagicIdle later lowers
		// both call-up flags.
		monsterAnimator.SetBool ("IsResetIdle", false);
		monsterAnimator.SetBool ("IsRunCallUp", true);
	}

	public void PlayIdleCallUp()
	{
		monsterAnimator.SetBool ("IsResetIdle", false);
		monsterAnimator.SetBool ("IsIdleCallUp", true);
	}

	public void PlayMagicIdle()
	{
		monsterAnimator.SetBool("IsRunCallUp",false);
		monsterAnimator.SetBool("IsIdleCallUp",false);
		monsterAnimator.SetBool ("IsIdle", true);
	}

	public void PlayMagicRun()
	{
		// Play jumps straight to run on layer 0 at time 0 regardless of transition conditions; the
		// flags below are then lowered so no other transition is pending.
		monsterAnimator.Play ("run",0,0);
		monsterAnimator.SetBool ("IsRun", true);
		monsterAnimator.SetBool ("IsAttack", false);
		monsterAnimator.SetBool ("IsAdvance", false);
		monsterAnimator.SetBool ("IsHitBack", false);
		monsterAnimator.SetBool ("IsHitStandUp", false);
		monsterAnimator.SetBool ("IsWarning", false);
		monsterAnimator.SetBool ("IsScare", false);
		monsterAnimator.SetBool ("IsAttackBack", false);
		monsterAnimator.SetBool ("IsAttackStandUp", false);
		monsterAnimator.SetBool ("IsResetIdle", false);
		monsterAnimator.SetBool ("IsRunCallUp", false);
		monsterAnimator.SetBool ("IsIdleCallUp",false);
	}

	public void PlayResetIdleToAttack()
	{
		monsterAnimator.SetBool("IsIdleCallUp",false);
		monsterAnimator.SetBool ("IsAttack", true);
	}

	public void PlayResetIdleToWarning()
	{
		monsterAnimator.SetBool("IsIdleCallUp",false);
		monsterAnimator.SetBool ("IsWarning", true);
	}

	public void FeverToIdel()
	{
		monsterAnimator.Play ("idle",0,0);
	}

	public void PlayRunToResetIdle()
	{
		// Same pattern as PlayMagicRun, but this one also lowers IsHappy, IsIdle, IsDie and IsRun.
		monsterAnimator.Play ("resetIdle",0,0);
		monsterAnimator.SetBool ("IsResetIdle", true);
		monsterAnimator.SetBool ("IsHappy", false);
		monsterAnimator.SetBool ("IsAttack", false);
		monsterAnimator.SetBool ("IsAdvance", false);
		monsterAnimator.SetBool ("IsHitBack", false);
		monsterAnimator.SetBool ("IsIdle", false);
		monsterAnimator.SetBool ("IsDie", false);
		monsterAnimator.SetBool ("IsHitStandUp", false);
		monsterAnimator.SetBool ("IsWarning", false);
		monsterAnimator.SetBool ("IsScare", false);
		monsterAnimator.SetBool ("IsAttackBack", false);
		monsterAnimator.SetBool ("IsAttackStandUp", false);
		monsterAnimator.SetBool ("IsRunCallUp", false);
		monsterAnimator.SetBool ("IsIdleCallUp",false);
		monsterAnimator.SetBool ("IsRun", false);
	}
		
	public override void CheckAnimatorState()
	{
		// Only layer 0 is checked, and fullPathHash includes the "Base Layer." prefix, so the
		// names below must match the controller's full state paths.
		AnimatorStateInfo state = monsterAnimator.GetCurrentAnimatorStateInfo(0);
			
		if(state.fullPathHash == Animator.StringToHash("Base Layer.resetIdle"))
		{
			monsterAnimator.SetBool("IsResetIdle",false);
			monsterAnimator.SetBool("IsRun",false);	
		}

		if(state.fullPathHash == Animator.StringToHash("Base Layer.idle"))
		{
			// IsWarning and IsAttackBack are not copied here, although isWarning and isAttackBack
			// are reset below.
			monsterAnimator.SetBool("IsAttack",isAttack);
			monsterAnimator.SetBool("IsAdvance",isAdvance);
			monsterAnimator.SetBool("IsHitBack",isHitBack);
			monsterAnimator.SetBool("IsIdle",isIdle);
			monsterAnimator.SetBool("IsDie",isDie);
			monsterAnimator.SetBool("IsHappy",isHappy);
			monsterAnimator.SetBool("IsHitStandUp",isHitStandUp);
			monsterAnimator.SetBool("IsRun",false);
			monsterAnimator.SetBool("IsScare",isScare);
			monsterAnimator.SetBool("IsAttackStandUp",isAttackStandUp);
			monsterAnimator.SetBool("IsResetIdle",false);
			monsterAnimator.SetBool ("IsRunCallUp", false);
			monsterAnimator.SetBool ("IsIdleCallUp",false);

			// Resetting the fields after copying means each queued request is applied only once,
			// on the next pass through idle.
			isAttack=false;
			isAdvance=false;
			isHitBack=false;
			isIdle=false;
			isDie=false;
			isHitStandUp=false;
			isHappy=false;
			isWarning=false;
			isRun =false;
			isScare=false;
			isAttackBack=false;
			isAttackStandUp=false;
		}

		if (state.fullPathHash == Animator.StringToHash ("Base Layer.happy")) {
			monsterAnimator.SetBool ("IsHappy", false);
			monsterAnimator.SetBool ("IsAttack", false);
			monsterAnimator.SetBool ("IsAdvance", false);
			monsterAnimator.SetBool ("IsHitBack", false);
			monsterAnimator.SetBool ("IsIdle", false);
			monsterAnimator.SetBool ("IsDie", false);
			monsterAnimator.SetBool ("IsHitStandUp", false);
			monsterAnimator.SetBool ("IsWarning", false);
			monsterAnimator.SetBool ("IsRun", false);
			monsterAnimator.SetBool ("IsScare", false);
			monsterAnimator.SetBool ("IsAttackBack", false);
			monsterAnimator.SetBool ("IsAttackStandUp", false);
			monsterAnimator.SetBool ("IsResetIdle", false);
			monsterAnimator.SetBool ("IsRunCallUp", false);
			monsterAnimator.SetBool ("IsIdleCallUp", false);
		}

		// IsDie is left as it is in the die state, whereas the happy branch lowers it.
		if(state.fullPathHash == Animator.StringToHash("Base Layer.die"))
		{
			monsterAnimator.SetBool("IsHappy",false);
			monsterAnimator.SetBool("IsAttack",false);
			monsterAnimator.SetBool("IsAdvance",false);
			monsterAnimator.SetBool("IsHitBack",false);
			monsterAnimator.SetBool("IsHitStandUp",false);
			monsterAnimator.SetBool("IsWarning",false);
			monsterAnimator.SetBool("IsRun",false);
			monsterAnimator.SetBool("IsScare",false);
			monsterAnimator.SetBool("IsAttackBack",false);
			monsterAnimator.SetBool("IsAttackStandUp",false);
			monsterAnimator.SetBool("IsResetIdle",false);
			monsterAnimator.SetBool("IsRunCallUp",false);
			monsterAnimator.SetBool("IsIdleCallUp",false);
		}
	}
}
