/*
 * Slides the side panel between two local x positions with HOTween. When a move finishes, it
 * switches child objects to match the shown or hidden state. A mail badge lights when unread
 * system mails plus friend mails total more than zero. The tween duration is zero, so the move
 * ends at once and the completion callback does the visible work. Start registers for
 * UI_SIDE_PANEL_HIDE.
 */
using UnityEngine;
using Holoville.HOTween;

public class SideButtonMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SIDE_PANEL_HIDE);
	}
	
	// Update is called once per frame
	void Update () {	
	}

    public void showSidePanel()
    {
        // x 537 is the shown position. With a 0 second duration the easing has no visible effect.
        HOTween.To(transform, 0.0f, new TweenParms().Prop("localPosition", new Vector3(537, 0, -5))
            .Ease(EaseType.EaseInOutCubic)
            .Delay(0.0f)
            .OnComplete(showSidePanelComplete));
    }

    public void hideSidePanel()
    {
        // x 320 is the hidden position. hideSidePanelComplete runs when the tween ends.
        HOTween.To(transform, 0.0f, new TweenParms().Prop("localPosition", new Vector3(320, 0, -5))
            .Ease(EaseType.EaseInOutCubic)
            .Delay(0.0f).OnComplete(hideSidePanelComplete));
    }

    public void showSidePanelComplete()
    {
        //set notice
        int mailCount = ServiceFactory.SharedFactory.GetMailService().GetSystemMailNotReadCount() + ServiceFactory.SharedFactory.GetMailService().GetFriendMails().Count;
        // For example, 0 unread system mails plus 3 friend mails gives 3, so the badge under child
        // 2 shows.
        if (mailCount > 0)
        {
            transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
        }
        // Child 3 on and children 4 and 5 off is the reverse of what hideSidePanelComplete sets.
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(false);
        Debug.Log("<color=teal>xxxxxxxxxx</color> ");
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.ADD_MAIL_BY_TIME);
    }

    public void hideSidePanelComplete()
    {
        int mailCount = ServiceFactory.SharedFactory.GetMailService().GetSystemMailNotReadCount() 
            + ServiceFactory.SharedFactory.GetMailService().GetFriendMails().Count;
        // When the panel is hidden, child 5 carries the mail badge instead of child 0 of child 2.
        if (mailCount > 0)
        {
            transform.GetChild(5).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(5).gameObject.SetActive(false);
        }
        transform.GetChild(2).transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(true);
    }
}
