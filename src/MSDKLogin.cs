/*
 * Shows the login UI and, on a QQ or WeChat login, downloads a fixed set of text data tables
 * before loading the next scene. Both login methods share one path: it builds a URL for each
 * table, attaches a DownLoadTxtFile component holding the URL list and a completion callback, then
 * starts it. That attached component also marks a download as in progress. The callback removes it
 * and starts a coroutine that loads the scene asynchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MSDKLogin : MonoBehaviour {
    //加载对应登陆按钮等UI
    public void Start() {
        DisplayButton();
    }

    //显示登陆界面
    public void DisplayButton()
    {
        // Only the first child is switched on.
        this.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// QQ登陆，下载表格后进入场景
    /// </summary>
    public void WGLoginQQ() {
        DownLoadText();
    }

    /// <summary>
    /// 微信登陆，逻辑同QQ相同
    /// </summary>
    public void WGLoginWX() {
        DownLoadText();
    }

    //从资源下载表格  
	private void DownLoadText()
    {
        // A second press while the tables download starts nothing more.
        if (gameObject.GetComponent<DownLoadTxtFile>() != null)
        {
            return;
        }

        string[] loadFiles = 
		{ 
			"TasklistEX",//通关任务数据表
			"PetGameData",//精灵数据表
			"TailGameData",//尾巴数据表
			"ToolDataList",//道具数据表
            "MailData",//邮箱数据表
            "version",//资源下载版本号
        "MarketCoinData",//金币商城数据表
        "MarketWaterData",//水滴商城数据表
        "cardProbabilityTable",//抽卡概率表
        "singleCardProbabilityTable",//单次抽卡概率表
        "cardProbabilityGroups"//抽卡组概率表
		};
        // This timestamp and the one in GotoLoadScene bracket the download time in the log.
        Debug.Log(Time.realtimeSinceStartup) ;
		List<string> urlList = new List<string>();
		for(int i = 0 ;i<loadFiles.Length;i++)
        {
			// For example, "version" becomes HTTP_IP + HTTP_Folder + "version.txt".
			urlList.Add(MiDaSiService.HTTP_IP+ MiDaSiService.HTTP_Folder + loadFiles[i].Trim()+".txt");//添加对应下载路径
		}
		DownLoadTxtFile  down = gameObject.AddComponent<DownLoadTxtFile>();
		down.downloadLists = urlList;
		// Set before SartDown so the callback is in place when the component starts.
		down.downLoadAllAsseteCompeleteEvent = DownLoadComPlete;
		down.SartDown ();

        #region//下载完成提示语
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // This runs just after the download starts, without waiting for it to finish.
        jo.Call("SendAndriodNotification");
        #endregion
	}

	//资源下载完成
    private void DownLoadComPlete(bool isSuccessed)
    {
        DownLoadTxtFile down = gameObject.GetComponent<DownLoadTxtFile>();
        if (down != null)
        {
            // Removing the component lets a later login press start a fresh download.
            Destroy(down);
        }
		// The scene loads whatever isSuccessed is.
		StartCoroutine (GotoLoadScene());
	}

    private IEnumerator GotoLoadScene()
    {
        Debug.Log(Time.realtimeSinceStartup);
        Debug.Log("----------------------------准备进入-------------------------------");
        // Waits one frame before loading starts.
        yield return null;
        AsyncOperation async = Application.LoadLevelAsync("UI_0320_Final");
        yield return async;
    }
}
