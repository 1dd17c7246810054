/*
 * Maps index 0, 1 or 2 to the sprite name I, II or III on this object's UISprite; any other index
 * sets an empty name.
 */
using UnityEngine;

public class CardNumber : MonoBehaviour {

	public void ChangeCardNumber (int index) {
		string s = string.Empty;
		if(index == 0){
			s = "I";
		}
		else if(index == 1){
			s = "II";
		}
		else if(index == 2){
			s = "III";
		}
		UISprite sprite = this.GetComponent<UISprite>();
		sprite.spriteName = s;
	}
}
