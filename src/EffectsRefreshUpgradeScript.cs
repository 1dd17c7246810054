/*
 * Manages four effect slots, which are the first four children of this transform. Start registers
 * for a show and a hide notification for each slot. Children 0, 1 and 2 each hold at most one
 * spawned particle instance: the show methods replace it with a new copy of their prefab, and the
 * hide methods remove it. Child 3 is a panel whose texture fades in and out through a HOTween
 * sequence. That panel also sets MyButton.isFreeze on show and clears it on hide.
 */
using UnityEngine;
using Holoville.HOTween;


public class EffectsRefreshUpgradeScript : MonoBehaviour {
	// Use this for initialization
	void Start () {

        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_FIRST);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_THEN);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_FINALLY);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_ANIMATION);

		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_FIRST_HIDE);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_THEN_HIDE);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_FINALLY_HIDE);
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_UPGRADE_ANIMATION_HIDE);
			}
	
	public void EffectsRefreshUpgradeFirst(){


		// Destroy only takes effect after the current frame, so the old instance would still be a
		// child when the new one is added; DetachChildren empties the slot at once.
		if(transform.GetChild(0).childCount !=0){
			Destroy(transform.GetChild(0).GetChild(0).gameObject);
		
		}
		transform.GetChild(0).DetachChildren();
		GameObject texiao2 = (GameObject)Instantiate(Resources.Load("particles/0First"));
		texiao2.transform.parent = transform.GetChild(0);
		// Zero local position and unit scale place the new effect exactly at its slot's transform.
		texiao2.transform.localPosition = Vector3.zero;
		texiao2.transform.localScale = Vector3.one;


	}

	public void EffectsRefreshUpgradeFirstHide(){
		
		
		if(transform.GetChild(0).childCount !=0){
			Destroy(transform.GetChild(0).GetChild(0).gameObject);
			
		}
		transform.GetChild(0).DetachChildren();
		
		
	}


	public void EffectsRefreshUpgradeThen(){
		
		
		if(transform.GetChild(1).childCount !=0){
			Destroy(transform.GetChild(1).GetChild(0).gameObject);
			
		}
		transform.GetChild(1).DetachChildren();
		GameObject texiao3 = (GameObject)Instantiate(Resources.Load("particles/1Then"));
		texiao3.transform.parent = transform.GetChild(1);
		texiao3.transform.localPosition = Vector3.zero;
		texiao3.transform.localScale = Vector3.one;
		
		
	}
	
	public void EffectsRefreshUpgradeThenHide(){
		
		
		if(transform.GetChild(1).childCount !=0){
			Destroy(transform.GetChild(1).GetChild(0).gameObject);
			
		}
		transform.GetChild(1).DetachChildren();
		
		
	}

	public void EffectsRefreshUpgradeFinally(){
		
		
		if(transform.GetChild(2).childCount !=0){
			Destroy(transform.GetChild(2).GetChild(0).gameObject);
			
		}
		transform.GetChild(2).DetachChildren();
		GameObject texiao4 = (GameObject)Instantiate(Resources.Load("particles/2Finally"));
		texiao4.transform.parent = transform.GetChild(2);
		texiao4.transform.localPosition = Vector3.zero;
		texiao4.transform.localScale = Vector3.one;
		
		
	}

	public void EffectsRefreshUpgradeFinallyHide(){
		
		
		if(transform.GetChild(2).childCount !=0){
			Destroy(transform.GetChild(2).GetChild(0).gameObject);
			
		}
		transform.GetChild(2).DetachChildren();
		

	}
	
	/// <summary>
	/// isFreeze is set to true on every call, including the one that deactivates an already active
	/// panel; only the hide method below sets it back to false.
	/// </summary>
	public void EffectRefreshUpgradeAnimation(){

		MyButton.isFreeze = true;

		if(!transform.GetChild(3).gameObject.activeSelf){
			transform.GetChild(3).gameObject.SetActive(true);
			transform.GetChild(3).GetChild(0).Find("dangban").GetChild(0).gameObject.SetActive(true);
			UITexture upgradeSuccess = transform.GetChild(3).GetChild(0).Find("dangban").GetChild(0).gameObject.GetComponent<UITexture>();
			// The sequence raises alpha to 1 over 0.2 s, holds at 1 for 1 s, then fades to 0 over
			// 0.15 s, so it runs 1.35 s in total. The panel itself stays active afterwards until
			// it is hidden or toggled off.
			Sequence openSequence = new Sequence();
			openSequence.Append( HOTween.To(upgradeSuccess, 0.2f, "alpha", 1, false, EaseType.Linear, 0f) );
			openSequence.Append( HOTween.To(upgradeSuccess, 1f, "alpha", 1, false, EaseType.Linear, 0f) );
			openSequence.Append( HOTween.To(upgradeSuccess, 0.15f, "alpha", 0, false, EaseType.Linear, 0f) );
			openSequence.Play();
		}
		else{
			transform.GetChild(3).gameObject.SetActive(false);
		}
		
	}

	public void EffectRefreshUpgradeAnimationHide(){
		
		// This is the only place in this class that unfreezes MyButton, so the hide notification
		// must follow each animation call.
		MyButton.isFreeze = false;
		transform.GetChild(3).gameObject.SetActive(false);
		
	}
}
