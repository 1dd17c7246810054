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
}
