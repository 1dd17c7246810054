/*
 * A Unity component that, on Start, requests the full info for event 1 from EventServiceAsync and
 * checks the returned EventInfo field by field against a fixed expected data set in the success
 * callback. The checks cover the event's basic fields, four landmark prize entries whose values
 * grow with their index, four final rank prize tiers, and the daily time window and display
 * settings. The failure handler only asserts that its argument is null and logs. Any change to the
 * server's data for event 1 has to be mirrored in these expected values.
 */
using UnityEngine;

/**
 * @Description : 这是一个EventServiceGetAllEventInfoTest的例子
 */
public class EventServiceGetAllEventInfoTest : MonoBehaviour{

    /// <summary>
    /// Takes an EventInfo like the success handler, but its assertion expects that value to be
    /// null, labelled allEventInfo.
    /// </summary>
    public void GetAllEventInfoResultFailed(EventInfo result)
    {
        Assert.assertNull("allEventInfo", result);
        Debug.Log("test Failed complete");
    }

    public void GetAllEventInfoSuccess(EventInfo ei)
    {
                /**
* 如果这些基本数据类型的参数都返回正确，我们认为后台接口的返回是正确的。
*/
        Assert.assertEquals("The event id is not equal to the actual event id", 1, ei.eventId);
        // Event 1 is expected to be named Jump with eventType 1, and every nested prize record
        // below is also expected to carry eventId 1, matching the id requested in Start.
        Assert.assertEquals("The event name is not equal to the atcual event name", ("Jump"), ei.name);
        Assert.assertEquals("The eventType is not equal to the atcual eventType", 1, ei.eventType);
        // Reads landmark entries 0 to 3 and items 0 and 1 of each markPrize, so the response needs
        // at least that many; for i = 2 the expected values are types "3" and "6", counts 3 and 6,
        // and markCount 3000.
        for(int i = 0; i < 4; i++){
            Assert.assertEquals("The event id is not equal to the atcual event id", 1, (ei.eventLandMarkPrize[i]).eventId);
            // Prize type is compared as a string, so the expected value is built by appending an
            // empty string to the number, while count is compared as a number.
            Assert.assertEquals("The eventLandMarkPrize prizeType1 is not equal to the atcual eventLandMarkPrize prizeType", ((i+1) + ""), (ei.eventLandMarkPrize[i]).markPrize[0].type);
            Assert.assertEquals("The eventLandMarkPrize prizeCount1 is not equal to the atcual eventLandMarkPrize prizeCount", i + 1, (ei.eventLandMarkPrize[i]).markPrize[0].count);
            Assert.assertEquals("The eventLandMarkPrize prizeType2 is not equal to the atcual eventLandMarkPrize prizeType", (((i+1)*2) + ""), (ei.eventLandMarkPrize[i]).markPrize[1].type);
            Assert.assertEquals("The eventLandMarkPrize prizeCount2 is not equal to the atcual eventLandMarkPrize prizeCount", (i+1)*2, (ei.eventLandMarkPrize[i]).markPrize[1].count);
            // markCount steps by 1000 per entry: 1000, 2000, 3000, 4000.
            Assert.assertEquals("The eventLandMarkPrize id markCount not equal to the atcual eventLandMarkPrize markCount", (i+1)*1000, (ei.eventLandMarkPrize[i]).markCount);
        }

        // The four rank tiers are expected to cover ranks 1–10, 11–30, 31–60 and 61–100 with no
        // gaps; only the first tier is read for two rankPrize items (type 1 with count 4 and type
        // 8 with count 9), the others for one each.
        Assert.assertEquals("The event id is not equal to the atcual event id", 1, (ei.eventFinalRankPrize[0]).eventId);
        Assert.assertEquals("The eventFinalRankPrize rankStart is not equal to the atcual eventFinalRankPrize rankStart", 1, (ei.eventFinalRankPrize[0]).rankStart);
        Assert.assertEquals("The eventFinalRankPrize rankEnd is not equal to the atcual eventFinalRankPrize rankEnd", 10, (ei.eventFinalRankPrize[0]).rankEnd);
        Assert.assertEquals("The eventFinalRankPrize prizeType1 is not equal to the atcual eventFinalRankPrize prizeType", ((1) + ""), (ei.eventFinalRankPrize[0]).rankPrize[0].type);
        Assert.assertEquals("The eventFinalRankPrize prizeCount1 is not equal to the atcual eventFinalRankPrize prizeCount", 4, (ei.eventFinalRankPrize[0]).rankPrize[0].count);
        Assert.assertEquals("The eventFinalRankPrize prizeType2 is not equal to the atcual eventFinalRankPrize prizeType", ((8) + ""), (ei.eventFinalRankPrize[0]).rankPrize[1].type);
        Assert.assertEquals("The eventFinalRankPrize prizeCount2 is not equal to the atcual eventFinalRankPrize prizeCount", 9, (ei.eventFinalRankPrize[0]).rankPrize[1].count);

        Assert.assertEquals("The event id is not equal to the atcual event id", 1, (ei.eventFinalRankPrize[1]).eventId);
        Assert.assertEquals("The eventFinalRankPrize rankStart is not equal to the atcual eventFinalRankPrize rankStart", 11, (ei.eventFinalRankPrize[1]).rankStart);
        Assert.assertEquals("The eventFinalRankPrize rankEnd is not equal to the atcual eventFinalRankPrize rankEnd", 30, (ei.eventFinalRankPrize[1]).rankEnd);
        // Lower tiers pay less: tier types 2, 3 and 4 come with counts 3, 2 and 1.
        Assert.assertEquals("The eventFinalRankPrize prizeType is not equal to the atcual eventFinalRankPrize prizeType", ((2) + ""), (ei.eventFinalRankPrize[1]).rankPrize[0].type);
        Assert.assertEquals("The eventFinalRankPrize prizeCount is not equal to the atcual eventFinalRankPrize prizeCount", 3, (ei.eventFinalRankPrize[1]).rankPrize[0].count);

        Assert.assertEquals("The event id is not equal to the atcual event id", 1, (ei.eventFinalRankPrize[2]).eventId);
        Assert.assertEquals("The eventFinalRankPrize rankStart is not equal to the atcual eventFinalRankPrize rankStart", 31, (ei.eventFinalRankPrize[2]).rankStart);
        Assert.assertEquals("The eventFinalRankPrize rankEnd is not equal to the atcual eventFinalRankPrize rankEnd", 60, (ei.eventFinalRankPrize[2]).rankEnd);
        Assert.assertEquals("The eventFinalRankPrize prizeType is not equal to the atcual eventFinalRankPrize prizeType", ((3) + ""), (ei.eventFinalRankPrize[2]).rankPrize[0].type);
        Assert.assertEquals("The eventFinalRankPrize prizeCount is not equal to the atcual eventFinalRankPrize prizeCount", 2, (ei.eventFinalRankPrize[2]).rankPrize[0].count);

        Assert.assertEquals("The event id is not equal to the atcual event id", 1, (ei.eventFinalRankPrize[3]).eventId);
        Assert.assertEquals("The eventFinalRankPrize rankStart is not equal to the atcual eventFinalRankPrize rankStart", 61, (ei.eventFinalRankPrize[3]).rankStart);
        Assert.assertEquals("The eventFinalRankPrize rankEnd is not equal to the atcual eventFinalRankPrize rankEnd", 100, (ei.eventFinalRankPrize[3]).rankEnd);
        Assert.assertEquals("The eventFinalRankPrize prizeType is not equal to the atcual eventFinalRankPrize prizeType", (4 + ""), (ei.eventFinalRankPrize[3]).rankPrize[0].type);
        Assert.assertEquals("The eventFinalRankPrize prizeCount is not equal to the atcual eventFinalRankPrize prizeCount", 1, (ei.eventFinalRankPrize[3]).rankPrize[0].count);

        Assert.assertEquals("The eventType  is not equal to the atcual eventType ", 1, ei.eventType);
        Assert.assertEquals("The eventBackGroundName  is not equal to the atcual eventBackGroundName ", "http://www.baidu.com", ei.eventBackGroundName);
        Assert.assertEquals("The limitCount  is not equal to the atcual limitCount ", 1, ei.limitCount);
        Assert.assertEquals("The limitType  is not equal to the atcual limitType ", 1, ei.limitType);
        // The daily window is expected to run from 5:20 to 7:40, each part held in its own hour or
        // minute field.
        Assert.assertEquals("The dailyStartTimeHour  is not equal to the atcual dailyStartTimeHour ", 5, ei.dailyStartTimeHhour);
        Assert.assertEquals("The dailyStartTimeMinute  is not equal to the atcual dailyStartTimeMinute ", 20, ei.dailyStartTimeMinute);
        Assert.assertEquals("The dailyEndTimeHour  is not equal to the atcual dailyEndTimeHour ", 7, ei.dailyEndTimeHour);
        Assert.assertEquals("The dailyEndTimeMinute  is not equal to the atcual dailyEndTimeMinute ", 40, ei.dailyEndTimeMinute);
        Assert.assertEquals("The scoreMutipleCharacterId  is not equal to the atcual scoreMutipleCharacterId ", 5, ei.scoreMutipleCharacterId0);
        // characterScoreMutiple0 is turned into a string before comparing, so the check depends on
        // it formatting as 23.5, not only on its numeric value.
        Assert.assertEquals("The characterScoreMutiple  is not equal to the atcual characterScoreMutiple ", "23.5",(ei.characterScoreMutiple0 + ""));
        // The lvMap check compares non-ASCII text exactly, so any change in how the response text
        // is decoded would make it fail.
        Assert.assertEquals("The lvMap  is not equal to the atcual lvMap ", "你是我的眼", ei.lvMap);
        Debug.Log("test succese complete");
    }
	
	// Use this for initialization
	void Start () {
        EventServiceAsync sp = new EventServiceAsync();
        // Requests event id 1, the id that every eventId assertion in the success handler expects;
        // only the success handler is passed.
        sp.getAllEventInfo(1, new OnGetAllEventInfo(GetAllEventInfoSuccess));
	}
}
