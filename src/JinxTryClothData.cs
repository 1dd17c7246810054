/*
 * Describes a cloth trial offer. Only TryEQUIPID is guarded: its MD5Ex.encrypt digest is set
 * alongside it and rechecked on each read, which throws on a mismatch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Kernel.Cipher;

[Serializable]
public class JinxTryClothData
{
    private string _TryEQUIPID;
    private string _md5_TryEQUIPID = string.Empty;
    public string TryEQUIPID
    {
        set
        {
            _TryEQUIPID = value;
            _md5_TryEQUIPID = MD5Ex.encrypt(_TryEQUIPID);
        }
        get
        {
            if (!_md5_TryEQUIPID.Equals(MD5Ex.encrypt(_TryEQUIPID)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _TryEQUIPID;
        }
    }
    /// <summary>
    /// The remaining members are plain fields, read and written without checks.
    /// </summary>
    public string HomeICONName;
    public string BannerName;
    public List<JinxReward> SaleRewardlist;
    public JinxReward Goods1;
    public JinxReward Goods2;
    public Color BuyButtonColor;
    public string ParticalName;
}
