/*
 * Animator state behaviour that, on entering its state, loops the climb sound, spawns a climb
 * particle with false, and keeps the player's combo open with a 1.8 hold timing.
 */
using UnityEngine;

/**
 * JinxClimb上下主角向右表现动画流程
 */
public class OnJinxClimbRight : StateMachineBehaviour
{

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        JinxAudioService.AudioService.PlayLoopAudio("SFX_Climb", 1f);
        Player.sharedPlayer().particleActiveManager.CreateClimbParticle(false);
        Player.sharedPlayer().ingamedatamanager.SetComboCanNotEnd();
        Player.sharedPlayer().ingamedatamanager.SetComboHoldInTargetTiming(1.8f);
    }
}
