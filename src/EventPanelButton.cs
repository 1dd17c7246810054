/*
 * When this button is clicked, it looks up an event, asks the event service for that event's
 * status, and either shows a popup message or opens the event detail page. Navigation goes through
 * a posted notification rather than a direct call, and each opening is logged with the event ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventPanelButton : MonoBehaviour
{
		void clickThis ()
		{
				// The event ID is read from the name of child index 10, so that child's name must
				// be an integer or int.Parse throws.
				EventInfo eventInfo = ServiceFactory.SharedFactory.GetEventLocalService ().GetAssignEventInfo (int.Parse(transform.GetChild (10).name));
				JinxEventStatus eventStatus = ServiceFactory.SharedFactory.GetEventLocalService ().GetEventStatus (eventInfo);
				if (eventInfo.eventType == 0) {
						PostNotification (eventStatus, eventInfo);
				} else if (eventInfo.eventType == 1) {
						PostNotification (eventStatus, eventInfo);
				} else {
						PostNotification (eventStatus, eventInfo);
				}

		}

		private void PostNotification (JinxEventStatus status, EventInfo eventInfo)
		{
				// Popups appear 20 units below this button's local y position.
				Vector3 originPopPosition = new Vector3 (0, transform.localPosition.y - 20, 0);
				if (status == JinxEventStatus.NOT_ACTIVE) {
						ConmonPop.passShowSimpleMessage (this, originPopPosition, "未到活动赛开启时间", true);
				} else if (status == JinxEventStatus.CLOSED) {
						ConmonPop.passShowSimpleMessage (this, originPopPosition, "活动赛已经结束了", true);
				} else if (status == JinxEventStatus.NOT_IN_WINDOW) {
						// Outside the time window, types 0 and 2 each get their own message, and
						// any other type gets no popup.
						if (eventInfo.eventType == 0) {
								ConmonPop.passShowSimpleMessage (this, originPopPosition, "未到日常赛开启时间", true);
						} else if (eventInfo.eventType == 2) {
								ConmonPop.passShowSimpleMessage (this, originPopPosition, "未到活动赛开启时间", true);
						}
				} else {
						// Any other status opens the detail page: listeners of
						// UI_NAVIGATION_PAGE_SHOW read the event ID and the target navigation step
						// from this hashtable.
						Hashtable detail = new Hashtable ();
						detail.Add (EventPageActiveController.EVENT_ID_KEY, eventInfo.eventId);
						detail.Add (NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_DETAIL_PAGE);
						NotificationCenter.DefaultCenter.PostNotification (this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, detail);
						// The event ID is sent as a string parameter with the analytics event.
						IDictionary<string, string> flurryParams = new Dictionary<string, string>();
						flurryParams.Add("EVENT_FLURRY_AGENT_OPEN_EVENT_DETAIL_PAGE_EVENT_ID",eventInfo.eventId.ToString());
						FlurryAgent.logEvent("EVENT_FLURRY_AGENT_OPEN_EVENT_DETAIL_PAGE",flurryParams,false);
				}
		}
        // Use this for initialization
        void Start ()
        {
		
        }
	
        // Update is called once per frame
        void Update ()
        {
		
        }
}
