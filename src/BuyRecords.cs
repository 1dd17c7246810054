/*
 * Keeps purchase records in a dictionary keyed by item_id, held by a lazily created singleton and
 * stored in PlayerPrefs as one JSON array string under a single key. init reads and parses that
 * string into the dictionary. NewRecord and RemoveBy change the dictionary and, by default, call
 * Save, which rewrites the whole array. GetBy and CheckBuyItem read only the dictionary, so init
 * must run before them for stored records to be found.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

#region 充值记录
public class BuyRecords
{
    public string item_id = string.Empty;	//物品ID
    public string user_id = string.Empty;	//用户ID
    public string transaction_id = string.Empty;	//交易ID
    public string receipt = string.Empty;	//验证账单
    public string pay_time = string.Empty;//支付时间
    public int status = 0;	//状态

    /// <summary>
    /// Reads six fields in order. If a read throws, such as on a missing key or a non-integer
    /// status, the error is swallowed and the partly filled record is returned; fields not yet read
    /// keep their empty-string or zero defaults.
    /// </summary>
    public static BuyRecords parseTo(JsonData jdata)
    {
        BuyRecords tmp = null;
        try
        {
            tmp = new BuyRecords();
            tmp.item_id= jdata["item_id"].ToString();
            tmp.user_id = jdata["user_id"].ToString();
            tmp.transaction_id = jdata["transaction_id"].ToString();	
            tmp.receipt = jdata["receipt"].ToString();
            tmp.pay_time = jdata["pay_time"].ToString();
            tmp.status = (int)jdata["status"];
        }
        catch (System.Exception)
        {
        }
        return tmp;
    }
}
#endregion

#region 充值记录操作
public class BuyRecordsOpt
{
    private static BuyRecordsOpt _instance;
    private string m_key = "BuyRecords";
    private List<BuyRecords> _list = new List<BuyRecords>();
    private Dictionary<string, BuyRecords> dicAllVals = new Dictionary<string, BuyRecords>();//<item_id, BuyRecords>
    private BuyRecordsOpt()
    { }
    public static BuyRecordsOpt instance
    {
        get
        {
            if (_instance == null) { _instance = new BuyRecordsOpt(); }
            return _instance;
        }
    }
    /// <summary>
    /// Also drops the singleton, so the next access to instance builds an empty one that needs init
    /// again.
    /// </summary>
    public static void DoClear()
    {
        if (instance != null)
        {
            instance.clearData();
            _instance = null;
        }
    }

    private JinxServiceFactory _mFac { get { return JinxServiceFactory.SharedJinxServiceFactory(); } }
    #region //清理
    public void clearData()
    {
        dicAllVals.Clear();
    }
    #endregion
    #region //初始化
    public void init()
    {
        string str_users_list = string.Empty;
        //检查是否存在已经保存过的数据
        if (PlayerPrefs.HasKey(m_key)) { str_users_list = PlayerPrefs.GetString(m_key); }
        JsonData list_jdata = null;
        try
        {
            if (!string.IsNullOrEmpty(str_users_list)) { list_jdata = LitJson.JsonMapper.ToObject(str_users_list); }
            // An empty or absent stored string leaves the dictionary unchanged.
            if (list_jdata == null) { return; }
            int sz = list_jdata.Count;
            JsonData jdata = null;
            BuyRecords result = null;
            for (int i = 0; i < sz; i++)
            {
                jdata = list_jdata[i];
                result = BuyRecords.parseTo(jdata);
                if (result != null)
                {
                    // Add throws on a repeated item_id, such as a duplicate in the stored array or
                    // a second init call. The catch then ends the loop, keeping only the records
                    // added before it.
                    this.dicAllVals.Add(result.item_id, result);
                }
            }
        }
        catch (System.Exception)
        { }
    }
    #endregion
    #region //通过item_id查找
    public BuyRecords GetBy(string item_id)
    {
        if (!this.dicAllVals.ContainsKey(item_id)) { return null; }
        return (this.dicAllVals[item_id] as BuyRecords);
    }
    #endregion
    #region //删除
    /// <summary>
    /// Returns the removed record, or null if item_id was absent. Save still runs in that case when
    /// isSave is true.
    /// </summary>
    public BuyRecords RemoveBy(string item_id, bool isSave = true)
    {
        BuyRecords br = this.GetBy(item_id);
        this.dicAllVals.Remove(item_id);
        if (isSave)
        {
            this.Save();
        }
        return br;
    }
    #endregion
    #region //保存
    public void Save()
    {

        // _list is reused, so it is cleared first to keep entries from earlier saves out of the
        // JSON.
        this._list.Clear();
        foreach (BuyRecords m_data in this.dicAllVals.Values) { this._list.Add(m_data); }
        string jdata = LitJson.JsonMapper.ToJson(this._list);
        PlayerPrefs.SetString(this.m_key, jdata);
    }
    #endregion
    #region //创建充值记录信息
    public void NewRecord(string item_id, string transaction_id, string receipt, bool isSave = true)
    {
        // An existing record for the item is kept and the new data is discarded.
        if (this.dicAllVals.ContainsKey(item_id)) { return; }
        string pay_time = JinxServerTimeServiceImpl.SharedJinxServerTimeService.GetCurSvDateTime().ToString();
        BuyRecords br = new BuyRecords();
        br.item_id = item_id;
        br.pay_time = pay_time;
        br.receipt = receipt;
        br.status = 0;
        br.transaction_id = transaction_id;
        br.user_id = this._mFac.GetJinxUserInfoService().GetJinxUserId();
        this.dicAllVals.Add(item_id, br);
        if (isSave) { this.Save(); }
    }
    #endregion
    #region //检查商品是否已经购买
    public bool CheckBuyItem(string item_id, MonoBehaviour mono)
    {
        BuyRecords br = this.GetBy(item_id);
        // True only when a record exists for item_id, whatever its status.
        bool has_buy = br != null;
        return has_buy;
    }
    #endregion
}
#endregion
