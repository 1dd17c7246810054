/*
 * Defines level-mode data in three classes. JinxLevelModeData holds per-level settings,
 * JinxLevelModeRewardData describes one reward placed in a level, and
 * JinxLevelModeTravelRewardDataList groups one big reward and a list of small ones under a Travel
 * value. Each property with a private backing field is set together with an MD5Ex.encrypt digest,
 * and its getter recomputes the digest and throws on a mismatch. The public fields carry no such
 * check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Kernel.Cipher;


[Serializable]
public class JinxLevelModeData
{
    private int _Index;
    private string _md5_Index = string.Empty;
    public int Index
    {
        set
        {
            _Index = value;
            // The int goes straight to MD5Ex.encrypt, and reads compare digest strings for exact
            // equality. Index, MonsterBlood, ReliveTimes and CheckPointCoin all follow this same
            // int path.
            _md5_Index = MD5Ex.encrypt(_Index);
        }
        get
        {
            if (!_md5_Index.Equals(MD5Ex.encrypt(_Index)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _Index;
        }
    }
    private List<string> _LevelName;
    private string _md5_LevelName = string.Empty;
    public List<string> LevelName
    {
        set
        {
            _LevelName = value;
            // Only the list reference passes through the setter. Items added or removed later
            // through the returned list leave _md5_LevelName unchanged, so whether the next read
            // throws depends on what MD5Ex.encrypt derives from a list.
            _md5_LevelName = MD5Ex.encrypt(_LevelName);
        }
        get
        {
            if (!_md5_LevelName.Equals(MD5Ex.encrypt(_LevelName)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _LevelName;
        }
    }
    private float _LevelSpeed;
    private string _md5_LevelSpeed = string.Empty;
    public float LevelSpeed
    {
        set
        {
            _LevelSpeed = value;
            // The check compares digest strings, not floats, so it relies on MD5Ex.encrypt giving
            // the same string for the same float on every call.
            _md5_LevelSpeed = MD5Ex.encrypt(_LevelSpeed);
        }
        get
        {
            if (!_md5_LevelSpeed.Equals(MD5Ex.encrypt(_LevelSpeed)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _LevelSpeed;
        }
    }
    private int _MonsterBlood;
    private string _md5_MonsterBlood = string.Empty;
    public int MonsterBlood
    {
        set
        {
            _MonsterBlood = value;
            _md5_MonsterBlood = MD5Ex.encrypt(_MonsterBlood);
        }
        get
        {
            if (!_md5_MonsterBlood.Equals(MD5Ex.encrypt(_MonsterBlood)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _MonsterBlood;
        }
    }
    /// <summary>
    /// A plain public field with no digest, read and written directly without any check.
    /// </summary>
    public int MainTexcureColorNum;
    private int _ReliveTimes;
    private string _md5_ReliveTimes = string.Empty;
    public int ReliveTimes
    {
        set
        {
            _ReliveTimes = value;
            _md5_ReliveTimes = MD5Ex.encrypt(_ReliveTimes);
        }
        get
        {
            if (!_md5_ReliveTimes.Equals(MD5Ex.encrypt(_ReliveTimes)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _ReliveTimes;
        }
    }
    private int _CheckPointCoin;
    private string _md5_CheckPointCoin = string.Empty;
    public int CheckPointCoin
    {
        set
        {
            _CheckPointCoin = value;
            _md5_CheckPointCoin = MD5Ex.encrypt(_CheckPointCoin);
        }
        get
        {
            if (!_md5_CheckPointCoin.Equals(MD5Ex.encrypt(_CheckPointCoin)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _CheckPointCoin;
        }
    }
    /// <summary>
    /// Like MainTexcureColorNum, this is a plain field: neither the list reference nor its contents
    /// are checked when read.
    /// </summary>
    public List<string> FudaoNames;
}


/// <summary>
/// All three members are plain fields, so reading them never throws. The guarded checks apply only
/// when the contained JinxLevelModeRewardData properties are read.
/// </summary>
[Serializable]
public class JinxLevelModeTravelRewardDataList
{
    public int Travel;
    public JinxLevelModeRewardData CurTravelBigReward;
    public IList<JinxLevelModeRewardData> CurTavelSmallList;
}

[Serializable]
public class JinxLevelModeRewardData
{
    private int _LevelModeRewardID;
    private string _md5_LevelModeRewardID = string.Empty;
    public int LevelModeRewardID
    {
        set
        {
            _LevelModeRewardID = value;
            _md5_LevelModeRewardID = MD5Ex.encrypt(_LevelModeRewardID);
        }
        get
        {
            if (!_md5_LevelModeRewardID.Equals(MD5Ex.encrypt(_LevelModeRewardID)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _LevelModeRewardID;
        }
    }
    private int _UnlockTravel;
    private string _md5_UnlockTravel = string.Empty;
    public int UnlockTravel
    {
        set
        {
            _UnlockTravel = value;
            _md5_UnlockTravel = MD5Ex.encrypt(_UnlockTravel);
        }
        get
        {
            if (!_md5_UnlockTravel.Equals(MD5Ex.encrypt(_UnlockTravel)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _UnlockTravel;
        }
    }
    private int _LevelIndex;
    private string _md5_LevelIndex = string.Empty;
    public int LevelIndex
    {
        set
        {
            _LevelIndex = value;
            _md5_LevelIndex = MD5Ex.encrypt(_LevelIndex);
        }
        get
        {
            if (!_md5_LevelIndex.Equals(MD5Ex.encrypt(_LevelIndex)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _LevelIndex;
        }
    }
    /// <summary>
    /// From iSBigReward down, every member is a plain field: the flag, the reward and the three
    /// Vector3 transforms are read and written with no digest check.
    /// </summary>
    public bool iSBigReward;
    public JinxReward levelRewards;
    public Vector3 LocalPos;
    public Vector3 localRot;
    public Vector3 localScale;
}
