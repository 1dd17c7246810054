// Stand-in for NGUI (UIWrapContent): lines its children up by itemSize and hands them to onInitializeItem.
using UnityEngine;

// At Start and whenever its panel moves; the children are the items, none is recycled.
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	// The range of real indices shown; equal values mean no limit.
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	UIPanel mPanel;

	protected virtual void Start()
	{
		ResetChildPositions();
		WrapContent();
		mPanel = GetComponentInParent<UIPanel>();
		if (mPanel != null)
		{
			mPanel.onClipMove += OnMove;
		}
	}

	protected virtual void OnDestroy()
	{
		if (mPanel != null)
		{
			mPanel.onClipMove -= OnMove;
		}
	}

	void OnMove(UIPanel panel)
	{
		WrapContent();
	}

	// Places child i at i item sizes down the list.
	public virtual void ResetChildPositions()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(0f, -i * itemSize, 0f);
		}
	}

	public virtual void WrapContent()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			if (minIndex != maxIndex && (i < minIndex || i > maxIndex))
			{
				transform.GetChild(i).gameObject.SetActive(false);
				continue;
			}
			UpdateItem(transform.GetChild(i), i);
		}
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem != null)
		{
			onInitializeItem(item.gameObject, index, index);
		}
	}
}
