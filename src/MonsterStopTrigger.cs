/*
 * Resets a magic monster to idle when its side-wall collider enters this trigger. Other monster
 * types pass through unaffected.
 */
using UnityEngine;

public class MonsterStopTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "sideWallTrriger" && other.transform.parent.parent.GetComponent<MagicMonster>() != null)
		{
			MagicMonster magicMonster = other.transform.parent.parent.GetComponent<MagicMonster>();
			magicMonster.ChangeMonsterResetIdelIndex();
			magicMonster.MagicResetIdle();

		}

	}
}
