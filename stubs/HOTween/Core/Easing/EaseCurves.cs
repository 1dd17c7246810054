// Stand-in for HOTween (easing): the ease curves, from their definitions; time and result run from 0 to 1.
namespace Holoville.HOTween.Core.Easing
{
	public static class EaseCurves
	{
		public static float Evaluate(EaseType ease, float t)
		{
			switch (ease)
			{
				case EaseType.Linear:
					return t;
				case EaseType.EaseOutQuad:
					return t * (2f - t);
				case EaseType.EaseInCubic:
					return t * t * t;
				case EaseType.EaseOutCubic:
					t -= 1f;
					return t * t * t + 1f;
				case EaseType.EaseInOutCubic:
					if (t < 0.5f) return 4f * t * t * t;
					t = 2f * t - 2f;
					return 0.5f * t * t * t + 1f;
			}
			return t;
		}
	}
}
