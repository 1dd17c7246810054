/*
 * Drives a shielded monster's Animator by overriding base-class hooks. Idle and death pick a
 * shield or normal clip from haveShield, and the happy request only sets an Animator bool.
 * CheckAnimatorState reads layer 0's current state. In either idle state it pushes the pending isX
 * fields into Animator bools and then clears the fields, so each request is sent once. In happy
 * and die states it forces most bools false so the graph does not leave those states on stale
 * requests.
 */
using System;
using UnityEngine;

public class ShieldMonsterAnimatorController : MonsterAnimationController
{
    public override void PlayRandomIdel()
    {
        // Random.Range with ints excludes the upper bound, so percentage is 0..20 and the idle starts at
        // 0% to 20% of its clip. This keeps several monsters from idling in sync.
        int percentage = UnityEngine.Random.Range(0, 21);
        // haveShield picks the shield or normal variant of the clip; PlayDieAnimation uses the
        // same rule.
        if (this.haveShield)
        {
            // The third argument is normalized time, so a percentage of 13 starts the clip at 0.13
            // of its length on layer 0.
            base.monsterAnimator.Play("shieldIdle", 0, percentage * 0.01f);
        }
        else
        {
            base.monsterAnimator.Play("normalIdle", 0, percentage * 0.01f);
        }
        // Clearing isAdvance and writing it straight to the Animator keeps the forced idle from
        // moving on to advance at once.
        this.isAdvance = false;
        base.monsterAnimator.SetBool("IsAdvance", this.isAdvance);
    }

    /// <summary>
    /// Empty override, so advance index values passed in are dropped for this monster.
    /// </summary>
    public override void SetAdvanceIndex(int value)
    {
    }

    /// <summary>
    /// Empty override, so warn-attack index values are dropped.
    /// </summary>
    public override void SetWarnAttackIndex(int value)
    {
    }

    public override void AfterReset()
    {
        // Writes only the Animator parameter; the haveShield field used by the idle and die
        // choices is not changed here.
        base.monsterAnimator.SetBool("HaveShield", true);
    }

    public override void PlayDieAnimation()
    {
        // When the component is disabled, no death clip is played.
        if (base.enabled)
        {
            if (this.haveShield)
            {
                // Normalized time 0 restarts the clip from its first frame, even if this state is
                // already playing.
                base.monsterAnimator.Play("shieldDie", 0, 0f);
            }
            else
            {
                base.monsterAnimator.Play("normalDie", 0, 0f);
            }
        }
    }

    public override void AfterUpdate()
    {
    }

    public override void CheckAnimatorState()
    {
        // Matching uses fullPathHash against full "Base Layer.group.state" paths. Renaming a state
        // or sub-state machine in the controller stops the matching branch from running.
        AnimatorStateInfo currentAnimatorStateInfo = base.monsterAnimator.GetCurrentAnimatorStateInfo(0);
        // isHappy, isWarning and isAttackBack are cleared below without being written, so requests
        // in them made before reaching idle are discarded.
        if (currentAnimatorStateInfo.fullPathHash == Animator.StringToHash("Base Layer.idle.shieldIdle"))
        {
            base.monsterAnimator.SetBool("IsAttack", this.isAttack);
            base.monsterAnimator.SetBool("IsAdvance", this.isAdvance);
            base.monsterAnimator.SetBool("IsHitBack", this.isHitBack);
            base.monsterAnimator.SetBool("IsIdle", this.isIdle);
            base.monsterAnimator.SetBool("IsDie", this.isDie);
            base.monsterAnimator.SetBool("IsHitStandUp", this.isHitStandUp);
            base.monsterAnimator.SetBool("IsRun", this.isRun);
            base.monsterAnimator.SetBool("IsScare", this.isScare);
            base.monsterAnimator.SetBool("IsAttackStandUp", this.isAttackStandUp);
            base.monsterAnimator.SetBool("IsRunOver", this.isRunOver);
            // Fields are reset after writing. A single isAttack = true sets IsAttack true on one
            // idle check, and the next idle check writes it back to false.
            this.isAttack = false;
            this.isAdvance = false;
            this.isHitBack = false;
            this.isIdle = false;
            this.isDie = false;
            this.isHitStandUp = false;
            this.isHappy = false;
            this.isWarning = false;
            this.isRun = false;
            this.isScare = false;
            this.isAttackBack = false;
            this.isAttackStandUp = false;
            this.isRunOver = false;
        }
        // Same transfer-and-clear as the shield idle branch, applied to the normal idle state.
        if (currentAnimatorStateInfo.fullPathHash == Animator.StringToHash("Base Layer.idle.normalIdle"))
        {
            base.monsterAnimator.SetBool("IsAttack", this.isAttack);
            base.monsterAnimator.SetBool("IsAdvance", this.isAdvance);
            base.monsterAnimator.SetBool("IsHitBack", this.isHitBack);
            base.monsterAnimator.SetBool("IsIdle", this.isIdle);
            base.monsterAnimator.SetBool("IsDie", this.isDie);
            base.monsterAnimator.SetBool("IsHitStandUp", this.isHitStandUp);
            base.monsterAnimator.SetBool("IsRun", this.isRun);
            base.monsterAnimator.SetBool("IsScare", this.isScare);
            base.monsterAnimator.SetBool("IsAttackStandUp", this.isAttackStandUp);
            base.monsterAnimator.SetBool("IsRunOver", this.isRunOver);
            this.isAttack = false;
            this.isAdvance = false;
            this.isHitBack = false;
            this.isIdle = false;
            this.isDie = false;
            this.isHitStandUp = false;
            this.isHappy = false;
            this.isWarning = false;
            this.isRun = false;
            this.isScare = false;
            this.isAttackBack = false;
            this.isAttackStandUp = false;
            this.isRunOver = false;
        }
        // Happy states force the listed bools false, including IsHappy, so the request from
        // PlayHappyAnimation is used up once the state is reached. The isX fields are left alone,
        // so pending requests still reach the next idle. IsRunOver is not touched.
        if (currentAnimatorStateInfo.fullPathHash == Animator.StringToHash("Base Layer.happy.shieldHappy"))
        {
            base.monsterAnimator.SetBool("IsHappy", false);
            base.monsterAnimator.SetBool("IsAttack", false);
            base.monsterAnimator.SetBool("IsAdvance", false);
            base.monsterAnimator.SetBool("IsHitBack", false);
            base.monsterAnimator.SetBool("IsIdle", false);
            base.monsterAnimator.SetBool("IsDie", false);
            base.monsterAnimator.SetBool("IsHitStandUp", false);
            base.monsterAnimator.SetBool("IsWarning", false);
            base.monsterAnimator.SetBool("IsRun", false);
            base.monsterAnimator.SetBool("IsScare", false);
            base.monsterAnimator.SetBool("IsAttackBack", false);
            base.monsterAnimator.SetBool("IsAttackStandUp", false);
        }
        // Same clearing as the shield happy branch, applied to the normal happy state.
        if (currentAnimatorStateInfo.fullPathHash == Animator.StringToHash("Base Layer.happy.normalHappy"))
        {
            base.monsterAnimator.SetBool("IsHappy", false);
            base.monsterAnimator.SetBool("IsAttack", false);
            base.monsterAnimator.SetBool("IsAdvance", false);
            base.monsterAnimator.SetBool("IsHitBack", false);
            base.monsterAnimator.SetBool("IsIdle", false);
            base.monsterAnimator.SetBool("IsDie", false);
            base.monsterAnimator.SetBool("IsHitStandUp", false);
            base.monsterAnimator.SetBool("IsWarning", false);
            base.monsterAnimator.SetBool("IsRun", false);
            base.monsterAnimator.SetBool("IsScare", false);
            base.monsterAnimator.SetBool("IsAttackBack", false);
            base.monsterAnimator.SetBool("IsAttackStandUp", false);
        }
        // Die states clear the other bools but leave IsIdle, IsDie and IsRunOver as they are.
        if (currentAnimatorStateInfo.fullPathHash == Animator.StringToHash("Base Layer.die.normalDie"))
        {
            base.monsterAnimator.SetBool("IsHappy", false);
            base.monsterAnimator.SetBool("IsAttack", false);
            base.monsterAnimator.SetBool("IsAdvance", false);
            base.monsterAnimator.SetBool("IsHitBack", false);
            base.monsterAnimator.SetBool("IsHitStandUp", false);
            base.monsterAnimator.SetBool("IsWarning", false);
            base.monsterAnimator.SetBool("IsRun", false);
            base.monsterAnimator.SetBool("IsScare", false);
            base.monsterAnimator.SetBool("IsAttackBack", false);
            base.monsterAnimator.SetBool("IsAttackStandUp", false);
        }
        // Same clearing as the normal die branch, applied to the shield die state.
        if (currentAnimatorStateInfo.fullPathHash == Animator.StringToHash("Base Layer.die.shieldDie"))
        {
            base.monsterAnimator.SetBool("IsHappy", false);
            base.monsterAnimator.SetBool("IsAttack", false);
            base.monsterAnimator.SetBool("IsAdvance", false);
            base.monsterAnimator.SetBool("IsHitBack", false);
            base.monsterAnimator.SetBool("IsHitStandUp", false);
            base.monsterAnimator.SetBool("IsWarning", false);
            base.monsterAnimator.SetBool("IsRun", false);
            base.monsterAnimator.SetBool("IsScare", false);
            base.monsterAnimator.SetBool("IsAttackBack", false);
            base.monsterAnimator.SetBool("IsAttackStandUp", false);
        }
    }

    public override void PlayHappyAnimation()
    {
        // Only the Animator bool is set, not the isHappy field; CheckAnimatorState sets it back to
        // false once a happy state is playing.
        base.monsterAnimator.SetBool("IsHappy", true);
    }
}
