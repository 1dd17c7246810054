// Stand-in for HOTween (EaseType): the eases the scripts name, and the default one.
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseOutQuad,
		EaseInCubic,
		EaseOutCubic,
		EaseInOutCubic,
	}
}
