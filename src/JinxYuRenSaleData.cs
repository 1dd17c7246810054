/*
 * Describes one sale offer: an ID, a reward list, three icon name and count pairs, a cost type, a
 * price and a real-money type. SaleID, costType, price and realmoneytype each keep a digest from
 * MD5Ex.encrypt, stored on set and rechecked on every read, which throws when the two disagree.
 * The other members are plain fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Kernel.Cipher;




[Serializable]
public class JinxYuRenSaleData
{
    private string _SaleID;
    /// <summary>
    /// The digest fields here carry a JinxMarketSaleData prefix that differs from their property
    /// names. Each one still pairs only with the property whose setter writes it.
    /// </summary>
    private string _md5_JinxMarketSaleDataSaleID = string.Empty;
    public string SaleID
    {
        set
        {
            _SaleID = value;
            _md5_JinxMarketSaleDataSaleID = MD5Ex.encrypt(_SaleID);
        }
        get
        {
            if (!_md5_JinxMarketSaleDataSaleID.Equals(MD5Ex.encrypt(_SaleID)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _SaleID;
        }
    }
    public List<JinxReward> YuRenSaleRewardlist;
    public string Icon1Name;
    /// <summary>
    /// Icon counts are strings, not numbers, so they hold text and no numeric range is enforced
    /// here.
    /// </summary>
    public string Icon1count;
    public string Icon2Name;
    public string Icon2count;
    public string Icon3Name;
    public string Icon3count;
    private string _costType;
    private string _md5_JinxMarketSaleDatacostType = string.Empty;
    public string costType
    {
        set
        {
            _costType = value;
            _md5_JinxMarketSaleDatacostType = MD5Ex.encrypt(_costType);
        }
        get
        {
            if (!_md5_JinxMarketSaleDatacostType.Equals(MD5Ex.encrypt(_costType)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _costType;
        }
    }
    private string _price;
    private string _md5_JinxMarketSaleDataprice = string.Empty;
    /// <summary>
    /// price is a string, so the guard only detects changes to the exact text that was set. No
    /// numeric format or range is enforced.
    /// </summary>
    public string price
    {
        set
        {
            _price = value;
            _md5_JinxMarketSaleDataprice = MD5Ex.encrypt(_price);
        }
        get
        {
            if (!_md5_JinxMarketSaleDataprice.Equals(MD5Ex.encrypt(_price)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _price;
        }
    }
    private string _realmoneytype;
    private string _md5_JinxMarketSaleDatarealmoneytype = string.Empty;
    public string realmoneytype
    {
        set
        {
            _realmoneytype = value;
            _md5_JinxMarketSaleDatarealmoneytype = MD5Ex.encrypt(_realmoneytype);
        }
        get
        {
            if (!_md5_JinxMarketSaleDatarealmoneytype.Equals(MD5Ex.encrypt(_realmoneytype)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _realmoneytype;
        }
    }
}
