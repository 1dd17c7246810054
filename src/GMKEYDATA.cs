/*
 * Holds two strings, OldKey and NewKey, each paired with a digest string that MD5Ex.encrypt
 * computes when the property is set. Reading either property recomputes the digest and throws if
 * it no longer matches, so the backing fields must only be written through the setters.
 */
using System;
using Core.Kernel.Cipher;
using UnityEngine;

[Serializable]
public class GMKEYDATA
{
    private string _OldKey;
    private string _md5_OldKey = string.Empty;
    public string OldKey
    {
        set
        {
            _OldKey = value;
            _md5_OldKey = MD5Ex.encrypt(_OldKey);
        }
        get
        {
            if (!_md5_OldKey.Equals(MD5Ex.encrypt(_OldKey)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _OldKey;
        }
    }
    private string _NewKey;
    private string _md5_NewKey = string.Empty;
    public string NewKey
    {
        set
        {
            _NewKey = value;
            _md5_NewKey = MD5Ex.encrypt(_NewKey);
        }
        get
        {
            if (!_md5_NewKey.Equals(MD5Ex.encrypt(_NewKey)))
            {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _NewKey;
        }
    }
}
