/*
 * When the reward is claimed, this plays the claim particle effect on the panel, waits 0.7
 * seconds, posts the market daily-welfare notification and destroys the panel's parent object.
 * MyButton.isFreeze is set at the start and cleared just before destruction, so buttons stay
 * frozen while the effect plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DailyWelfareControllerHide : MonoBehaviour {



    void HideDailyWelfarePanel()
    {
        MyButton.isFreeze = true;
        GameObject particle = Instantiate(Resources.Load("particles/meirimianfei_lingqu")) as GameObject;
        particle.transform.parent = this.transform;
        particle.transform.localPosition = new Vector3(-26f, 235f, -100f);
        particle.transform.localScale = Vector3.one;
        StartCoroutine(WaitForPlayFX());
    }

    void DestroyThisPanel()
    {
        MyButton.isFreeze = false;
        // Destroys the parent object, not just this one, so the whole panel that holds this
        // component is removed.
        Destroy(transform.parent.gameObject);
    }

    IEnumerator WaitForPlayFX()
    {
        yield return new WaitForSeconds(0.7f);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_MARKET_CARD_DAILY_WELFARE);
        DestroyThisPanel();
    }

}
