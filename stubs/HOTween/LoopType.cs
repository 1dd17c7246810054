// Stand-in for HOTween (LoopType): how a tween starts its next loop.
namespace Holoville.HOTween
{
	public enum LoopType
	{
		// Back to the start value.
		Restart,
		// Back and forth.
		Yoyo,
		// From where the last loop ended, by the same change.
		Incremental,
	}
}
