using UnityEngine;
using LitJson;

/// <summary>
/// 游戏表数据, 从 Resources 读 (LitJson)
/// 
/// 多语言表 Resources/JinxLanguage.json: Texts[key][语言名], 语言名同 SystemLanguage
/// </summary>
public class JinxGameDataServiceImpl : JinxGameDataService
{
	public const string LANGUAGE_TABLE_PATH = "JinxLanguage";
	//当前语言没有这句时用英文
	const string DEFAULT_LANGUAGE = "English";

	private JsonData languageTexts;

	public string GetLanguage(string key)
	{
		if (languageTexts == null)
		{
			languageTexts = JsonMapper.ToObject(Resources.Load<TextAsset>(LANGUAGE_TABLE_PATH).text)["Texts"];
		}
		if (string.IsNullOrEmpty(key) || !languageTexts.ContainsKey(key))
		{
			return key;
		}
		JsonData texts = languageTexts[key];
		string language = GameDataLocalImpl.SharedGameDataLocal().GetPlayerLanguage().ToString();
		if (texts.ContainsKey(language))
		{
			return (string)texts[language];
		}
		return texts.ContainsKey(DEFAULT_LANGUAGE) ? (string)texts[DEFAULT_LANGUAGE] : key;
	}

	//手感表 Resources/JinxShouGanLevel.json
	public const string SHOUGAN_TABLE_PATH = "JinxShouGanLevel";

	private System.Collections.Generic.List<GameLogic.LanguageData> languageDataList;
	private System.Collections.Generic.List<ShouGanLevelData> shouGanLevelDataList;

	public System.Collections.Generic.List<GameLogic.LanguageData> GetLanguageDataList()
	{
		if (languageDataList == null)
		{
			languageDataList = new System.Collections.Generic.List<GameLogic.LanguageData>();
			JsonData rows = JsonMapper.ToObject(Resources.Load<TextAsset>(LANGUAGE_TABLE_PATH).text)["Languages"];
			for (int i = 0; i < rows.Count; i++)
			{
				GameLogic.LanguageData data = new GameLogic.LanguageData();
				data.LanguageName = (string)rows[i]["LanguageName"];
				data.ShowName = (string)rows[i]["ShowName"];
				languageDataList.Add(data);
			}
		}
		return languageDataList;
	}

	public float GetLingMinduFromShouganLevel(ShouGanLevel level)
	{
		if (shouGanLevelDataList == null)
		{
			shouGanLevelDataList = new System.Collections.Generic.List<ShouGanLevelData>();
			JsonData rows = JsonMapper.ToObject(Resources.Load<TextAsset>(SHOUGAN_TABLE_PATH).text)["Levels"];
			for (int i = 0; i < rows.Count; i++)
			{
				ShouGanLevelData data = new ShouGanLevelData();
				data.MyShouganLevel = (ShouGanLevel)System.Enum.Parse(typeof(ShouGanLevel), (string)rows[i]["MyShouganLevel"]);
				data.ShouGanLingminduIOS = (float)(double)rows[i]["ShouGanLingminduIOS"];
				data.ShouGanLingminduAND = (float)(double)rows[i]["ShouGanLingminduAND"];
				shouGanLevelDataList.Add(data);
			}
		}
		ShouGanLevelData levelData = shouGanLevelDataList.Find(d => d.MyShouganLevel == level);
		return Application.platform == RuntimePlatform.IPhonePlayer ? levelData.ShouGanLingminduIOS : levelData.ShouGanLingminduAND;
	}
}
