using UnityEngine;

/// <summary>
/// State behaviour whose enter hook is empty, so entering the state triggers nothing.
/// </summary>
public class MonsterRandomIdle : StateMachineBehaviour {

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    }
}
