/*
 * Buys the item whose integer ID is this object's name.
 */
using UnityEngine;

public class JinxMisteryShopGoodsPanelController : MonoBehaviour {

	public void BuyGood(){

		int item_id=int.Parse(name);

		transform.parent.parent.parent.GetComponent<JinxMisteryShopUicontroller>().BuyTargetGood(item_id);
	}
}
