/*
 * A coroutine started by SartDown downloads each URL in downloadLists one at a time and saves the
 * response text under the download folder. When all are done it reports once through the callback.
 * A failure is logged and skipped, so later files still download, but the callback receives false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 下载表格: 逐个下载 downloadLists 里的地址, 存到 DownLoadServer.DOWNLOAD_FOLDER (文件名取地址最后一段),
/// 全部结束后回调 downLoadAllAsseteCompeleteEvent (全部成功时为 true)
/// </summary>
public class DownLoadTxtFile : MonoBehaviour
{
	public List<string> downloadLists = new List<string>();
	public Action<bool> downLoadAllAsseteCompeleteEvent;

	public void SartDown()
	{
		StartCoroutine(DownLoadAll());
	}

	private IEnumerator DownLoadAll()
	{
		bool isSuccessed = true;
		Directory.CreateDirectory(DownLoadServer.DOWNLOAD_FOLDER);
		for (int i = 0; i < downloadLists.Count; i++)
		{
			WWW www = new WWW(downloadLists[i]);
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				// The file name is everything after the last slash, so ".../tables/Level.txt" is
				// saved as "Level.txt".
				string fileName = downloadLists[i].Substring(downloadLists[i].LastIndexOf('/') + 1);
				File.WriteAllText(System.IO.Path.Combine(DownLoadServer.DOWNLOAD_FOLDER, fileName), www.text);
			}
			else
			{
				Debug.LogWarning("DownLoadTxtFile: " + downloadLists[i] + " " + www.error);
				isSuccessed = false;
			}
		}
		if (downLoadAllAsseteCompeleteEvent != null)
		{
			downLoadAllAsseteCompeleteEvent(isSuccessed);
		}
	}
}
