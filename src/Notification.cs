using UnityEngine;
using System.Collections;

/// <summary>
/// 通知: 发送者, 通知名 (即观察者的方法名), 附带数据
/// </summary>
public class Notification
{
	public Component sender;
	public string name;
	public Hashtable data;

	public Notification(Component aSender, string aName, Hashtable aData)
	{
		sender = aSender;
		name = aName;
		data = aData;
	}
}
