/*
 * When a monster's TounchTrigger collider enters this slope trigger and the monster isn't moving
 * normally, it is pushed back.
 */
using UnityEngine;

public class MonsterSlideOnSlopeTrigger : MonoBehaviour {



	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "TounchTrigger") {
			
			Monster monster = other.transform.parent.parent.GetComponent<Monster>();
			bool isNormalMove=monster.basicMovement.GetIsMove();
			if(isNormalMove==false)
			{
				// This sets a zero back direction and the NONE attack type before starting the
				// BEHITBACK back move.
				monster.SetBackDirection(Vector3.zero,false,AttackType.NONE);
				monster.MonsterBackMove(false,MonsterState.BEHITBACK, false,false,false,false,false,false );
			}
			else
			{
			}
			
		}
	}
}
