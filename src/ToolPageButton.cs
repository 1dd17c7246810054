/*
 * Passes start-game taps on to a ToolControler on the parent object and asks for the score
 * multiple detail page by notification.
 */
using UnityEngine;
using System.Collections;

public class ToolPageButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

    void StartGameNormal()
    {
        // The ToolControler has to be on the direct parent, because only that object is searched.
        transform.parent.GetComponent<ToolControler>().StartGameNormal();
    }

    public void StartGamePushMap()
    {
        transform.parent.GetComponent<ToolControler>().StartGamePushMap();
    }

    void ScoreMultipleDetailShow(){
		Hashtable table = new Hashtable ();
		// The table sends IS_EVENT_DETAIL_PAGE set to true along with the notification.
		table.Add (ScoreMultipleDetailController.IS_EVENT_DETAIL_PAGE, true);
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_SCORE_MULTIPLE_DETAIL_SHOW,table);
	}
}
