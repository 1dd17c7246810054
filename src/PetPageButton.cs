/*
 * Button handlers that ask navigation to show a page and log the choice to Flurry. Each handler
 * posts UI_NAVIGATION_PAGE_SHOW with a Hashtable that maps
 * NavigationController.CURRENT_NAVIGATION_KEY to the target NavigationStep.
 */
using UnityEngine;
using System.Collections;

public class PetPageButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    public void PetGotoPetMarket(){
		Hashtable notificationParam= new Hashtable();
		// The target page travels in the parameters, so both handlers share one notification name.
		notificationParam.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.PET_MARKET);
		NotificationCenter.DefaultCenter.PostNotification( this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, notificationParam);
		FlurryAgent.logEvent("PET_FLURRY_AGENT_OPEN_PET_MARKET_PAGE", null, false);
	}
	public void PetGotoPetBook(){
		Hashtable notificationParam= new Hashtable();
		notificationParam.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.PET_BOOK_PAGE);
		NotificationCenter.DefaultCenter.PostNotification( this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, notificationParam);
		FlurryAgent.logEvent("PET_FLURRY_AGENT_OPEN_PET_BOOK_PAGE", null, false);
	}
}
