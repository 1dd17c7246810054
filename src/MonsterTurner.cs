/*
 * Turns a thief monster left or right at random when its side-wall collider enters this trigger.
 */
using UnityEngine;
using Holoville.HOTween;

public class MonsterTurner : MonoBehaviour {

		void OnTriggerEnter(Collider other)
		{
				if(other.gameObject.name == "sideWallTrriger")
				{
						Monster monster = other.transform.parent.parent.GetComponent<Monster>();
						if(monster.GetType().ToString()== typeof(ThiefMonster).ToString())//如果是小偷怪物
						{
								// The integer form of Random.Range excludes its maximum, so i is 0
								// or 1 and each turn has an even chance.
								int i = Random.Range(0,2);	
								if(i==0)//如果等于0转左边
								{	
							
					  				monster.MonsterTurnLeft();
								}
								else	//如果不等于0转右边
								{
						 			monster.MonsterTurnRight();
								}
								
						}
				}
		}
}
