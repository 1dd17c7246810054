/*
 * Detail page that shows three score-multiplier bonuses from the game statistics service as whole
 * numbers. It refreshes them on init and on every show, so changes made between openings are
 * displayed. Hiding also deactivates the GameObject.
 */
using UnityEngine;

public class JinxMutipleDetailPageControl : ViewBase
{

    /// <summary>
    /// Fetched from the service factory on every access rather than cached.
    /// </summary>
    private GameStatisticsService M_Gamestatic
    {
        get{ return JinxServiceFactory.SharedJinxServiceFactory ().GetGameStatisticsService (); }
    }

    [SerializeField] private UILabel labWeaponMutiple;
    [SerializeField] private UILabel labGirlLevelMutiple;
    [SerializeField] private UILabel labEquipmentMutiple;
    
    public sealed override void Call4Init ()
    {
        base.Call4Init ();
        this.RefreshMutipleDetail ();
    }
    
    public sealed  override void Call4Show ()
    {
        base.Call4Show ();
        JinxAudioService.AudioService.PlaytAudioInterrupted ("SFX_Window_Inform", 1f);
        RefreshMutipleDetail ();
    }
    
    private void RefreshMutipleDetail ()
    {
        // Each multiplier is scaled by 100 and rounded, e.g. 0.256 gives "+26". No percent sign is
        // appended.
        labGirlLevelMutiple.text = "+" + Mathf.Round (M_Gamestatic.GetCharacterBasicScoreMultiplier () * 100);
        labWeaponMutiple.text = "+" + Mathf.Round (M_Gamestatic.GetWeaponBasicScoreMultiplier () * 100);
        labEquipmentMutiple.text = "+" + Mathf.Round (M_Gamestatic.GetEquipmentBasicScoreMultiplier () * 100);
    }
    
    public sealed override void Call4Hide ()
    {
        base.Call4Hide ();
        this.gameObject.SetActive (false);
    }
}
