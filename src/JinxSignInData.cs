/*
 * Holds one sign-in entry: a day count, a reward type and count, and a second type and count named
 * for watching an ad. All five values go through the guarded pattern, in which the setter records
 * the value with its MD5Ex.encrypt digest. The getter recomputes that digest and throws on a
 * mismatch, with strings and ints checked the same way.
 */
using System;
using UnityEngine;
using Core.Kernel.Cipher;

[Serializable]
public class JinxSignInData
{
    private int _Days;
    private string _md5_Days = string.Empty;
    public int Days
    {
        set
        {
            _Days = value;
            _md5_Days = MD5Ex.encrypt(_Days);
        }
        get
        {
            // Before any set, the digest field holds its initial value rather than a digest of 0,
            // so whether a first read of Days throws depends on MD5Ex.encrypt.
            if (!_md5_Days.Equals(MD5Ex.encrypt(_Days)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _Days;
        }
    }
    /// <summary>
    /// String properties here begin with a null backing field. Reading SIRType or WatchADRewardType
    /// before setting them compares the initial digest with MD5Ex.encrypt of null.
    /// </summary>
    private string _SIRType;
    private string _md5_SIRType = string.Empty;
    public string SIRType
    {
        set
        {
            _SIRType = value;
            _md5_SIRType = MD5Ex.encrypt(_SIRType);
        }
        get
        {
            if (!_md5_SIRType.Equals(MD5Ex.encrypt(_SIRType)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _SIRType;
        }
    }
    private int _SIRCount;
    private string _md5_SIRCount = string.Empty;
    public int SIRCount
    {
        set
        {
            _SIRCount = value;
            _md5_SIRCount = MD5Ex.encrypt(_SIRCount);
        }
        get
        {
            // SIRCount and WatchADRewardCount are checked independently, so setting one never
            // refreshes the other's digest.
            if (!_md5_SIRCount.Equals(MD5Ex.encrypt(_SIRCount)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _SIRCount;
        }
    }
    private string _WatchADRewardType;
    private string _md5_WatchADRewardType = string.Empty;
    public string WatchADRewardType
    {
        set
        {
            _WatchADRewardType = value;
            _md5_WatchADRewardType = MD5Ex.encrypt(_WatchADRewardType);
        }
        get
        {
            if (!_md5_WatchADRewardType.Equals(MD5Ex.encrypt(_WatchADRewardType)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _WatchADRewardType;
        }
    }
    private int _WatchADRewardCount;
    private string _md5_WatchADRewardCount = string.Empty;
    public int WatchADRewardCount
    {
        set
        {
            _WatchADRewardCount = value;
            _md5_WatchADRewardCount = MD5Ex.encrypt(_WatchADRewardCount);
        }
        get
        {
            if (!_md5_WatchADRewardCount.Equals(MD5Ex.encrypt(_WatchADRewardCount)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _WatchADRewardCount;
        }
    }
}
