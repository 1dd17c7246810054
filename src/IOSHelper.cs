/*
 * Shares the current screen recording to Douyin through the LightGame SDK, one share at a time.
 * StartShare stores the caller's callback and stops recording. The SDK's record-success callback
 * then chooses direct video sharing or AI editing followed by sharing, using the isAutoEditor flag
 * stored at the start. Each failure path and each share result ends in EndShare, which clears the
 * pending callback and reports the outcome.
 */
using System;
using System.Collections.Generic;
using FenvaDex.Union;
using UnityEngine;

/// <summary>
/// 录屏分享到抖音, 通过小游戏中台 LightGameSDK: 停止录屏拿到录屏文件, 再分享到抖音, 或先AI剪辑
/// 再分享. 结果回调 true/false, 在Unity主线程.
/// </summary>
public class IOSHelper : ILGScreenRecordCallback, ILGDouYinShareCallback, ILGAIVideoEditorShareCallback
{
    private static IOSHelper _shareInstance;

    private LightGameSDK lightGameSDK = new LightGameSDK();

    //正在进行的分享
    private Action<bool> shareCallback;
    /// <summary>
    /// This is read later in the record-success callback, because the choice between plain and
    /// AI-edited sharing is made only once the recording file exists.
    /// </summary>
    private bool isAutoEditor;

    public static IOSHelper shareInstance {
        get {
            if (_shareInstance == null) {
                _shareInstance = new IOSHelper();
            }
            return _shareInstance;
        }
    }

    /// <summary>
    /// 中台只在安卓上, 且设备要支持录屏
    /// </summary>
    public static bool canShareDouyin()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return false;
        }
        LGScreenRecordResult recordResult = LightGameSDK.CheckSupScreenReocrd();
        if (recordResult.Errno != 0)
        {
            Debug.Log("IOSHelper: screen record not supported " + recordResult.ErrMsg);
        }
        // Errno 0 means the device supports recording; any other value is logged with its message
        // and reported as unsupported.
        return recordResult.Errno == 0;
    }

    /// <summary>
    /// 保存录屏并分享到抖音. _seconds 是想要的视频长度, 中台录的是整段, 不裁剪.
    /// </summary>
    public void SaveVideo4ShareDouyin(int _seconds, Action<bool> callback)
    {
        StartShare(false, callback);
    }

    /// <summary>
    /// 保存录屏, AI剪辑后分享到抖音
    /// </summary>
    public void SaveAutoEditorVideo4ShareDouyin(int _seconds, Action<bool> callback)
    {
        StartShare(true, callback);
    }

    //一次只做一个分享, 分享中再请求直接失败
    private void StartShare(bool autoEditor, Action<bool> callback)
    {
        // A pending callback means a share is still running, so the new request fails at once
        // without touching the SDK. A null callback leaves nothing pending and does not block a
        // following share.
        if (shareCallback != null)
        {
            if (callback != null) callback(false);
            return;
        }
        shareCallback = callback;
        isAutoEditor = autoEditor;
        LGScreenRecordDTO recordDTO = new LGScreenRecordDTO();
        // Stopping the recording produces the file, and the result comes back through the OnSuc or
        // OnFail overload taking LGScreenRecordResult.
        recordDTO.Operate = LGScreenRecordOperate.STOP;
        lightGameSDK.ScreenRecordOperate(recordDTO, this);
    }

    private void EndShare(bool isSuccess)
    {
        Action<bool> callback = shareCallback;
        // The field is cleared before invoking so the callback can start another share without
        // being rejected as busy.
        shareCallback = null;
        if (callback != null)
        {
            callback(isSuccess);
        }
    }

    #region 录屏回调

    public void OnSuc(LGScreenRecordResult recordResult)
    {
        string path = recordResult.RecordFilePath;
        // With no file path there is nothing to share, so the share ends as failed.
        if (string.IsNullOrEmpty(path))
        {
            EndShare(false);
            return;
        }
        if (isAutoEditor)
        {
            LGAIVideoEditorShareDTO editorShareDTO = new LGAIVideoEditorShareDTO();
            editorShareDTO.SetInputVideoPath(path);
            // The editor is asked to share to Douyin after editing, so its own result callbacks
            // end the share.
            editorShareDTO.SetDyShareAfterEditoredVideo(true);
            lightGameSDK.AIEditorVideoShare(editorShareDTO, this);
        }
        else
        {
            LGDouyinShareDTO shareDTO = new LGDouyinShareDTO();
            shareDTO.SetShareType(LGDouyinShareDTO.Type.VIDEO);
            shareDTO.AddFilePath(path);
            lightGameSDK.DouYinShare(shareDTO, this);
        }
    }

    public void OnFail(LGScreenRecordResult recordResult)
    {
        Debug.Log("IOSHelper: record failed " + recordResult.Errno + " " + recordResult.ErrMsg);
        EndShare(false);
    }

    #endregion

    #region 分享回调

    public void OnSuc(LGDouYinShareResult shareResult)
    {
        EndShare(true);
    }

    public void OnFail(LGDouYinShareResult shareResult)
    {
        Debug.Log("IOSHelper: share failed " + shareResult.Errno + " " + shareResult.ErrMsg);
        EndShare(false);
    }

    public void OnSaveAlbum(List<string> filePathList)
    {
    }

    public void OnSuc(LGAIVideoEditorShareResult editorShareResult)
    {
        EndShare(true);
    }

    public void OnFail(LGAIVideoEditorShareResult editorShareResult)
    {
        Debug.Log("IOSHelper: AI share failed " + editorShareResult.Errno + " " + editorShareResult.ErrMsg);
        EndShare(false);
    }

    public void OnEditingProgress(int progress)
    {
    }

    #endregion
}
