using System;
using UnityEngine;

namespace com.JalveLia
{
    /// <summary>
    /// 广告平台基类: 每个平台的适配器是 gobjAD 上的一个组件. 一次播放由 _StartPlayAD 开始, 由
    /// _CBackMsg 结束; 公共事件让 SDKADTotalManager 处理声音和计数.
    /// </summary>
    public abstract class BaseSDKads : MonoBehaviour
    {
        #region 初始化 释放

        private static GameObject _gobjAD;

        //播放广告公共事件
        public static event Action StartPlayADCommondCBEvent;
        //结束播放公共事件 (成功或失败)
        public static event Action FinishPlayADCommondCBEvent;
        //播放成功公共事件
        public static event Action SuccessPlayADCommondCBEvent;

        //调用方的回调, 每次播放只用一次
        private bool isPlaying;
        private Action callFuncSuccess;
        private Action<string> callFuncFail;

        /// <summary>
        /// The one object that carries every ad component, made on first read and kept across
        /// scene loads. A new carrier starts with no event handlers: those of the old one belonged
        /// to its components.
        /// </summary>
        public static GameObject gobjAD {
            get {
                if (_gobjAD == null) {
                    _gobjAD = new GameObject("SDKADS");
                    DontDestroyOnLoad(_gobjAD);
                    StartPlayADCommondCBEvent = null;
                    FinishPlayADCommondCBEvent = null;
                    SuccessPlayADCommondCBEvent = null;
                }
                return _gobjAD;
            }
        }

        //初始化回调
        public abstract void InitAbsCallback();

        #endregion

        //激励视频
        public abstract void PlayRewardedVideoAD();

        //插屏视频
        public abstract void PlayInterstitialVideoAD();

        #region 播放流程

        /// <summary>
        /// 是否正在播放
        /// </summary>
        protected bool IsPlaying
        {
            get { return isPlaying; }
        }

        /// <summary>
        /// 开始一次播放: 记下回调, 发出开始事件
        /// </summary>
        protected void _StartPlayAD(Action success, Action<string> fail)
        {
            isPlaying = true;
            callFuncSuccess = success;
            callFuncFail = fail;
            if (StartPlayADCommondCBEvent != null)
            {
                StartPlayADCommondCBEvent();
            }
        }

        /// <summary>
        /// 结束一次播放: 结束事件, 成功时再发成功事件并回调成功, 失败时回调失败
        /// </summary>
        protected void _CBackMsg(bool isSuccess, string msg = "")
        {
            Action success = callFuncSuccess;
            Action<string> fail = callFuncFail;
            isPlaying = false;
            callFuncSuccess = null;
            callFuncFail = null;

            if (FinishPlayADCommondCBEvent != null)
            {
                FinishPlayADCommondCBEvent();
            }
            if (isSuccess)
            {
                if (SuccessPlayADCommondCBEvent != null)
                {
                    SuccessPlayADCommondCBEvent();
                }
                if (success != null)
                {
                    success();
                }
            }
            else if (fail != null)
            {
                fail(msg);
            }
        }

        #endregion
    }
}
