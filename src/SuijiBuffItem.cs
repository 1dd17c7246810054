/*
 * Shows a pickup in the world whose icon and up or down marker depend on a SuijiBuffTool, then
 * applies that buff once when the player's collider enters it. SetToolShow must run first: it
 * stores the buff type, amount and a one-shot callback, and OnTriggerEnter reads them. On pickup
 * the code changes player data through the Player singleton, shows the reward popup, plays sounds
 * and then deactivates the item.
 */
using System;
using UnityEngine;

public class SuijiBuffItem : MonoBehaviour
{
 
    [SerializeField] private GameObject GobjUp;
    [SerializeField] private GameObject GobjDown;
    [SerializeField] private GameObject Gobjgongji;
    [SerializeField] private GameObject Gobjfenshujiacheng;
    [SerializeField] private GameObject GobjXueliang;
    [SerializeField] private GameObject GobjYurenBi;
    [SerializeField] private GameObject GobjCoin;
    [SerializeField] private GameObject GobjNengliang;
    [SerializeField] private GameObject GobjTools;
    [SerializeField] private GameObject GobScore;
    
    /// <summary>
    /// Holds the type and amount copied in SetToolShow, so the trigger uses the values as they were
    /// at setup.
    /// </summary>
    private SuijiBuffTool _CurBuffTool = new SuijiBuffTool();
    
    
    //用这个参数进行触发
    private Action EnterTriggerFun;
    public void SetToolShow(SuijiBuffTool _mySuijiBuffTool,Action _EnterTriggerFun)
    {
        // Hides every child icon first so a reused item never shows the icon from its previous
        // setup.
        for (int i = 0; i < GobjTools.transform.childCount; i++)
        {
            GobjTools.transform.GetChild(i).gameObject.SetActive(false);
        }
        // A BuffType without a case here leaves every icon hidden.
        switch (_mySuijiBuffTool.BuffType)
        {
            case SuijiBuff.ATK:
                Gobjgongji.gameObject.SetActive(true);
                break;
            case SuijiBuff.Blood:
                GobjXueliang.gameObject.SetActive(true);
                break;
            case SuijiBuff.YRCoin:
                GobjYurenBi.gameObject.SetActive(true);
                break;
            case SuijiBuff.Coin:
                GobjCoin.gameObject.SetActive(true);
                break;
            case SuijiBuff.Energy:
                GobjNengliang.gameObject.SetActive(true);
                break;
            case SuijiBuff.FenshuJiaCheng:
                Gobjfenshujiacheng.gameObject.SetActive(true);
                break;
            case SuijiBuff.Score:
                GobScore.gameObject.SetActive(true);
                break;

        }

        _CurBuffTool.BuffType = _mySuijiBuffTool.BuffType;
        _CurBuffTool.AddCount = _mySuijiBuffTool.AddCount;
    
        // Zero counts as a loss, so an AddCount of 0 shows the down marker.
        bool _isUpShow = _mySuijiBuffTool.AddCount > 0;

        GobjUp.SetActive(_isUpShow);
        GobjDown.SetActive(!_isUpShow);
        EnterTriggerFun = _EnterTriggerFun;
        
        
    }
   
    private void OnTriggerEnter(Collider other)
    { 
        
        // Only a collider whose GameObject is named exactly "PlayerNoumenon" triggers the pickup;
        // other colliders are ignored.
        if("PlayerNoumenon".Equals(other.gameObject.name))
        {
            // Applies the stored amount through the matching handler; a type without a case
            // changes nothing but still runs the steps below.
            switch (_CurBuffTool.BuffType)
                   {
                       case SuijiBuff.ATK:
                           ShowATKChange(_CurBuffTool.AddCount);
                           break;
                       case SuijiBuff.Blood:
                           ShowBloodChange( _CurBuffTool.AddCount);
                           break;
                       case SuijiBuff.YRCoin:
                           ShowYurenBiAdd( _CurBuffTool.AddCount);
                           break;
                       case SuijiBuff.Coin:
                           ShowCoinAdd( _CurBuffTool.AddCount);
                           break;
                       case SuijiBuff.Energy:
                           ShowEnergyAdd( _CurBuffTool.AddCount);
                           break;
                       case SuijiBuff.FenshuJiaCheng:
                           ShowFenshujiachengAdd( _CurBuffTool.AddCount);
                           break;
                       case SuijiBuff.Score:
                           ShowScoreAdd( _CurBuffTool.AddCount);
                           break;
            
                   }
                   if(EnterTriggerFun != null)
                   {
                       EnterTriggerFun();
                       EnterTriggerFun = null;
                   }
                   
                   // YRCoin pickups skip the reward popup; every other type shows it.
                   if(_CurBuffTool.BuffType != SuijiBuff.YRCoin)
                   {
                       ShowGetRewardUi(_CurBuffTool);
                   }
                   // The sign picks the sound, so an AddCount of 0 plays the fail sounds and runs
                   // the hit logic.
                   if(_CurBuffTool.AddCount > 0)
                   {
                       ShowSuccessVo();
                   }
                   else
                   {
                       ShowFailVo();
                   }
                   
                   //被摸了
                   Player.sharedPlayer().particleActiveManager.PickUpTool(Player.sharedPlayer().transform.GetChild(4).transform);
                   // Deactivating the item stops any further trigger calls until it is set up and
                   // shown again.
                   this.gameObject.SetActive(false);
        }
        
            
        
    }
    #region 以下是buff功能
    private void ShowATKChange(int add)
    {
        Player.sharedPlayer().ingamedatamanager.temporarySavePointDataManager.Addattack(add);
        NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.JINX_REFRESH_ATK_SHOW);
    }
    private void ShowBloodChange(int add)
    {
        // The amount is passed unchanged with the flag false; the sign decides the effect in
        // subBlood.
        Player.sharedPlayer().ingamedatamanager.subBlood(false, add);
    }
    private void ShowYurenBiAdd(int add)
    {
        Player.sharedPlayer().ingamedatamanager.GetYuRenBi(add);
    }

    private void ShowCoinAdd(int add)
    {
        Player.sharedPlayer().ingamedatamanager.GetQiandai(add);
    }

    private void ShowFenshujiachengAdd(int add)
    {
        // Converts a whole-number amount to a fraction before adding it, e.g. 25 becomes 0.25.
        float _addValue = add / 100f;
        Player.sharedPlayer().ingamedatamanager.AddMultiple(_addValue);
    }

    private void ShowEnergyAdd(int add)
    {
        Player.sharedPlayer().ingamedatamanager.addBigEnergy(false, add);
    }

    private void ShowScoreAdd(int add)
    {
        // Adds the score at Vector3.zero with the flag false and a factor of 1.
        Player.sharedPlayer().ingamedatamanager.AddScore(add, Vector3.zero, false, 1);
    }
    #endregion

    private void ShowGetRewardUi(SuijiBuffTool _Tool)
    {
        // Passes the stored tool, so the popup shows the type and amount the pickup applied.
        JinxGetBuffPopup.JinxGetBuffPopupInstance.ShowGetSuiJiToolGetUi(_Tool);
    }

    private void ShowSuccessVo()
    {
        JinxAudioService.AudioService.PlaytAudio("SFX_BINGO", 1f);
        JinxAudioService.AudioService.PlaytAudio("SFX_BoxOpen_Fever", 1f);
    }

    private void ShowFailVo()
    {
        
        JinxAudioService.AudioService.PlaytAudio("c000_VO_Injured2", 1f);
        JinxAudioService.AudioService.PlaytAudio("SFX_Beat", 1f);
        
        // When beMonsterAttackToClimb is false, a loss posts the hit notifications and shakes the
        // screen.
        if (!Player.sharedPlayer().beMonsterAttackToClimb)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_ON_SWITCH_BEATTACK);
            NotificationCenter.DefaultCenter.PostNotification(this, JinXNotificationConstant.Notify_Hit_Monster);
             Player.sharedPlayer().ingamedatamanager.ScreenShakeEffect(ScreeShakeType.Normal);
        }
       
      
        else
        {
           
            // When the flag is set, this loss only clears it, so the next loss runs the full hit
            // response.
            Player.sharedPlayer().beMonsterAttackToClimb = false;
            
        }
    }
}
