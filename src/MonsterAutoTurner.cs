/*
 * Makes a monster jump, using the height and time set on this component, when the monster's
 * side-wall collider named sideWallTrriger enters this trigger.
 */
using UnityEngine;
using Holoville.HOTween;
public class MonsterAutoTurner : MonoBehaviour {

		public float 	height = 6f;
		public float	time = 0.05f;
		void OnTriggerEnter(Collider other)
		{
				if(other.gameObject.name == "sideWallTrriger")
				{
						Monster monster = other.transform.parent.parent.GetComponent<Monster>();
						// The check uses the exact runtime type name. Thieves jump only in the RUN
						// state, and magic monsters jump in any state.
						if(monster.GetType().ToString() == "ThiefMonster")
						{
								if(monster.mosterState == MonsterState.RUN)
					  			  monster.MonsterJump(height,time);
						}
						else if(monster.GetType().ToString() == "MagicMonster")
						{
					  			monster.MonsterJump(height,time);
						}
				}
		}
}
