/*
 * Checks fixed expected values from the game data service once at startup and logs an error for
 * each mismatch, then logs a finish message. A failed check does not stop the checks after it, so
 * one run reports every mismatch.
 */
using UnityEngine;

public class GameDataServiceTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    IGameDataService service = ServiceFactory.SharedFactory.GetGameDataService();
        // Each star rank from 1 to 5 is checked for its top level, its start level and its start
        // star.
        AssertEqual("top star wrong", 10, service.GetTopLevelForStar(1));
        AssertEqual("top star wrong", 20, service.GetTopLevelForStar(2));
        AssertEqual("top star wrong", 40, service.GetTopLevelForStar(3));
        AssertEqual("top star wrong", 60, service.GetTopLevelForStar(4));
        AssertEqual("top star wrong", 80, service.GetTopLevelForStar(5));
        
        AssertEqual("start level wrong", 1, service.GetStartLevelForStar(1));
        AssertEqual("start level wrong", 1, service.GetStartLevelForStar(2));
        AssertEqual("start level wrong", 1, service.GetStartLevelForStar(3));
        AssertEqual("start level wrong", 5, service.GetStartLevelForStar(4));
        AssertEqual("start level wrong", 10, service.GetStartLevelForStar(5));
        
        AssertEqual("start star wrong", 1, service.GetStartStarForStar(1));
        AssertEqual("start star wrong", 1, service.GetStartStarForStar(2));
        AssertEqual("start star wrong", 1, service.GetStartStarForStar(3));
        AssertEqual("start star wrong", 1, service.GetStartStarForStar(4));
        AssertEqual("start star wrong", 2, service.GetStartStarForStar(5));
        
        // A star-2 card at level 0 is expected to need 0 experience, and a star-5 card at level
        // 80, its top level above, is expected to return -1.
        AssertEqual("required exp wrong", 0, service.GetExpForNextCardLevel(2, 0));
        AssertEqual("required exp wrong", 1200, service.GetExpForNextCardLevel(2, 1));
        AssertEqual("required exp wrong", 11610, service.GetExpForNextCardLevel(2, 10));
        AssertEqual("required exp wrong", 1600, service.GetExpForNextCardLevel(3, 1));
        AssertEqual("required exp wrong", 53200, service.GetExpForNextCardLevel(5, 79));
        AssertEqual("required exp wrong", -1, service.GetExpForNextCardLevel(5, 80));
        
        AssertEqual("feed exp wrong", 429336, service.GetExpOfFeedCard(5, 80));
        // The multiplier is a float, so it is compared to 20 within 0.001 and the resulting
        // boolean is checked against true.
        AssertEqual("feed exp wrong", true, Mathf.Abs(20f-(service.GetCardScoreMultiplier(5, 80, 1)))<0.001);
        AssertEqual("feed cost wrong", 23875, service.GetCostOfFeedCard(5, 80));
        
        Debug.Log("GameDataServiceTest finish");
	}
    
    // Update is called once per frame
    void Update () {
	}
    
    /// <summary>
    /// Equals on the boxed expected value compares type as well as value, so an int expected never
    /// matches a long or float actual. A null expected throws instead of logging.
    /// </summary>
    private void AssertEqual(string msg, object expected, object actual){
        if(!expected.Equals(actual)){
            Debug.LogError("assertion failed with msg "+msg+" expected "+expected+" but actual "+actual);
        }
    }
}
