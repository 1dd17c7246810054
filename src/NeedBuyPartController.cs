/*
 * Asks listeners to delete a pending purchase part, identifying it by this GameObject's name under
 * the pre-delete index key.
 */
using UnityEngine;
using System.Collections;

public class NeedBuyPartController : MonoBehaviour
{
    public void DeleteTargetPart()
    {
        Hashtable tmpPara = new Hashtable();
        tmpPara.Add(EquipmentUiController.PRE_DELETE_PART_INDEX_KEY, gameObject.name);
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.DELETE_PRE_BUY_TARGET_PART, tmpPara);
    }
}
