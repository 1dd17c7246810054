/*
 * A state machine behaviour that adds no callbacks of its own.
 */
using UnityEngine;

	public class Dust : StateMachineBehaviour
	{

	}
