/*
 * Plays sound effects for shop coins, item purchases, flower and community gifts, and coin
 * refreshes, using named audio clips. It shares the parent's second child with other methods:
 * playAdo_A switches it on, and playExit switches it off while choosing an exit clip by screen
 * type.
 */
using UnityEngine;
using JinxAudioService;
using Analytics;

public class AdTipSfx : MonoBehaviour {

	/** 播放店铺飘金币 **/
	void playAdo_A(){
		AudioService.PlaytAudio ("SFX_BoxOpen_Fever");
		AudioService.PlaytAudio ("SFX_GetDiamond");

		//全局音量调整到0.2
		AudioService.getAudioSourceFromName("BGM_UIJinx(BPM120)").volume=0.2f;

		// Child index 1 of the parent is the same object playExit later deactivates.
		transform.parent.GetChild(1).gameObject.SetActive(true);
	}

	/**播放道具购买 **/
	void playAdo_B(){
		AudioService.PlaytAudio ("SFX_Buy_Succeed");
	}

	/**播放鲜花赠送 **/
	void playAdo_C(){
		AudioService.PlaytAudio ("SFX_Salon_Show");
		AudioService.PlaytAudio ("SFX_Daily_Reward");
	}

	/** 播放社区赠送 **/
	void playAdo_D(){
		AudioService.PlaytAudio ("SFX_Salon_Show");
		AudioService.PlaytAudio ("SFX_GetDiamond");
	}

	/** 播放金币刷新 **/
	void RefreshCoin(){
		NotificationCenter.DefaultCenter.PostNotification(this,JinXNotificationConstant.JINX_REFRESH_HOME_ASSET);
		AudioService.PlaytAudio("SFX_Buy_Succeed");
	}

	void playExit(){
		// Both iPad resolution types get the _pad exit clip, and every other type gets the default
		// clip.
		if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad || GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro) {
			//退出时播放Ad_coins_tips_Exit_pad
			transform.GetComponent<Animator>().Play("Ad_coins_tips_Exit_pad");
		}else{
			//退出时播放Ad_coins_tips_Exit
			transform.GetComponent<Animator>().Play("Ad_coins_tips_Exit");
		}
		
		//关闭 常态粒子
		transform.parent.GetChild(1).gameObject.SetActive(false);
	}

	void AnimationClose(){
		transform.parent.gameObject.SetActive(false);
		// Passing true includes inactive descendants, so after the parent is hidden every child
		// underneath is switched back on.
		Transform[] transScripts = GetComponentsInChildren<Transform>(true);
		for(int i = 0;i<transScripts.Length;i++)
		{
			transScripts[i].gameObject.SetActive(true);
		}
	}
}
