// Stand-in for NGUI's example inventory (InvBaseItem): one kind of item a database lists.
[System.Serializable]
public class InvBaseItem
{
	// Where the item is worn; an equipment holds one item a slot.
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Head,
		Body,
		Hands,
		Feet,
		Trinket,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}
