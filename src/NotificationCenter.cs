/*
 * A lazily created shared registry that maps notification names to observer components. Each
 * posted notification is delivered by SendMessage on the observer's GameObject, with the
 * notification name as the method name. Delivery loops over a copy of the list, so observers can
 * register during delivery. Afterwards, destroyed observers are pruned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 通知中心
/// 
/// 观察者按通知名登记 (AddObserver), 发送通知时 (PostNotification) 对每个观察者所在的物体
/// SendMessage(通知名, Notification), 所以通知名就是观察者响应的方法名.
/// 已销毁的观察者在发送时跳过并移除.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter defaultCenter;

	public static NotificationCenter DefaultCenter
	{
		get
		{
			if (defaultCenter == null)
			{
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	//通知名 -> 观察者
	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		if (observer == null || string.IsNullOrEmpty(name))
		{
			Debug.LogError("NotificationCenter: AddObserver needs an observer and a name");
			return;
		}
		List<Component> observers;
		if (!notifications.TryGetValue(name, out observers))
		{
			observers = new List<Component>();
			notifications.Add(name, observers);
		}
		//同一观察者只登记一次
		if (!observers.Contains(observer))
		{
			observers.Add(observer);
		}
	}

	public void PostNotification(Component aSender, string aName)
	{
		PostNotification(aSender, aName, null);
	}

	public void PostNotification(Component aSender, string aName, Hashtable aData)
	{
		if (string.IsNullOrEmpty(aName))
		{
			Debug.LogError("NotificationCenter: a notification needs a name");
			return;
		}
		List<Component> observers;
		if (!notifications.TryGetValue(aName, out observers))
		{
			return;
		}
		Notification aNotification = new Notification(aSender, aName, aData);
		//复制一份: 响应时可能增删观察者
		foreach (Component observer in observers.ToArray())
		{
			//已销毁的观察者跳过
			if (observer == null)
			{
				continue;
			}
			// This uses Unity's default RequireReceiver option, so an observer object without a
			// method of this name logs an error. Every component on that object that has the
			// method is called.
			observer.gameObject.SendMessage(aName, aNotification);
		}
		// Destroyed components compare equal to null through Unity's overloaded equality, so this
		// removes them after delivery.
		observers.RemoveAll(observer => observer == null);
	}
}
