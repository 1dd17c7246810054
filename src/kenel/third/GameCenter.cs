using UnityEngine;

namespace kenel.third
{
	/// <summary>
	/// 平台中心基类 (iOS Game Center 等): Init 登录一次, SignOut 登出; 各平台在 OnInit / OnSignOut 里做自己的事.
	/// </summary>
	public abstract class GameCenter
	{
		public bool IsInited { get; private set; }

		public void Init()
		{
			if (IsInited)
			{
				return;
			}
			IsInited = true;
			Debug.Log("GameCenter: init " + GetType().Name);
			OnInit();
		}

		public void SignOut()
		{
			if (!IsInited)
			{
				return;
			}
			IsInited = false;
			OnSignOut();
		}

		abstract protected void OnInit();

		abstract protected void OnSignOut();
	}
}
