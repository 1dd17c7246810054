/*
 * Callbacks for a user-rank query: the failure path expects a null result, and the success path
 * expects a count of nine.
 */
using UnityEngine;

public class EventServiceGetUserRankTest : MonoBehaviour
{
	public void GetUserRankFailed(GetUserRankResult result)
	{
		Assert.assertNull("getUserRank", result);
		Debug.Log("test failed complete");
	}
	
	public void GetUserRankSuccess(GetUserRankResult result)
	{
		Assert.assertEquals("The count  is not equal to the atcual count", 9, result.count);
		Debug.Log("test s complete");
	}

	void Start ()
	{
	}

}
