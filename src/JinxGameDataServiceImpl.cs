/*
 * Each table is read from Resources on first use and cached in a field for the life of the object.
 * Most row lookups are linear Find calls that return null when nothing matches. DuiHuanDatas is
 * the exception: it rewrites every row's isOwn from the statistics service on each access, so the
 * rows it returns are shared and updated in place.
 */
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

	/// <summary>
	/// Holds the Texts object of the language table after the first GetLanguage call.
	/// </summary>
	private JsonData languageTexts;

	public string GetLanguage(string key)
	{
		if (languageTexts == null)
		{
			languageTexts = JsonMapper.ToObject(Resources.Load<TextAsset>(LANGUAGE_TABLE_PATH).text)["Texts"];
		}
		// An empty or unknown key is returned unchanged, so callers get the key text back.
		if (string.IsNullOrEmpty(key) || !languageTexts.ContainsKey(key))
		{
			return key;
		}
		JsonData texts = languageTexts[key];
		// The player's language enum name is the lookup key. A text without that language falls
		// back to English, and then to the key itself.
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
			// Reads the same file as GetLanguage but parses it again for its Languages array.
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
				// Enum.Parse throws on a level name that is not in ShouGanLevel.
				data.MyShouganLevel = (ShouGanLevel)System.Enum.Parse(typeof(ShouGanLevel), (string)rows[i]["MyShouganLevel"]);
				data.ShouGanLingminduIOS = (float)(double)rows[i]["ShouGanLingminduIOS"];
				data.ShouGanLingminduAND = (float)(double)rows[i]["ShouGanLingminduAND"];
				shouGanLevelDataList.Add(data);
			}
		}
		// Find returns null for a level missing from the table, and the next line then throws.
		ShouGanLevelData levelData = shouGanLevelDataList.Find(d => d.MyShouganLevel == level);
		// Every platform other than iPhone, including the editor, gets the Android value.
		return Application.platform == RuntimePlatform.IPhonePlayer ? levelData.ShouGanLingminduIOS : levelData.ShouGanLingminduAND;
	}

	//表: Resources 下的文件名
	public const string SIGN_IN_TABLE_PATH = "JinxSignInData";
	public const string GOODS_TABLE_PATH = "GoodsInfo";
	public const string DUIHUAN_TABLE_PATH = "JinxMarketDuiHuanData";
	public const string YUREN_SALE_TABLE_PATH = "JinxYuRenSaleData";
	public const string MARKET_SALE_TABLE_PATH = "JinxMarketSaleData";
	public const string TRY_CLOTH_TABLE_PATH = "JinxTryClothData";
	public const string CHEST_TABLE_PATH = "JinxChestData";

	static T LoadTable<T>(string path)
	{
		// Resources.Load returns null for a missing file, which makes .text throw.
		return JsonMapper.ToObject<T>(Resources.Load<TextAsset>(path).text);
	}

	private System.Collections.Generic.Dictionary<int, JinxSignInData> signInDataList;
	private System.Collections.Generic.List<GoodsInfo> goodsInfos;
	private System.Collections.Generic.List<JinxMarketDuiHuanData> duiHuanDatas;
	private System.Collections.Generic.List<JinxYuRenSaleData> yuRenSaleDatas;
	private System.Collections.Generic.List<JinxMarketSaleData> marketSaleDatas;
	private System.Collections.Generic.List<JinxTryClothData> tryClothDatas;
	private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<JinxReward>> chestDatas;

	public System.Collections.Generic.IDictionary<int, JinxSignInData> GetJinxSignInDataList()
	{
		if (signInDataList == null)
		{
			signInDataList = new System.Collections.Generic.Dictionary<int, JinxSignInData>();
			foreach (JinxSignInData data in LoadTable<JinxSignInData[]>(SIGN_IN_TABLE_PATH))
			{
				// Dictionary.Add throws if two rows have the same Days value.
				signInDataList.Add(data.Days, data);
			}
		}
		return signInDataList;
	}

	public GoodsInfo GetGoodsInfo(string goodsId)
	{
		if (goodsInfos == null)
		{
			goodsInfos = LoadTable<System.Collections.Generic.List<GoodsInfo>>(GOODS_TABLE_PATH);
		}
		// Searched linearly on each call; the first row with a matching goodsId wins.
		return goodsInfos.Find(info => info.goodsId == goodsId);
	}

	private System.Collections.Generic.List<JinxMarketDuiHuanData> DuiHuanDatas
	{
		get
		{
			if (duiHuanDatas == null)
			{
				duiHuanDatas = LoadTable<System.Collections.Generic.List<JinxMarketDuiHuanData>>(DUIHUAN_TABLE_PATH);
			}
			//兑换过没有记在统计服务
			GameStatisticsService statistics = JinxServiceFactory.SharedJinxServiceFactory().GetGameStatisticsService();
			foreach (JinxMarketDuiHuanData data in duiHuanDatas)
			{
				// Runs on every access, so isOwn reflects the current statistics, and callers
				// holding rows from earlier calls see them updated too.
				data.isOwn = statistics.GetOwnMarketDuiHuanInfoInPrefs(data.DuiHuanID);
			}
			return duiHuanDatas;
		}
	}

	public System.Collections.Generic.IList<JinxMarketDuiHuanData> GetNeedMarketDuiHuanDataByRewardType(DuiHuanRewardType rewardType)
	{
		// FindAll returns a new list, but its rows are the shared cached objects.
		return DuiHuanDatas.FindAll(data => data.DuiHuanRewardType == rewardType);
	}

	public JinxMarketDuiHuanData GetNeedMarketDuiHuanData(string duiHuanId)
	{
		return DuiHuanDatas.Find(data => data.DuiHuanID == duiHuanId);
	}

	public JinxYuRenSaleData GetYuRenDataFromListByID(string saleId)
	{
		if (yuRenSaleDatas == null)
		{
			yuRenSaleDatas = LoadTable<System.Collections.Generic.List<JinxYuRenSaleData>>(YUREN_SALE_TABLE_PATH);
		}
		return yuRenSaleDatas.Find(data => data.SaleID == saleId);
	}

	public JinxMarketSaleData FindMarketsaleByID(string saleId)
	{
		if (marketSaleDatas == null)
		{
			marketSaleDatas = LoadTable<System.Collections.Generic.List<JinxMarketSaleData>>(MARKET_SALE_TABLE_PATH);
		}
		return marketSaleDatas.Find(data => data.SaleID == saleId);
	}

	public JinxTryClothData FindTryClothDataFromTryID(string tryId)
	{
		return GetAllTryClothData().Find(data => data.TryEQUIPID == tryId);
	}

	public System.Collections.Generic.List<JinxTryClothData> GetAllTryClothData()
	{
		if (tryClothDatas == null)
		{
			tryClothDatas = LoadTable<System.Collections.Generic.List<JinxTryClothData>>(TRY_CLOTH_TABLE_PATH);
		}
		return tryClothDatas;
	}

	public System.Collections.Generic.List<JinxReward> GetChestRewardList(string chestId)
	{
		if (chestDatas == null)
		{
			chestDatas = LoadTable<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<JinxReward>>>(CHEST_TABLE_PATH);
		}
		System.Collections.Generic.List<JinxReward> rewards;
		// An unknown chest id returns null, not an empty list.
		return chestDatas.TryGetValue(chestId, out rewards) ? rewards : null;
	}

	//挑战关卡表 Resources/JinxLevelModeReward.json
	public const string LEVEL_MODE_REWARD_TABLE_PATH = "JinxLevelModeReward";

	private System.Collections.Generic.List<JinxLevelModeRewardData> levelModeRewardDataList;

	private System.Collections.Generic.List<JinxLevelModeRewardData> GetLevelModeRewardDataList()
	{
		if (levelModeRewardDataList == null)
		{
			levelModeRewardDataList = new System.Collections.Generic.List<JinxLevelModeRewardData>();
			JsonData rows = JsonMapper.ToObject(Resources.Load<TextAsset>(LEVEL_MODE_REWARD_TABLE_PATH).text)["Levels"];
			for (int i = 0; i < rows.Count; i++)
			{
				JinxLevelModeRewardData data = new JinxLevelModeRewardData();
				data.UnlockTravel = (int)rows[i]["UnlockTravel"];
				data.LevelIndex = (int)rows[i]["LevelIndex"];
				// The explicit casts require matching JSON types: iSBigReward must be a boolean
				// and the index and count fields integers, or the cast throws.
				data.iSBigReward = (bool)rows[i]["iSBigReward"];
				data.levelRewards = new JinxReward();
				data.levelRewards.rewardType = (string)rows[i]["rewardType"];
				data.levelRewards.rewardCount = (int)rows[i]["rewardCount"];
				levelModeRewardDataList.Add(data);
			}
		}
		return levelModeRewardDataList;
	}

	public JinxLevelModeRewardData GetJinxCurLevelRewardData(int levelIndex)
	{
		System.Collections.Generic.List<JinxLevelModeRewardData> list = GetLevelModeRewardDataList();
		// levelIndex is 1-based and clamped: with 30 rows, 0 gives row 1 and 45 gives row 30. An
		// empty table makes the index invalid, so this throws.
		return list[Mathf.Clamp(levelIndex, 1, list.Count) - 1];
	}

	public JinxLevelModeTravelRewardDataList GetLevelModeTravelRewardDataList(int travel)
	{
		JinxLevelModeTravelRewardDataList travelList = new JinxLevelModeTravelRewardDataList();
		travelList.Travel = travel;
		System.Collections.Generic.List<JinxLevelModeRewardData> smallList = new System.Collections.Generic.List<JinxLevelModeRewardData>();
		foreach (JinxLevelModeRewardData data in GetLevelModeRewardDataList())
		{
			if (data.UnlockTravel != travel) { continue; }
			// If several rows of one travel are big rewards, the last one wins. A travel with none
			// leaves CurTravelBigReward as the new object set it.
			if (data.iSBigReward) { travelList.CurTravelBigReward = data; }
			else { smallList.Add(data); }
		}
		// Small rewards keep the table's order.
		travelList.CurTavelSmallList = smallList;
		return travelList;
	}

	public int GetLevelModeCount()
	{
		// Loads the level table if this is its first use.
		return GetLevelModeRewardDataList().Count;
	}

	//护士换药表 Resources/JinxNurseDuiHuan.json
	public const string NURSE_DUIHUAN_TABLE_PATH = "JinxNurseDuiHuan";

	private System.Collections.Generic.List<JinxNurseDuiHuanItemInfo> nurseDuiHuanList;

	/// <summary>
	/// Cached like the other tables. The same list object is returned on every call, so changes
	/// made by one caller are seen by later ones.
	/// </summary>
	public System.Collections.Generic.List<JinxNurseDuiHuanItemInfo> GetNurseDuiHuanList()
	{
		if (nurseDuiHuanList == null)
		{
			nurseDuiHuanList = LoadTable<System.Collections.Generic.List<JinxNurseDuiHuanItemInfo>>(NURSE_DUIHUAN_TABLE_PATH);
		}
		return nurseDuiHuanList;
	}
}
