/*
 * Halves the object's scale and doubles the label's font size and fixed dimensions, so on-screen
 * size stays the same.
 */
using UnityEngine;


public class UILableCleaner : MonoBehaviour
{
	void Start () {
		UILabel uilabel = gameObject.GetComponent<UILabel>();
		Debug.Log(uilabel.font);
		if(uilabel.overflowMethod == UILabel.Overflow.ShrinkContent){
			CommonUse();
			// E.g. 100x40 at scale 1 becomes 200x80 at scale 0.5.
			uilabel.width = uilabel.width * 2;
			uilabel.height = uilabel.height * 2;
		}else if(uilabel.overflowMethod == UILabel.Overflow.ClampContent){
			CommonUse();
			uilabel.width = uilabel.width * 2;
			uilabel.height = uilabel.height * 2;
		}else if(uilabel.overflowMethod == UILabel.Overflow.ResizeFreely){
			// Size follows the text, so only scale and font change.
			CommonUse();
		}else if(uilabel.overflowMethod == UILabel.Overflow.ResizeHeight){
			CommonUse();
			uilabel.width = uilabel.width * 2;
		}else{
			Debug.LogError("Impossibility!");
		}
		// Marks the label for rebuild so changes take effect.
		uilabel.SetDirty();
	}
	
	void CommonUse() {
		UILabel uilabel = gameObject.GetComponent<UILabel>();
		gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x / 2, gameObject.transform.localScale.y /2, gameObject.transform.localScale.z /2);
		uilabel.fontSize = uilabel.fontSize *2;
	}
}
