using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sample script showing how easy it is to implement an equipment system using NGUI.
/// Attach to a button and drag your player model to it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Picks only from the first database in InvDatabase.list.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;

		// Randomly choose an item and set its quality and level
		int itemID = Random.Range(0, items.Count);
		InvBaseItem bi = items[itemID];
		InvGameItem gi = new InvGameItem(itemID, bi);
		// Integer Random.Range excludes 12, giving qualities 0 to 11.
		gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);

		// Equip the item
		equipment.Equip(gi);
	}
}
