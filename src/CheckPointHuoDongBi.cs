/*
 * Holds a level difficulty and a coin count, each paired with the string MD5Ex.encrypt returns for
 * it. Setters refresh both parts of a pair, and getters recompute that string and throw on
 * mismatch.
 */
using System;

using Core.Kernel.Cipher;
using UnityEngine;

public class CheckPointHuoDongBi
{
    private int _LevelDiffcult;
    private int _HuodongBiCount;
    /// <summary>
    /// Each check string must be rewritten with its value through the setter, because a direct
    /// field write leaves the getter throwing.
    /// </summary>
    private string _md5_LevelDiffcult = string.Empty;
    private string _md5_HuodongBi = string.Empty;

    public CheckPointHuoDongBi()
    {

    }

    public int LevelDiffcult
    {
        get
        {
            if (!_md5_LevelDiffcult.Equals(MD5Ex.encrypt(_LevelDiffcult)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _LevelDiffcult; ;
        }
        set
        {
            _LevelDiffcult = value;
            this._md5_LevelDiffcult = MD5Ex.encrypt(_LevelDiffcult);
        }
    }

    public int HuodongBiCount
    {
        get 
        {
            if (!_md5_HuodongBi.Equals(MD5Ex.encrypt(_HuodongBiCount)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _HuodongBiCount;
        }
        set
        {
            _HuodongBiCount = value;
            this._md5_HuodongBi = MD5Ex.encrypt(_HuodongBiCount);
        }
    }
}
