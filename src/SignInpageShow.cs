/*
 * Posts two notifications through the shared center: first to show the sign-in page, then to hide
 * the side panel.
 */
using UnityEngine;

public class SignInpageShow : MonoBehaviour
{

    public void ClickThis() {
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_SIGN_IN_PAGE_SHOW);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_SIDE_PANEL_HIDE);
    }
}
