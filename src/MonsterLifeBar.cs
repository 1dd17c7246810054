/*
 * Shows a life bar sprite and sets it back to the red sprite on Start and on ResetBar. It hides
 * the bar once the parent Monster's kill state is nonzero.
 */
using UnityEngine;

/// <summary>
/// 怪物头上的血条: 开始和怪物重置时 AfterReset (默认红色), 每帧 AfterUpdate (默认怪物死后隐藏)
/// </summary>
public class MonsterLifeBar : MonoBehaviour
{
	public UISprite lifeSprite;
	private Monster monster;

	void Start()
	{
		ResetBar();
	}

	void Update()
	{
		AfterUpdate();
	}

	public void ResetBar()
	{
		lifeSprite.gameObject.SetActive(true);
		AfterReset();
	}

	public virtual void AfterReset()
	{
		lifeSprite.spriteName = "xueliang_hong";
	}

	public virtual void AfterUpdate()
	{
		if (monster == null)
		{
			// The Monster is looked up on the first Update and cached; while none is found, the
			// bar stays visible.
			monster = GetComponentInParent<Monster>();
		}
		if (monster != null && monster.killState != 0)
		{
			lifeSprite.gameObject.SetActive(false);
		}
	}
}
