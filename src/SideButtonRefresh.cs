/*
 * Keeps a side button's mail badge and visibility in step with the refresh, show and hide
 * notifications registered in Awake. The badge under child 0 lights when unread system mails plus
 * friend mails total more than zero. Show and hide are delayed one frame through coroutines before
 * child 0 is switched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SideButtonRefresh : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SIDE_BUTTON_REFRESH);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SIDE_BUTTON_SHOW);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SIDE_BUTTON_HIDE);
    }

    void RefreshSideButton()
    {
        int mailCount = ServiceFactory.SharedFactory.GetMailService().GetSystemMailNotReadCount() + ServiceFactory.SharedFactory.GetMailService().GetFriendMails().Count;
        if (mailCount > 0)
        {
            transform.GetChild(0).GetChild(5).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
        }
    }

    void ShowSidePanel()
    {
        StartCoroutine(WaitForShow());
    }

    void HideSidePanel()
    {
        StartCoroutine(WaitForHide());
    }

    IEnumerator WaitForShow()
    {
        yield return null;
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetComponent<UIAnchor>().enabled = true;
        // x goes to -355 and then to -320 in the same frame, so -320 is what remains; y and z are
        // kept.
        transform.localPosition = new Vector3(-355, transform.localPosition.y, transform.localPosition.z);
        transform.localPosition = new Vector3(-320, transform.localPosition.y, transform.localPosition.z);
    }

     IEnumerator WaitForHide()
     {
         yield return null;
         transform.GetChild(0).gameObject.SetActive(false);
     }
}
