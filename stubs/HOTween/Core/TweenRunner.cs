// Stand-in for HOTween (its frame hook): the hidden object that moves every running tween each frame.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween.Core
{
	internal class TweenRunner : MonoBehaviour
	{
		internal readonly List<TweenComponent> tweens = new List<TweenComponent>();

		void Update()
		{
			foreach (TweenComponent tween in tweens.ToArray())
			{
				if (tween.TargetLost || tween.Advance(Time.deltaTime))
				{
					tweens.Remove(tween);
				}
			}
		}
	}
}
