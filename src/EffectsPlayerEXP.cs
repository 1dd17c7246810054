using UnityEngine;
using Holoville.HOTween;


public class EffectsPlayerEXP : MonoBehaviour {
	// Use this for initialization
	void Start () {

        // Each notification flips the first child's active state, so two posts in a row show and
        // then hide it again.
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_EXP);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void EffectsRefreshExp()
    {

		if(transform.GetChild(0).gameObject.activeSelf){
			this.transform.GetChild(0).gameObject.SetActive(false);
		
		}
		else{
			this.transform.GetChild(0).gameObject.SetActive(true);
		}

    }
}
