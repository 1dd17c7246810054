/*
 * Shows the total price of upgrading with the selected material cards, after registering on Start
 * for the upgrade-price refresh notification.
 */
using UnityEngine;

public class UpgradePrice : MonoBehaviour
{
    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_REFRESH_UPGRADE_PRICE);
    }

    private void RefreshUpgradePrice()
    {
        if (GeneralControler.selectCards.Count == 0)
        {
            transform.GetChild(0).GetComponent<UILabel>().text = "0";
            // With no material selected, the price reads zero and the second label asks the player
            // to choose materials.
            transform.GetChild(1).GetComponent<UILabel>().text = "请选择材料";
        }
        else
        {
            int cost = 0;
            for (int i = 0; i < GeneralControler.selectCards.Count; i++)
            {
                // The price is the sum of each card's feed cost, looked up from its top star and
                // level.
                cost += ServiceFactory.SharedFactory.GetGameDataService().GetCostOfFeedCard(GeneralControler.selectCards[i].topStar, GeneralControler.selectCards[i].level);
            }
            transform.GetChild(0).GetComponent<UILabel>().text = cost.ToString();
            // Blanks the prompt once any material is selected.
            transform.GetChild(1).GetComponent<UILabel>().text = " ";
        }
    }
}
