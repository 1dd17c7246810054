/*
 * On Start, creates an EventServiceAsync and requests the active event info list, passing the
 * success handler wrapped in an OnGetActiveEventInfoList delegate, which logs completion when it
 * receives the result.
 */
using UnityEngine;

/**
 * @Description : 这是一个GetActiveEventInfoList的例子
 */
public class EventServiceGetActiveEventInfoListTest : MonoBehaviour{

    public void GetActiveEventInfoListResultFailed(GetActiveEventInfoListResult result)
    {
        Assert.assertNull("GetActiveEventInfoList", result);
        Debug.Log("test failed complete");
    }

    public void GetActiveEventInfoListResultSuccess(GetActiveEventInfoListResult result)
    {
        Debug.Log("test Success complete");
    }
	
	// Use this for initialization
	void Start () {
        EventServiceAsync sp = new EventServiceAsync();
        sp.getActiveEventInfoList(new OnGetActiveEventInfoList(GetActiveEventInfoListResultSuccess));
	}
}
