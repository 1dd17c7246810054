/*
 * Keeps the running guide and its step only in memory. Two comma-separated PlayerPrefs lists
 * record banned guides and guides finished at least once. Ending a guide through non-click input
 * or BanGuideOccurrence adds it to both lists. Reactivation removes it only from the banned list,
 * so the done-once checks for the forced tutorials stay true afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手引导: 当前引导和步骤只在内存里, 封锁的引导和完成过的引导各存一个 PlayerPrefs key (逗号分隔的ID)
/// </summary>
public class NewbieGuideServiceImpl : NewbieGuideService
{
	public const string GUIDE_BANNED_KEY = "JINX_GUIDE_BANNED";
	public const string GUIDE_DONE_ONCE_KEY = "JINX_GUIDE_DONE_ONCE";

	private int guideIndex = -1;
	private int guideStep = 0;

	public int GetGuideIndex()
	{
		return guideIndex;
	}

	public int GetGuideStep()
	{
		return guideStep;
	}

	public void SetGuideIndex(int index)
	{
		guideIndex = index;
		guideStep = 0;
		Debug.Log("NewbieGuide: start guide " + index);
	}

	public void InputEvent(string eventName, InputType inputType)
	{
		if (guideIndex == -1)
		{
			return;
		}
		if (inputType == InputType.CLICK)
		{
			guideStep++;
			// Clicks only advance the step; any other input type ends and bans the current guide.
			return;
		}
		BanGuideOccurrence(guideIndex);
	}

	public void BanGuideOccurrence(int index)
	{
		AddToList(GUIDE_BANNED_KEY, index);
		AddToList(GUIDE_DONE_ONCE_KEY, index);
		if (index == guideIndex)
		{
			guideIndex = -1;
			guideStep = 0;
		}
	}

	public bool IsGuideOccured(int index)
	{
		return ReadList(GUIDE_BANNED_KEY).Contains(index.ToString());
	}

	public void activateGuideOccurrence(int index)
	{
		List<string> banned = ReadList(GUIDE_BANNED_KEY);
		if (index == 0)
		{
			// Index 0 clears every banned entry so all guides can appear again; the done-once list
			// is not touched.
			banned.Clear();
		}
		else
		{
			banned.Remove(index.ToString());
		}
		PlayerPrefs.SetString(GUIDE_BANNED_KEY, string.Join(",", banned.ToArray()));
		PlayerPrefs.Save();
	}

	public bool GetNoQiangzhiHugeGuide()
	{
		return ReadList(GUIDE_DONE_ONCE_KEY).Contains(((int)GuideCategory.LARGEMONSTERINGAME3).ToString());
	}

	public bool GetNoQiangzhiFMFYZBGuide()
	{
		return ReadList(GUIDE_DONE_ONCE_KEY).Contains(((int)GuideCategory.FLYMONSTERANDFYZB3).ToString());
	}

	private static List<string> ReadList(string key)
	{
		string saved = PlayerPrefs.GetString(key, string.Empty);
		return saved == string.Empty ? new List<string>() : new List<string>(saved.Split(','));
	}

	private static void AddToList(string key, int index)
	{
		List<string> list = ReadList(key);
		// Duplicates are skipped, so banning the same guide twice writes nothing the second time.
		if (list.Contains(index.ToString()))
		{
			return;
		}
		list.Add(index.ToString());
		PlayerPrefs.SetString(key, string.Join(",", list.ToArray()));
		PlayerPrefs.Save();
	}
}
