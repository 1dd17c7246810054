/*
 * Animator state behaviour whose enter and exit callbacks are both empty, so attaching it has no
 * effect.
 */
using UnityEngine;

public class OnJinxLeftRigthState : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        
    }
}
