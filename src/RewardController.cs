/*
 * Lays out one, two or three prize slots in a row at y = 200 and fills each one through
 * RefreshPrize. RefreshPrize writes the count label and removes children beyond the first two,
 * left by an earlier fill. It then branches on the first character of the prize type: "t" types
 * are drawn with the slot's own sprite, and other types hide it and attach an object from
 * RewardService with per-type scale, offset and label tweaks for "c", "b" and "p".
 */
using UnityEngine;

public class RewardController : MonoBehaviour {

    public static void RefreshSinglePrize(GameObject prize0, GameObject prize1, GameObject prize2, string prizeType0, int prizeType0Count)
    {
        // A single prize sits at x = -1.2, the same spot as the middle slot in the three-prize
        // layout.
        prize0.transform.localPosition = new Vector3(-1.2f, 200f, 0f);
        prize0.transform.gameObject.SetActive(true);
        prize1.transform.gameObject.SetActive(false);
        prize2.transform.gameObject.SetActive(false);
        RefreshPrize(prize0, prizeType0, prizeType0Count);
    }

    public static void RefreshDoublePrize(GameObject prize0, GameObject prize1, GameObject prize2, string prizeType0, int prizeType0Count, string prizeType1, int prizeType1Count)
    {
        // Two slots sit 142 units apart (-74 and 68); the three-slot layout uses about 140 units
        // per step.
        prize0.transform.localPosition = new Vector3(-74f, 200f, 0f);
        prize1.transform.localPosition = new Vector3(68f, 200f, 0f);
        prize0.transform.gameObject.SetActive(true);
        prize1.transform.gameObject.SetActive(true);
        prize2.transform.gameObject.SetActive(false);
        RefreshPrize(prize0, prizeType0, prizeType0Count);
        RefreshPrize(prize1, prizeType1, prizeType1Count);
    }

    public static void RefreshThreePrize(GameObject prize0, GameObject prize1, GameObject prize2, string prizeType0, int prizeType0Count, string prizeType1, int prizeType1Count, string prizeType2, int prizeType2Count)
    {
        prize0.transform.localPosition = new Vector3(-141.6f, 200f, 0f);
        prize1.transform.localPosition = new Vector3(-1.2f, 200f, 0f);
        prize2.transform.localPosition = new Vector3(138.8f, 200f, 0f);
        prize0.transform.gameObject.SetActive(true);
        prize1.transform.gameObject.SetActive(true);
        prize2.transform.gameObject.SetActive(true);
        RefreshPrize(prize0, prizeType0, prizeType0Count);
        RefreshPrize(prize1, prizeType1, prizeType1Count);
        RefreshPrize(prize2, prizeType2, prizeType2Count);
    }

    public static void RefreshPrize(GameObject prize, string prizeType,int prizeCount)
    {
        // For example, a count of 5 shows "X5"; types t011 to t014 overwrite this text below.
        prize.transform.GetChild(0).GetComponent<UILabel>().text = "X" + prizeCount;
        // Substring(0, 1) throws on an empty or null prizeType, so callers must pass at least one
        // character.
        string prizeTypeChar = prizeType.Substring(0, 1);
        // The child count is read once before the loop. Unity delays Destroy until the end of the
        // frame, so indices 2 and up stay valid while the loop runs.
        for (int i = prize.transform.childCount, j = 2; j < i; j++)
        {
            Destroy(prize.transform.GetChild(j).gameObject);
        } 
        if (prizeTypeChar.Equals("t"))
        { 
            // Element 1 of the returned array is used as the sprite name, and element 0 as label
            // text for t011 to t014.
            string[] rewardSprite = RewardService.GetRewardSprite(prizeType, false);
            prize.GetComponent<UISprite>().enabled = true;
            prize.transform.GetChild(0).gameObject.SetActive(true);
            prize.GetComponent<UISprite>().spriteName = rewardSprite[1];
            // The default "t" size is 86 x 82, types t011 to t014 use 83 x 83, and t013 or t014
            // narrows to 70, giving 70 x 83.
            prize.GetComponent<UISprite>().width = 86;
            prize.GetComponent<UISprite>().height = 82;
            if (prizeType.Equals("t011") || prizeType.Equals("t012") || prizeType.Equals("t013") || prizeType.Equals("t014"))
            {
                prize.transform.GetChild(0).GetComponent<UILabel>().text = rewardSprite[0];
                prize.GetComponent<UISprite>().width = 83;
                prize.GetComponent<UISprite>().height = 83;
                if (prizeType.Equals("t013") || prizeType.Equals("t014"))
                {
                    prize.GetComponent<UISprite>().width = 70;
                }
            }
        }
        else
        {
            // The attached object draws the reward itself, so the slot's own sprite and count
            // label are hidden.
            prize.GetComponent<UISprite>().enabled = false;
            prize.transform.GetChild(0).gameObject.SetActive(false);
            GameObject sp = RewardService.GetRewardGameObject(prizeType);
            if (prizeTypeChar.Equals("c"))
            {
                // Setting transform.parent keeps the world transform, so local scale and position
                // must be set after parenting to place the object inside the slot.
                sp.transform.parent = prize.transform;
                sp.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                sp.transform.localPosition = new Vector3(0f, -4.5f, 0f);
                sp.transform.GetChild(0).GetComponent<UILabel>().fontSize = 50;
                sp.transform.GetChild(0).transform.localPosition = new Vector3(sp.transform.GetChild(0).transform.localPosition.x, sp.transform.GetChild(0).transform.localPosition.y , sp.transform.GetChild(0).transform.localPosition.z);
            }
            else if (prizeTypeChar.Equals("b"))
            {
                sp.transform.parent = prize.transform;
                sp.transform.localScale = new Vector3(1f, 1f, 1f);
                sp.transform.localPosition = new Vector3(12f, -14f, 0f);
                // This type expects a label at child index 7, raised 11 units with an 18-point
                // font.
                sp.transform.GetChild(7).GetComponent<UILabel>().fontSize = 18;
                sp.transform.GetChild(7).transform.localPosition = new Vector3(sp.transform.GetChild(7).transform.localPosition.x, sp.transform.GetChild(7).transform.localPosition.y + 11f, sp.transform.GetChild(7).transform.localPosition.z);
            }
            else if (prizeTypeChar.Equals("p"))
            {
                sp.transform.parent = prize.transform;
                sp.transform.localScale = new Vector3(1f, 1f, 1f);
                sp.transform.localPosition = new Vector3(13.5f, -17f, 0f);
                // This type expects a label at child index 5, lowered 8 units with a 50-point
                // font.
                sp.transform.GetChild(5).GetComponent<UILabel>().fontSize = 50;
                sp.transform.GetChild(5).transform.localPosition = new Vector3(sp.transform.GetChild(5).transform.localPosition.x, sp.transform.GetChild(5).transform.localPosition.y - 8f, sp.transform.GetChild(5).transform.localPosition.z);
            }
        }
    }    
    
}
