/*
 * Fills and positions the items of a wrapping list. Each item refresh is forwarded to the
 * JinxDarkPageContral two parents up. Children are offset by itemSpecialHeigh, so child 0 (the
 * guide entry) sits at that height and each later child sits one itemSize step further.
 */
using UnityEngine;

/// <summary>
/// 暗黑模式wrapContent管理
/// </summary>
public class DarkModeListWrapContent : UIWrapContent {

	int itemSpecialHeigh = -169;  //指南Item距上一个item的特殊高度


	private JinxDarkPageContral JinxDarkPageUiController
	{
		get
		{
			return this.transform.parent.parent.GetComponent<JinxDarkPageContral>();
		}
	}

	protected override void Start()
	{
		base.Start();
		onInitializeItem = OnRefreshItem;
	}

	public void OnRefreshItem(GameObject go, int wrapIndex, int realIndex)
	{
		JinxDarkPageUiController.ResetDarkListById(realIndex,go);
	}


	public override void ResetChildPositions ()
	{
		base.ResetChildPositions ();

		for (int i = 0; i < transform.childCount; i++)
		{
			//一个特殊指南位置
			if(i==0)
			{
				transform.GetChild(i).localPosition = new Vector3(0, itemSpecialHeigh,0);
			}
			//后续都是战役位置
			else
			{
				// For example, with itemSize 200, child 2 lands at y = 400 - 169 = 231.
				transform.GetChild(i).localPosition = new Vector3(0, i * itemSize+itemSpecialHeigh, 0);
			}
		}
	}



	
}
