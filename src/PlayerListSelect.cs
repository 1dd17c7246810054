/*
 * Given a card index of 0, 1 or 2, returns the two other indices in ascending order.
 */
using UnityEngine;

public class PlayerListSelect : MonoBehaviour
{

    public PlayerListSelect()
    {
    }

    /// <summary>
    /// Any other index returns {0, 0}, because new array elements default to zero. For example, 1
    /// gives {0, 2}.
    /// </summary>
    public int[] ReturnOtherCardNumber(int cardIdx)
    {
        int[] _cardList = new int[2];
        if (cardIdx == 0)
        {
            _cardList[0] = 1;
            _cardList[1] = 2;
        }
        else if (cardIdx == 1)
        {
            _cardList[0] = 0;
            _cardList[1] = 2;
        }
        else if (cardIdx == 2)
        {
            _cardList[0] = 0;
            _cardList[1] = 1;
        }
        return _cardList;
    }
}
