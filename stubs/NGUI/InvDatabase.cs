// Stand-in for NGUI's example inventory (InvDatabase): a scene object listing items; the enabled databases, in the order they came.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list
	{
		get
		{
			mList.RemoveAll(db => db == null);
			return mList;
		}
	}

	void OnEnable()
	{
		if (!mList.Contains(this)) mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}

	// The item with this id in any enabled database, or null.
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			foreach (InvBaseItem item in db.items)
			{
				if (item.id == id) return item;
			}
		}
		return null;
	}
}
