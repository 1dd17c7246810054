/*
 * Checks a nearby-rank result against a fixed data set in which each entry uses one number for its
 * score, all its stats, its open id and its name suffix. The player's own entry is 100, with fifty
 * entries above counting up from 101 and fifty below counting down from 99. The failure callback
 * only asserts that it received null. The success callback checks every field of every entry
 * before it logs completion.
 */
using UnityEngine;

public class EventServiceGetRankTest : MonoBehaviour 
{
	/// <summary>
	/// The failure path passes only when no rank data came back.
	/// </summary>
	public void GotRankResultFailed(NearByRank near)
	{
		Assert.assertNull("nearbyrank", near);
		Debug.Log("test complete");
	}
	
	/// <summary>
	/// Every checked field of an entry carries the same number, so one mismatch points to the entry
	/// that is wrong.
	/// </summary>
	public void GotRankResultSuccess(NearByRank near)
	{
		Assert.assertEquals("This rank's event id is not equal to the actual event id", 1, near.userSelf.eventId);
		Assert.assertEquals("This rank's score is not equal to the actual score", 100, near.userSelf.eventScore);
		Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist", 100, near.userSelf.user.stats.maxDist);
		Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore", 100, near.userSelf.user.stats.maxScore);
		Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel", 100, near.userSelf.user.stats.maxLevel);
		Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount", 100, near.userSelf.user.stats.cardCount);
		Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar", 100, near.userSelf.user.stats.maxStar);
		Assert.assertEquals("This rank's userId is not equal to the actual userId", 100, near.userSelf.user.openId);
		// The name is "A" followed by the entry's number, for example "A100" for the player's own
		// entry.
		Assert.assertEquals("This rank's userNmae is not equal to the actual userName", "A" + 100, near.userSelf.user.name);
		
		// Entry i above the player holds 101 + i. Index 0 is 101 and index 49 is 150, so the list
		// must hold at least fifty entries.
		for(int i = 0; i < 50; i++)
		{
			Assert.assertEquals("This rank's score is not equal to the actual score", 1, near.higherRanks[i].eventId);
			Assert.assertEquals("This rank's score is not equal to the actual score", 101 + i, near.higherRanks[i].eventScore);
			Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist", 101 + i, near.higherRanks[i].user.stats.maxDist);
			Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore", 101 + i, near.higherRanks[i].user.stats.maxScore);
			Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel", 101 + i, near.higherRanks[i].user.stats.maxLevel);
			Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount", 101 + i, near.higherRanks[i].user.stats.cardCount);
			Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar", 101 + i, near.higherRanks[i].user.stats.maxStar);
			Assert.assertEquals("This rank's userId is not equal to the actual userId", 101 + i, near.higherRanks[i].user.openId);
			Assert.assertEquals("This rank's userId is not equal to the actual userId", "A" + (101 + i), near.higherRanks[i].user.name);
		}
		
		// Entry i below the player holds 99 - i. Index 0 is 99 and index 49 is 50, so together
		// with the player's own 100 the two lists cover 50 to 150 with no gaps.
		for(int i = 0; i < 50; i++)
		{
			Assert.assertEquals("This rank's score is not equal to the actual score", 1, near.lowerRanks[i].eventId);
			Assert.assertEquals("This rank's score is not equal to the actual score", 99 - i, near.lowerRanks[i].eventScore);
			Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist", 99 - i, near.lowerRanks[i].user.stats.maxDist);
			Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore", 99 - i, near.lowerRanks[i].user.stats.maxScore);
			Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel", 99 - i, near.lowerRanks[i].user.stats.maxLevel);
			Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount", 99 - i, near.lowerRanks[i].user.stats.cardCount);
			Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar", 99 - i, near.lowerRanks[i].user.stats.maxStar);
			Assert.assertEquals("This rank's userId is not equal to the actual userId", 99 - i, near.lowerRanks[i].user.openId);
			Assert.assertEquals("This rank's userId is not equal to the actual userId", "A" + (99 - i), near.lowerRanks[i].user.name);
		}
		// Reached only after every assertion in both loops has run.
		Debug.Log("test complete");
	}
	
	
}
