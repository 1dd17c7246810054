/*
 * Clears the evolution selection on click: resets the big card display, empties the shared
 * selection, hides an enclosing panel and posts a start-effect refresh.
 */
using System.Collections;

using UnityEngine;

public class PlayerEvolutionDisSelect : MonoBehaviour
{
    private void Clicked()
    {
        int i = int.Parse(transform.parent.name);
        Hashtable ht = new Hashtable();
        ht.Add("cardID", -1);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_EVOLUTION_BIG_CARD, ht);
        GeneralControler.selectCards.Clear();
        // Hides the ancestor five levels above this object.
        transform.parent.parent.parent.parent.parent.gameObject.SetActive(false);

        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_REFRESH_START_EFFECT);
    }
}
