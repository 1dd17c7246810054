/*
 * On start, fills in a score update for event 1 and user "test" and sends it. Success expects rank
 * 1 and event id 1 back, and failure expects null.
 */
using UnityEngine;

public class EventServiceUpdateScoreTest : MonoBehaviour
{

	public void UpdateScoreResultFailed(UpdateScoreResult result)
	{
		Assert.assertNull("UpdateScore", result);
		Debug.Log("test Failed complete");
	}

	public void UpdateScoreResultSuccess(UpdateScoreResult result)
	{
		Assert.assertEquals("userRank is not equal to actual userRank", 1, result.userRank);
		// The expected value must stay in step with param.eventId set in Start.
		Assert.assertEquals("EVENTID is not equal to actual EVENTID", 1, result.eventId);
		Debug.Log("test success complete");
	}

	void Start ()
	{
		UpdateScoreParam param = new UpdateScoreParam();
		param.eventId = 1;
		param.openId = "test";
		param.score = 1000;
		param.scoreMultiple = 1.0f;
		param.member1 = 0;
		param.member2 = 1;
		param.member3 = 2;
		param.member4 = -1;
		
		// Only the success callback is passed, so this run exercises the success path only.
		new EventServiceAsync().updateScore(param, new OnUpdateScore(UpdateScoreResultSuccess));
	}	
}
