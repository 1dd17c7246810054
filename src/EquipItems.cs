using UnityEngine;

/// <summary>
/// Similar to SetPlayerModel, this script can be used to equip items on the model.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list equips nothing, but the component is still destroyed below.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			
			if (eq == null)
			{
				eq = gameObject.AddComponent<InvEquipment>();
			}

			// Random.Range with int bounds excludes the maximum, so quality falls in 0 to 11.
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				// Unknown IDs are logged and skipped, and the remaining items are still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + itemID);
				}
			}
		}

		// The character is now equipped, so this component can be removed
		Destroy(this);
	}
}
