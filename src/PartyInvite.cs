/*
 * Shows one of two invitation pages, picked by GuideType, and fades audio between the menu music
 * and looping sound effects. ShowPartyInvitePage hides every child, shows the chosen page with its
 * localized text, and shows that page's skip button only if the statistics service allows it.
 * BGMchange then cross-fades the two volume fields with HOTween tweens, and each update callback
 * pushes the current value to the audio service. Close runs the reverse fade and stops the loops
 * when it ends. The skip methods ban their guide categories before closing, while
 * GameStartHugeMonster stops the loops at once and starts a game.
 */
using UnityEngine;

public class PartyInvite : MonoBehaviour
{

    //animation
    [SerializeField]
    Transform TrasHUGEMONSTERPage;
    [SerializeField]
    Transform TrasFLYMONSTERANDFYZBPage;
    //內容
    [SerializeField]
    UILabel LabelHUGEMONSTERPageNeiRONG;
    [SerializeField]
    UILabel LabelFLYMONSTERANDFYZBPageNeiRong;
    [SerializeField]
    GameObject HugeMonsterSkipBth;
    [SerializeField]
    GameObject FMFYZBSkipBth;
    /// <summary>
    /// These two fields are tweened by name through the strings passed to Prop, so renaming a field
    /// without updating those strings breaks the fades.
    /// </summary>
    public float SFX_BLUES3_Volue;
    public float BGM_UIJinx_Volue;

    GuideType PartyInviteType;
    
    public void ShowPartyInvitePage(GuideType type)
    {
        // Hides every child, including both pages, so only the page chosen below is visible; both
        // skip buttons are then hidden and turned back on only when allowed.
        CloseAllChildPage();
        FMFYZBSkipBth.SetActive(false);
        HugeMonsterSkipBth.SetActive(false);

        if (type == GuideType.HUGEMONSTER)
        {
            if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().CanSkipHugeGuide())
            {
                
                HugeMonsterSkipBth.SetActive(true);
            }
            TrasHUGEMONSTERPage.transform.gameObject.SetActive(true);
            // Turning the label off and on again re-runs OnDisable/OnEnable on its components, so
            // anything started on enable restarts each time the page is shown.
            LabelHUGEMONSTERPageNeiRONG.gameObject.SetActive(false);
            LabelHUGEMONSTERPageNeiRONG.gameObject.SetActive(true);
            LabelHUGEMONSTERPageNeiRONG.text = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("PARTY_INVITE2_intro");

        }
        else if (type == GuideType.FLYMONSTERANDFYZB)
        {
            if (JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().CanSkipFMFYZBGuide())
            {
                FMFYZBSkipBth.SetActive(true);
            }
            TrasFLYMONSTERANDFYZBPage.transform.gameObject.SetActive(true);
            LabelFLYMONSTERANDFYZBPageNeiRong.gameObject.SetActive(false);
            LabelFLYMONSTERANDFYZBPageNeiRong.gameObject.SetActive(true);
            LabelFLYMONSTERANDFYZBPageNeiRong.text = JinxServiceFactory.SharedJinxServiceFactory().GetJinxGameDataService().GetLanguage("PARTY_INVITE_intro");
        }
        // Runs whatever the type is, even when neither page branch matched.
        BGMchange();
    }

    void BGMchange()
    {
        
        // The sound-effect loop starts silent and the music field starts at 0.4, so both match the
        // start values of the tweens below.
        SFX_BLUES3_Volue = 0f;
        BGM_UIJinx_Volue = 0.4f;
        JinxCommonPopup.jinxCommonPopupInstance.SimplePanelActualHide();
        // Kill with no arguments stops every running HOTween tween, including a fade left over
        // from Close, so the new fades do not fight it.
        Holoville.HOTween.HOTween.Kill();

        // This loop stays at a fixed 0.1 volume and is not tweened; StopSFX_BLUES3 stops it along
        // with SFX_BLUES3.
        JinxAudioService.AudioService.PlayLoopAudio("SFX_MosiMima",0.1f);
        
        JinxAudioService.AudioService.PlayLoopAudio("SFX_BLUES3", SFX_BLUES3_Volue);
        // The two 2-second tweens run in parallel, taking the music from 0.4 to 0 and SFX_BLUES3
        // from 0 to 0.4.
        Holoville.HOTween.HOTween.To(this, 2f, new Holoville.HOTween.TweenParms()
                     .Prop("BGM_UIJinx_Volue", 0f)
                     .OnUpdate(Contr_BGM_UIJinx));

        Holoville.HOTween.HOTween.To(this, 2f, new Holoville.HOTween.TweenParms()
             .Prop("SFX_BLUES3_Volue", 0.4f)
             .OnUpdate(Contr_SFX_BLUES3));
    }

    void GameStartHugeMonster()
    {
        StopSFX_BLUES3();
        CloseAllChildPage();
        // Sets the music straight back to 0.4 without a fade, because the loops were just stopped.
        JinxAudioService.AudioService.SetVolumeByName("BGM_UIJinx(BPM120)", 0.4f);
        GameStarter.SharedGameStarter.StartJinxNormalGame();
        FlurryStatisticsGame.Func_Home_Click_Btn_TapToPlay_Normal();
    }


    void Close()
    {
        // The reverse of BGMchange: the music rises back to 0.4 and SFX_BLUES3 falls to 0 over 2
        // seconds, and both loops stop only once the music tween completes.
        Holoville.HOTween.HOTween.To(this, 2f, new Holoville.HOTween.TweenParms()
             .Prop("BGM_UIJinx_Volue", 0.4f)
             .OnUpdate(Contr_BGM_UIJinx)
                 .OnComplete(StopSFX_BLUES3));

        Holoville.HOTween.HOTween.To(this, 2f, new Holoville.HOTween.TweenParms()
             .Prop("SFX_BLUES3_Volue", 0f)
             .OnUpdate(Contr_SFX_BLUES3));

        // The pages hide at once while the audio fade keeps running for two more seconds.
        CloseAllChildPage();
    }

    void SkipHugeGuide()
    {
        // Bans all three steps of this guide, clears the statistic, removes the preload level,
        // then fades out through Close.
        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence((int)GuideCategory.LARGEMONSTERINGAME1);
        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence((int)GuideCategory.LARGEMONSTERINGAME2);
        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence((int)GuideCategory.LARGEMONSTERINGAME3);
        JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().DeletComleteFlyMonsterAndFYZBPlayOneTimes();

        JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().RemovePreloadLevel(UnlockFunctionImpl.UNLOCK_HUGEMONSTER_GUIDE);
        Close();
    }

    void SkipFMFYZBGuide()
    {
        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence((int)GuideCategory.FLYMONSTERANDFYZB1);
        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence((int)GuideCategory.FLYMONSTERANDFYZB2);
        JinxServiceFactory.SharedJinxServiceFactory().GetNewbieGuideService().BanGuideOccurrence((int)GuideCategory.FLYMONSTERANDFYZB3);
        JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService().DeletComleteFlyMonsterAndFYZBPlayOneTimes();
        JinxServiceFactory.SharedJinxServiceFactory().GetFunctionOpenService().RemovePreloadLevel(UnlockFunctionImpl.UNLOCK_FLYMONSTER_AND_FYZB_GUIDE);

        Close();
    }

    void StopSFX_BLUES3()
    {
        JinxAudioService.AudioService.StopAudio("SFX_MosiMima");
        JinxAudioService.AudioService.StopAudio( "SFX_BLUES3" );
    }

    void CloseAllChildPage()
    {
        // Deactivating a child does not change childCount, so indexing by position reaches every
        // child.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Called on each tween update; the track name must match the one used in GameStartHugeMonster.
    /// </summary>
    public void Contr_BGM_UIJinx()
    {
        JinxAudioService.AudioService.SetVolumeByName("BGM_UIJinx(BPM120)", BGM_UIJinx_Volue);
    }

    public void Contr_SFX_BLUES3()
    {
        JinxAudioService.AudioService.SetVolumeByName( "SFX_BLUES3", SFX_BLUES3_Volue );
    }
}
