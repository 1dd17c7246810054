/*
 * Plays a particle effect on this object when asked. Start registers this object with the shared
 * NotificationCenter for the score-effect show and hide notifications. EffectsRefreshScore spawns
 * a particle prefab under this transform, and a coroutine destroys it after two seconds.
 * EffectsRefreshScoreHide deactivates the first child.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class EffectsRefreshUpgradeScore : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_SCORE);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_EFFECT_REFRESH_SCORE_HIDE);
      
    }

    public void EffectsRefreshScore()
    {
        // Each call starts its own coroutine, so overlapping calls leave several instances alive
        // at once, each destroyed two seconds after its own spawn.
        StartCoroutine(openTexiao());
    }

    public void EffectsRefreshScoreHide()
    {
        this.transform.GetChild(0).gameObject.SetActive(false);
    }


    IEnumerator openTexiao()
    {

        GameObject texiao = (GameObject)Instantiate(Resources.Load("particles/fengshujiacheng_yuanguang"));
        texiao.transform.parent = this.transform;
        texiao.transform.localScale = Vector3.one;
        texiao.transform.localPosition = new Vector3(219.2607f, 213.4655f, 433.0915f);
       
        yield return new WaitForSeconds(2f);
        Destroy(texiao);

    }

}
