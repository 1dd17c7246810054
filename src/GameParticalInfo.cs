/*
 * Carries five particle name strings, each stored through the same guarded pattern. The setter
 * saves the value and a digest of it from MD5Ex.encrypt, and the getter recomputes that digest and
 * throws a plain Exception on a mismatch. The five properties share no state: each value and
 * digest pair is checked on its own, on every read.
 */
using System;
using Core.Kernel.Cipher;
[Serializable]
public class GameParticalInfo
{
    private string _GameObjecName;
    /// <summary>
    /// The digest starts at its initial value, not at a digest of null. Whether reading
    /// GameObjecName before any set throws therefore depends on what MD5Ex.encrypt returns for a
    /// null string; the same holds for the four properties below.
    /// </summary>
    private string _md5_GameObjecName = string.Empty;
    public string GameObjecName {
        set {
            _GameObjecName = value;
            _md5_GameObjecName = MD5Ex.encrypt(_GameObjecName);
        }
        get {
            // The digest is recomputed on every read, so each get costs one MD5Ex.encrypt call,
            // and a caller reading in a loop pays that cost each time.
            if (!_md5_GameObjecName.Equals(MD5Ex.encrypt(_GameObjecName))) {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _GameObjecName;
        }
    }
    private string _NormalParticaName;
    private string _md5_NormalParticaName = string.Empty;
    public string NormalParticaName {
        set {
            _NormalParticaName = value;
            _md5_NormalParticaName = MD5Ex.encrypt(_NormalParticaName);
        }
        get {
            if (!_md5_NormalParticaName.Equals(MD5Ex.encrypt(_NormalParticaName))) {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _NormalParticaName;
        }
    }
    private string _FeverParticaName;
    private string _md5_FeverParticaName = string.Empty;
    public string FeverParticaName {
        set {
            _FeverParticaName = value;
            _md5_FeverParticaName = MD5Ex.encrypt(_FeverParticaName);
        }
        get {
            if (!_md5_FeverParticaName.Equals(MD5Ex.encrypt(_FeverParticaName))) {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _FeverParticaName;
        }
    }
    private string _SpecialParticaName;
    private string _md5_SpecialParticaName = string.Empty;
    public string SpecialParticaName {
        set {
            _SpecialParticaName = value;
            _md5_SpecialParticaName = MD5Ex.encrypt(_SpecialParticaName);
        }
        get {
            if (!_md5_SpecialParticaName.Equals(MD5Ex.encrypt(_SpecialParticaName))) {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _SpecialParticaName;
        }
    }
    private string _SpecialFeverName;
    private string _md5_SpecialFeverName = string.Empty;
    public string SpecialFeverName {
        set {
            _SpecialFeverName = value;
            _md5_SpecialFeverName = MD5Ex.encrypt(_SpecialFeverName);
        }
        get {
            if (!_md5_SpecialFeverName.Equals(MD5Ex.encrypt(_SpecialFeverName))) {
                throw new Exception("== memory is changed,内存被修改了 ==");
            }
            return _SpecialFeverName;
        }
    }
}
