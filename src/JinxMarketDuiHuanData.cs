/*
 * Holds one Jinx market exchange entry: its ID, reward type, cost type, price, icon, ownership
 * flag and rewards. Each setter for the ID, cost type, price and icon stores the value with a
 * digest from MD5Ex.encrypt. Each getter recomputes the digest and throws on mismatch, so a value
 * changed in memory without its setter fails on its next read.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using GameLogic;

/// <summary>
/// 吉克斯商城兑换数据
/// </summary>
public class JinxMarketDuiHuanData
{
	private string _DuiHuanID;
	/// <summary>
	/// Written only by the DuiHuanID setter, together with the value.
	/// </summary>
	private string _md5_DuiHuanID = string.Empty;

	/// <summary>
	/// Plain field with no digest, so reads never check it; isOwn and Rewardlist work the same way.
	/// </summary>
	public DuiHuanRewardType DuiHuanRewardType;

	private string _costType;
	private string _md5_costType = string.Empty;

	private int _price;
	private string _md5_price = string.Empty;

	private string _icon;
	private string _md5_icon = string.Empty;

	public bool isOwn;
	public System.Collections.Generic.List<JinxReward> Rewardlist = new System.Collections.Generic.List<JinxReward>();

	public string DuiHuanID {
		get {
			if (!_md5_DuiHuanID.Equals (Core.Kernel.Cipher.MD5Ex.encrypt (_DuiHuanID))) {
				throw new Exception ("== memory is changed,内存被修改了 ==");
			}
			return _DuiHuanID;
		}
		set {
			_DuiHuanID = value;
			_md5_DuiHuanID = Core.Kernel.Cipher.MD5Ex.encrypt (_DuiHuanID);
		}
	}

	public string costType {
		get {
			if (!_md5_costType.Equals (Core.Kernel.Cipher.MD5Ex.encrypt (_costType))) {
				throw new Exception ("== memory is changed,内存被修改了 ==");
			}
			return _costType;
		}
		set {
			_costType = value;
			_md5_costType = Core.Kernel.Cipher.MD5Ex.encrypt (_costType);
		}
	}

	public int price {
		get {
			// The int value is passed to encrypt directly, the same way the setter hashes it.
			if (!_md5_price.Equals (Core.Kernel.Cipher.MD5Ex.encrypt (_price))) {
				throw new Exception ("== memory is changed,内存被修改了 ==");
			}
			return _price;
		}
		set {
			_price = value;
			_md5_price = Core.Kernel.Cipher.MD5Ex.encrypt (_price);
		}
	}

	
	
	public string icon {
		get {
			if (!_md5_icon.Equals (Core.Kernel.Cipher.MD5Ex.encrypt (_icon))) {
				throw new Exception ("== memory is changed,内存被修改了 ==");
			}
			return _icon;
		}
		set {
			_icon = value;
			_md5_icon = Core.Kernel.Cipher.MD5Ex.encrypt (_icon);
		}
	}

}
