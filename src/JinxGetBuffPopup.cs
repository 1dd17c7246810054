/*
 * Shows a short-lived popup when a SuijiBuffTool is picked up. The amount is formatted and a sound
 * plays. Either the up panel or the down panel is then filled and shown, and a coroutine hides
 * both panels after two seconds. Start publishes the instance and hides both panels, so callers
 * must wait until Start has run.
 */
using UnityEngine;
using System.Collections;

public class JinxGetBuffPopup : MonoBehaviour {

	[SerializeField] private UISprite SprUpBuffSprName;
	[SerializeField] private UISprite SprDownBuffSprName;
	[SerializeField] private UILabel LabUpBuffAddCount;
	[SerializeField] private UILabel LabDownBuffAddCount;
	[SerializeField] private GameObject GobjUpinfo;
	[SerializeField] private GameObject GobjDowninfo;

    /// <summary>
    /// Assigned in Start, so it stays null until then, and it is overwritten by whichever instance
    /// starts last.
    /// </summary>
    public  static JinxGetBuffPopup JinxGetBuffPopupInstance;

	// Use this for initialization
	void Start () {
        JinxGetBuffPopupInstance = this;
		GobjUpinfo.SetActive (false);
		GobjDowninfo.SetActive (false);
	}
	/// <summary>
	/// 显示获得 某个Tool的UI。
	/// </summary>
	/// <param name="_GetBuff">Get buff.</param>
	public void ShowGetSuiJiToolGetUi(SuijiBuffTool _GetBuff)
	{
		string addcounttext = _GetBuff.AddCount.ToString ();

		if (_GetBuff.BuffType == SuijiBuff.FenshuJiaCheng) 
		{
			// FenshuJiaCheng amounts are shown as a percentage, e.g. AddCount 20 becomes "+20%" on
			// the up panel.
			addcounttext += "%";
		} 

		JinxAudioService.AudioService.PlaytAudio ("SFX_GetBag", 1f);

		// Zero counts as a loss, so it takes the down panel. Negative amounts already carry their
		// own minus sign from ToString, which is why only the up branch adds "+".
		if (_GetBuff.AddCount > 0)
		{
			SprUpBuffSprName.spriteName = GetBuffShowUiSpriteName (_GetBuff.BuffType);
			LabUpBuffAddCount.text = "+" + addcounttext;
		} else 
		{
			SprDownBuffSprName.spriteName = GetBuffShowUiSpriteName (_GetBuff.BuffType);
			LabDownBuffAddCount.text = addcounttext;
		}

		GobjUpinfo.SetActive (_GetBuff.AddCount > 0);
		GobjDowninfo.SetActive (_GetBuff.AddCount <= 0);
		// Stopping by name before restarting resets the two-second timer, so a second pickup is
		// not hidden early by the first pickup's coroutine.
		StopCoroutine ("waitforanimtion");
		StartCoroutine ("waitforanimtion");
	}

	private string GetBuffShowUiSpriteName(SuijiBuff _bufftype)
	{
		// The coin sprite is the fallback for any buff type that has no case.
		string _name = "Player_Icon_Coins_Big";
		 switch (_bufftype) {
		case SuijiBuff.ATK:
			_name = "Player_Icon_ARMS_Big";
			break;
		case SuijiBuff.Blood:
			_name = "Player_Icon_Health_Big";
			break;
		case SuijiBuff.YRCoin:
			_name = "YurenBi";
			break;
		case SuijiBuff.Coin:
			_name = "Player_Icon_Coins_Big";
			break;
		case SuijiBuff.Energy:
			_name = "energy";
			break;
		case SuijiBuff.FenshuJiaCheng:
			_name = "Player_Icon_Jiacheng_big";
			break;
		case SuijiBuff.Score:
			_name = "Player_Icon_Jiangbei_Big";
			break;
		default:
			break;
		}

		return _name;

	}

	IEnumerator waitforanimtion()
	{
		yield return new WaitForSeconds (2f);
		GobjUpinfo.gameObject.SetActive (false);
		GobjDowninfo.gameObject.SetActive (false);
	}

}
