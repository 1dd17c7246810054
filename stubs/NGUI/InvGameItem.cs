// Stand-in for NGUI's example inventory (InvGameItem): an item made from a database item, with its own quality and level.
[System.Serializable]
public class InvGameItem
{
	// Twelve grades, worst first.
	public enum Quality
	{
		Broken,
		Worn,
		Plain,
		Sturdy,
		Fine,
		Polished,
		Superior,
		Rare,
		Enchanted,
		Epic,
		Heroic,
		Legendary,
	}

	public int baseItemID;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		baseItemID = id;
		baseItem = bi;
	}
}
