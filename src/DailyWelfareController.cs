/*
 * Shows the daily welfare panel when the show-daily-welfare notification arrives, once Start has
 * registered this observer. It clears out any existing child panel, puts a fresh copy of the
 * prefab under this transform and plays the purchase sound. It then switches on one nested child,
 * chosen by the type string in the notification data.
 */
using UnityEngine;

public class DailyWelfareController : MonoBehaviour {

    public static string DAILY_WELFARE_TYPE = "DAILY_WELFARE_TYPE";

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SHOW_DAILY_WELFARE_PANEL);
    }

    void ShowDailyWelfarePanel(Notification notif)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        // Destroy only takes effect at the end of the frame, so detaching removes the old children
        // from the hierarchy at once and leaves the new panel as the only child.
        transform.DetachChildren();
        GameObject dailyWelfarePanel = Instantiate(Resources.Load("PagePrefab/dailyWelfareController")) as GameObject;
        dailyWelfarePanel.transform.parent = transform;
        dailyWelfarePanel.transform.localScale = Vector3.one;
        dailyWelfarePanel.transform.localPosition = Vector3.zero;

        UIAudioController.sharedUIAudio().buySuccessAudio.Play();

        string dailyWelfareType = notif.data[DAILY_WELFARE_TYPE].ToString();
        // Any other type value leaves both nested children inactive.
        if(dailyWelfareType == "t011")
        {
            dailyWelfarePanel.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
        else if(dailyWelfareType == "t012")
        {
            dailyWelfarePanel.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }
    }

}
