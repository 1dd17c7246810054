/*
 * Pools GameObject instances by their Resources path. GetObjectFromPool reuses an idle instance
 * from the stack for that path, or loads and instantiates the prefab. returnObjectToPool hides an
 * instance, parents it under the sleep holder and pushes it back onto that path's stack. Both
 * methods call GetSleepObject first, so the dictionaries are reset whenever the holder has been
 * destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ObjectPool
{
	/// <summary>
	/// 对象池
	/// 
	/// 按预制体名字 (Resources 路径) 取实例: 池里有闲置的就拿出来重用, 没有就从 Resources 加载并实例化.
	/// 还回的实例隐藏后放到常驻的休眠物体 (GetSleepObject) 下面, 等下次同名取用.
	/// </summary>
	public static class DefaultObjectPool
	{
		private static GameObject sleepObject;
		//预制体名 -> 闲置实例
		private static Dictionary<string, Stack<GameObject>> sleeping = new Dictionary<string, Stack<GameObject>>();
		//借出的实例 -> 预制体名
		private static Dictionary<GameObject, string> lent = new Dictionary<GameObject, string>();

		/// <summary>
		/// 休眠物体: 还回池里的实例都挂在它下面 (隐藏)
		/// </summary>
		public static GameObject GetSleepObject()
		{
			// Unity's overloaded == treats a destroyed holder as null. Its pooled children died
			// with it, so both maps are cleared here.
			if (sleepObject == null)
			{
				sleepObject = new GameObject("ObjectPoolSleep");
				Object.DontDestroyOnLoad(sleepObject);
				// An inactive holder keeps every child parented under it hidden.
				sleepObject.SetActive(false);
				//引擎已销毁旧的休眠物体, 里面的实例也不在了
				sleeping.Clear();
				lent.Clear();
			}
			return sleepObject;
		}

		/// <summary>
		/// 取一个实例, 放在 positionFrom 的位置和朝向 (为 null 时保持预制体的), 挂到 parent 下 (可为 null)
		/// 预制体加载不到时返回 null
		/// </summary>
		public static GameObject GetObjectFromPool(string prefabName, Transform positionFrom, Transform parent)
		{
			GetSleepObject();
			GameObject obj = null;
			Stack<GameObject> stack;
			if (sleeping.TryGetValue(prefabName, out stack))
			{
				// Destroyed instances left in the stack compare equal to null, so this pops past
				// them and drops them.
				while (obj == null && stack.Count > 0)
				{
					obj = stack.Pop();
				}
			}
			if (obj == null)
			{
				GameObject prefab = Resources.Load<GameObject>(prefabName);
				if (prefab == null)
				{
					Debug.LogError("ObjectPool: no prefab " + prefabName);
					return null;
				}
				obj = Object.Instantiate(prefab);
			}
			lent[obj] = prefabName;
			obj.transform.SetParent(parent, false);
			if (positionFrom != null)
			{
				obj.transform.position = positionFrom.position;
				obj.transform.rotation = positionFrom.rotation;
			}
			obj.SetActive(true);
			return obj;
		}

		/// <summary>
		/// 还回实例: 隐藏并挂到休眠物体下. 不是池里借出的物体按它的名字归类
		/// </summary>
		public static void returnObjectToPool(GameObject obj)
		{
			if (obj == null)
			{
				return;
			}
			GameObject sleep = GetSleepObject();
			string prefabName;
			if (lent.TryGetValue(obj, out prefabName))
			{
				lent.Remove(obj);
			}
			else
			{
				// An unlent "Coin(Clone)" is filed under the "Coin" stack.
				prefabName = obj.name.Replace("(Clone)", string.Empty).Trim();
			}
			Stack<GameObject> stack;
			if (!sleeping.TryGetValue(prefabName, out stack))
			{
				stack = new Stack<GameObject>();
				sleeping.Add(prefabName, stack);
			}
			// Returning an instance that is already idle is ignored, so it can't be handed out
			// twice.
			if (stack.Contains(obj))
			{
				return;
			}
			obj.SetActive(false);
			obj.transform.SetParent(sleep.transform, false);
			stack.Push(obj);
		}
	}
}
