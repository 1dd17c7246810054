/*
 * Keeps two player settings in PlayerPrefs behind one lazily created component: whether the level
 * screen shows LvJing, and the player's language. Callers reach it through SharedGameDataLocal,
 * which builds a persistent GameObject on first call. Each setter saves PlayerPrefs immediately,
 * while getters store a default when the value is missing or unreadable.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 游戏本地数据与方法
/// 
/// 1、等级界面显示设置
/// 2、游戏语言
/// 
/// </summary>
public class GameDataLocalImpl : MonoBehaviour,GameDataLocal {
	/// <summary>
	/// The first call creates a GameObject kept across scene loads by DontDestroyOnLoad and
	/// attaches this component to it; later calls return that same instance.
	/// </summary>
	public static GameDataLocal SharedGameDataLocal () {
        if (_sharedInstance == null)
        {
			GameDataLocalObject = new GameObject ("Default GameDataLocal");
			DontDestroyOnLoad(GameDataLocalObject);
			_sharedInstance = GameDataLocalObject.AddComponent <GameDataLocalImpl> ();
        }
        return _sharedInstance;
	}
	
	

	#region 等级界面是否显示LvJing
	static string K_SHOW_LJ="K_SHOW_LJ";
	public bool HaveSetLocLvJingData(){
		return PlayerPrefs.HasKey (K_SHOW_LJ);
	}
	
	public bool GetNeedShowLvJing(){
		bool isshow=false;
		try {
			// bool.Parse accepts the "True"/"False" text that SetNeedShowLvJing writes; a missing
			// key reads as an empty string, which throws, so the catch stores false and returns
			// it.
			isshow=bool.Parse(PlayerPrefs.GetString(K_SHOW_LJ));		
		} catch  {	
			SetNeedShowLvJing(false);
			isshow=false;
		}
		return isshow;
	}
	public void SetNeedShowLvJing(bool isShowLvJing){
		string isshow=isShowLvJing.ToString();
		Debug.Log ("SetNeedShowLvJing==" + isshow);
		PlayerPrefs.SetString(K_SHOW_LJ,isshow);
		PlayerPrefs.Save();
	}

	#endregion


	#region -------游戏语言-------
	static string K_P_YY="K_P_YY";
	
	public void SetPlayerLanguage(string NameOrKey){
		PlayerPrefs.SetString(K_P_YY, NameOrKey);
		PlayerPrefs.Save ();
	}
	
	public SystemLanguage GetPlayerLanguage(){
		// With no saved choice, the device language name is stored first, so later calls read the
		// same value.
		if (!PlayerPrefs.HasKey(K_P_YY)) {
			SetPlayerLanguage(Application.systemLanguage.ToString());
		}
		string lanOrKey=PlayerPrefs.GetString(K_P_YY);
		return GetPlayerLanguageFromString(lanOrKey);
	}
	
	SystemLanguage GetPlayerLanguageFromString(string NameOrKey){
		SystemLanguage language=Application.systemLanguage;
		// Example: "ChineseSimplified" maps to Chinese, and any unlisted name such as "Italian"
		// falls to English; the initial systemLanguage assignment is always overwritten.
		switch (NameOrKey) {
		case "ChineseSimplified":
			language=SystemLanguage.Chinese;
			break;
		case "Chinese":
			language=SystemLanguage.Chinese;
			break;
		case "ChineseTraditional":
			language=SystemLanguage.ChineseTraditional;
			break;
		case "Japanese":
			language=SystemLanguage.Japanese;
			break;
		case "Korean":
			language=SystemLanguage.Korean;
			break;
		case "French":
			language=SystemLanguage.French;
			break;
		case "German":
			language=SystemLanguage.German;
			break;
		case "Russian":
			language=SystemLanguage.Russian;
			break;
		case "Spanish":
			language=SystemLanguage.Spanish;
			break;
		case "Portuguese":
			language=SystemLanguage.Portuguese;
			break;
		case "Polish":
			language=SystemLanguage.Polish;
			break;
		default:
			language=SystemLanguage.English;
			break;
		}
		return language;
	}

	#endregion

    private static GameDataLocal _sharedInstance;
	private static GameObject GameDataLocalObject;
	private static Dictionary<string,int> xq;
}
