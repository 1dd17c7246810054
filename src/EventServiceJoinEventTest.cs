/*
 * On start, joins an event for a test user. Success requires a positive group id, and failure
 * expects a null result.
 */
using UnityEngine;

public class EventServiceJoinEventTest : MonoBehaviour
{

	public void JoinEventFailed(JoinEventResult result)
	{
		Assert.assertNull("joinevent",result);
		Debug.Log("test complete");
	}
	
	
	public void JoinEventSuccess(JoinEventResult result)
	{
		Assert.assertTrue("join event group id > 0",result.groupId > 0);
		Debug.Log("test complete");
	}

	void Start ()
	{
		// Passes a test user id, 4, a nickname, an empty string and the success callback only.
		new EventServiceAsync().joinEvent("testUserId",4,"testNickname","", new OnJoinEvent(JoinEventSuccess));
	}	
}
