/*
 * On start, requests the server time and asserts that it equals the time reported by UnbiasedTime.
 */
using UnityEngine;

public class EventServiceGetServerTimeTest : MonoBehaviour
{

	public void GetServerTimeSuccess(GetServerTimeResult result)
	{
		Assert.assertEquals("The server Date  is not equal to the atcual server Date ", UnbiasedTime.Instance.Now(), result.nowTime);	
		Debug.Log("test s complete");
	}

	// Use this for initialization
	void Start ()
	{
		// Only the success callback is passed to the request.
		new EventServiceAsync().getServerTime(new OnGetServerTime(GetServerTimeSuccess));
	}

}
