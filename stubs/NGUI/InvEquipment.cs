// Stand-in for NGUI's example inventory (InvEquipment): what a character wears, one item a slot.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item into the slot of its kind and gives back the item it replaced (or null);
	// an item of no slot cannot be worn.
	public InvGameItem Equip(InvGameItem item)
	{
		InvBaseItem.Slot slot = item.baseItem.slot;
		if (slot == InvBaseItem.Slot.None)
		{
			Debug.LogWarning("Can't equip \"" + item.baseItem.name + "\": it has no slot");
			return null;
		}
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}
}
