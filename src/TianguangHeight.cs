/*
 * Each frame keeps this object's local height one unit below the player's local height, except
 * during the death animation.
 */
using UnityEngine;

public class TianguangHeight : MonoBehaviour {

	void Update () {
		if (Player.sharedPlayer () != null && 
			!Player.sharedPlayer ().inDieAnimation)
			transform.localPosition = new Vector3 (transform.localPosition.x, Player.sharedPlayer ().transform.localPosition.y - 1, transform.localPosition.z);
	}
}
