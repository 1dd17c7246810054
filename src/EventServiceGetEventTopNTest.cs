/*
 * A Unity component holding handlers for an event top-N ranking result: the success handler checks
 * the first 50 rank entries against a descending pattern, and the failure handler asserts the
 * result is null. Start and Update contain no code.
 */
using UnityEngine;

/**
* @Description : 这是一个EventServiceGetEventTopN的例子
*/
public class EventServiceGetEventTopNTest : MonoBehaviour{

    public void GetEventTopNResultFailed(GetEventTopNResult result)
    {
        Assert.assertNull("EventTopN", result);
        Debug.Log("test ailed complete");
    }

    public void GetEventTopNResultSuccess(GetEventTopNResult result)
    {
        // Reads entries 0 to 49, so rankList needs at least 50 items; entry i expects its score
        // and every stats field to be 99 - i, giving 99 at index 0 down to 50 at index 49.
        for (int i = 0; i < 50; i++)
        {
            Assert.assertEquals("This rank's score is not equal to the actual score", 1, result.rankList[i].eventId);
            Assert.assertEquals("This rank's score is not equal to the actual score", 99 - i, result.rankList[i].eventScore);
            Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist", 99 - i, result.rankList[i].user.stats.maxDist);
            Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore", 99 - i, result.rankList[i].user.stats.maxScore);
            Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel", 99 - i, result.rankList[i].user.stats.maxLevel);
            Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount", 99 - i, result.rankList[i].user.stats.cardCount);
            Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar", 99 - i, result.rankList[i].user.stats.maxStar);
            Assert.assertEquals("This rank's userId is not equal to the actual userId", (99 - i), (result.rankList[i].user.openId));
            // The name pairs the same number with an A prefix, so index 0 expects A99.
            Assert.assertEquals("This rank's userId is not equal to the actual userId", ("A" + (99 - i)), (result.rankList[i].user.name));
        }
        Debug.Log("test Success complete");
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
