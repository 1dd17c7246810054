/*
 * Opens the event market page by posting a page-show notification, and logs an analytics event.
 */
using UnityEngine;
using System.Collections;

public class EventMarketButton : MonoBehaviour {

	/// <summary>
	/// goto event market
	/// </summary> 
	public void GotoEventMarket() {
		Hashtable ht = new Hashtable ();
		// The hashtable carries the target step under the navigation controller's
		// current-navigation key.
		ht.Add (NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_MARKET);
		
		NotificationCenter.DefaultCenter.PostNotification (this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, ht);
		FlurryAgent.logEvent ("EVENT_FLURRY_AGENT_OPEN_EVENT_MARKET_PAGE", null, false);
	}

}
