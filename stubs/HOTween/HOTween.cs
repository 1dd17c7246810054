// Stand-in for HOTween (HOTween): starts tweens and runs them on the engine's frames.
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static TweenRunner runner;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener tweener = new Tweener(target, duration, parms);
			Add(tweener);
			return tweener;
		}

		public static Tweener To(object target, float duration, string propName, object endValue, bool isRelative, EaseType easeType, float delay)
		{
			return To(target, duration, new TweenParms().Prop(propName, endValue, isRelative).Ease(easeType).Delay(delay));
		}

		// Stops every tween and sequence where it is.
		public static void Kill()
		{
			if (runner == null) return;
			foreach (TweenComponent tween in runner.tweens) tween.isKilled = true;
			runner.tweens.Clear();
		}

		internal static void Add(TweenComponent tween)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("HOTween");
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<TweenRunner>();
			}
			runner.tweens.Add(tween);
		}

		internal static void Remove(TweenComponent tween)
		{
			if (runner != null) runner.tweens.Remove(tween);
		}
	}
}
