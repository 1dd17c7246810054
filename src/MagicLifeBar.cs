/*
 * Swaps the life bar sprite name each time the bar resets.
 */
using UnityEngine;

public class MagicLifeBar : MonsterLifeBar {

	public override void AfterReset () {
        lifeSprite.spriteName = "xueliang_lan";
	}	
}
