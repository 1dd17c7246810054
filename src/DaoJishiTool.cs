/*
 * Counts down to an end moment read from the server clock and shows the time left on a UILabel,
 * refreshed once a second by a coroutine. StartRefreshDaoJiShi sets the end time and an optional
 * callback; OnEnable starts the loop and OnDisable stops it. When time runs out the callback runs
 * once, the label's object is hidden and the loop ends.
 */
using UnityEngine;
using System.Collections;
using System;

public class DaoJishiTool : MonoBehaviour
{
	[SerializeField] private UILabel LabLeftTime;
	System.Action TimeUpDoCallBack;
    /// <summary>
    /// Until StartRefreshDaoJiShi is called this holds the default DateTime, so the first pass
    /// finds no time left and hides the label.
    /// </summary>
    DateTime endTime;
    // Use this for initialization
    void Start ()
	{
		if (LabLeftTime == null) { LabLeftTime = transform.gameObject.transform.GetComponent<UILabel> (); }
	}

    DateTime nowTime
    {
        get
        {
            return JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime();
        }
    }

	void OnEnable ()
	{
		if (LabLeftTime == null) { LabLeftTime = transform.gameObject.transform.GetComponent<UILabel> (); }
		// Stopping by name before starting keeps a repeat enable or a restart from running two
		// loops at once.
		StopCoroutine ("RefreshEventPanelTimeInfo");
		StartCoroutine ("RefreshEventPanelTimeInfo");
	}

    public void StartRefreshDaoJiShi(DateTime _endtime, System.Action _TimeUpDoCallBack = null)
    {
        endTime = _endtime;
        TimeUpDoCallBack = _TimeUpDoCallBack;
        // A loop that ended on the earlier end time starts again on the new one.
        if (isActiveAndEnabled) { OnEnable(); }
    }

	void OnDisable ()
	{
		StopCoroutine ("RefreshEventPanelTimeInfo");
	}

	IEnumerator RefreshEventPanelTimeInfo ()
	{
		bool isClosed = false;
		int leftTime = 0;
		Color _timeinfocolor = new Color (0, 1, 1, 1);
		while (!isClosed) {
            // Seconds are truncated to whole numbers, so under one second left (say 0.7) already
            // counts as expired.
            if ((int)(endTime - nowTime).TotalSeconds > 0) {
				_timeinfocolor = new Color (0, 1, 1, 1);
                leftTime = (int)(endTime - nowTime).TotalSeconds;
			} else {
				isClosed = true;
			}


			if (isClosed) {
                if (TimeUpDoCallBack != null)
                {
                    TimeUpDoCallBack();
                    TimeUpDoCallBack = null;
                }
                LabLeftTime.gameObject.SetActive(false);
			} else {
				LabLeftTime.text = GetTimeinForm (leftTime);
                LabLeftTime.gameObject.SetActive(true);
            }

			yield return new WaitForSeconds (1);
		}
	}


	string GetTimeinForm (int senconds)
	{

		string _retString;
		int _hour = senconds / 3600;
        // Day count rounds up: 90000 seconds gives 2 days; 24 hours or less gives 1 and falls to
        // the clock format.
        int _day = (senconds + 86399) / 86400;
		int _minutes = (senconds % 3600) / 60;
		int _second = (senconds % 60);
		if (_second < 0)
        {
			_second = 0;
		}
		// Example: 3661 seconds gives 01:01:01, and exactly 86400 gives 1 day and so shows
		// 24:00:00.
		if (_day > 1) {
			_retString = _day.ToString () + JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("DAYS");
		}
		else
        {
			_retString = string.Format ("{0:D2}", _hour) +
			":" + string.Format ("{0:D2}", _minutes) +
			":" + string.Format ("{0:D2}", _second);
		}
		return _retString;
	}


}
