/*
 * Keeps per-device user identifiers and two boolean flags in Unity's PlayerPrefs, plus a second
 * identifier in the separate PreviewLabs.PlayerPrefs store. Each identifier is created from a
 * random number on its first read and is read back from storage after that. Flags are stored as 0
 * or 1 ints and saved right after each write.
 */
using System;
using UnityEngine;

public class JinxUserService : IJinxUserService
{
	private static string JINX_USER_PLAYERPREFS_OPEN_KEY_OLD = "JINX_USER_OPEN_ID";

	private static string JINX_USER_PLAYERPREFS_OPEN_KEY_NEW = "JINX_USER_PLAYERPREFS_OPEN_KEY";

	private static string JINX_USER_RANDOM_OPEN_ID = "JINX_USER_RANDOM_OPEN_ID";

	public static string JINX_PUSH_NOTIFICATION_KEY = "NOTI_KEY";

	public static string JINX_GRADE_IS_PUSH_KEY = "GRADE_IS_KEY";

	public string GetUserPlayerprefsOpenKey()
	{
		// While the old key exists, each call copies its value over the new key, so the old value
		// takes precedence.
		if (PlayerPrefs.HasKey(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_OLD))
		{
			PlayerPrefs.SetString(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_NEW, PlayerPrefs.GetString(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_OLD));
		}
		if (!PlayerPrefs.HasKey(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_NEW))
		{
			// The int overload excludes the upper bound, so keys range from 0 to int.MaxValue - 1.
			string openKey = UnityEngine.Random.Range(0, int.MaxValue).ToString();
			PlayerPrefs.SetString(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_NEW, openKey);
			PlayerPrefs.Save();
			return openKey;
		}
		return PlayerPrefs.GetString(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_NEW);
	}

	public void DeleteUserPlayerprefsOpenKey()
	{
		PlayerPrefs.DeleteKey(JinxUserService.JINX_USER_PLAYERPREFS_OPEN_KEY_NEW);
		PlayerPrefs.Save();
	}

	public string GetUserLocalID()
	{
		if (!PreviewLabs.PlayerPrefs.HasKey(JINX_USER_RANDOM_OPEN_ID))
		{
			// The upper bound is excluded, so IDs range from 1 to 1073741823.
			string localId = UnityEngine.Random.Range(1, 1073741824).ToString();
			PreviewLabs.PlayerPrefs.SetString(JINX_USER_RANDOM_OPEN_ID, localId, true);
			PreviewLabs.PlayerPrefs.Flush();
			return localId;
		}
		return PreviewLabs.PlayerPrefs.GetString(JINX_USER_RANDOM_OPEN_ID);
	}

	public void DeleteLocalID()
	{
		PreviewLabs.PlayerPrefs.DeleteKey(JINX_USER_RANDOM_OPEN_ID);
		PreviewLabs.PlayerPrefs.Flush();
	}

	public void SetCanSendPushRequist(bool _canSend)
	{
		PlayerPrefs.SetInt(JinxUserService.JINX_PUSH_NOTIFICATION_KEY, Convert.ToInt32(_canSend));
		PlayerPrefs.Save();
	}

	public bool GetCanSendPushRequist()
	{
		// Returns false if the flag was never set.
		if (!PlayerPrefs.HasKey(JinxUserService.JINX_PUSH_NOTIFICATION_KEY))
		{
			return false;
		}
		return Convert.ToBoolean(PlayerPrefs.GetInt(JinxUserService.JINX_PUSH_NOTIFICATION_KEY));
	}

	public void SetGradeIsPushed(bool _canGrade)
	{
		PlayerPrefs.SetInt(JinxUserService.JINX_GRADE_IS_PUSH_KEY, Convert.ToInt32(_canGrade));
		PlayerPrefs.Save();
	}

	public bool GetGradeIsPushed()
	{
		// GetInt returns 0 for a missing key, so an unset flag reads as false.
		return Convert.ToBoolean(PlayerPrefs.GetInt(JinxUserService.JINX_GRADE_IS_PUSH_KEY));
	}

	public void DeleteAll()
	{
		// This clears only Unity PlayerPrefs, so the local ID in PreviewLabs.PlayerPrefs survives.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
}
