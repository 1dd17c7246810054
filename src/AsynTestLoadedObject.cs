/*
 * On start, sums integers below one hundred million on the main thread, logging every
 * ten-millionth step.
 */
using UnityEngine;

/// <summary>
/// 测试加载场景对象的性能
/// </summary>  
public class AsynTestLoadedObject : MonoBehaviour
{

	void Start()
	{
		int k = 0;
		for (int i = 0; i < 100000000; i++)
		{
			k += i;
			if (i % 10000000 == 0)
			{
				Debug.Log("a : " + k + " i = " + i);
			}
		}
	}
}
