// Stand-in for HOTween (Sequence): plays its tweens one after the other, once Play is called.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class Sequence : TweenComponent
	{
		class Part
		{
			public float at;
			public TweenComponent tween;
		}

		readonly List<Part> parts = new List<Part>();
		float mDuration;
		int playedLoop;

		public Sequence() : this(new SequenceParms())
		{
		}

		public Sequence(SequenceParms parms)
		{
			loops = parms.loops;
			isPaused = true;
			HOTween.Add(this);
		}

		public override float duration
		{
			get { return mDuration; }
		}

		// Adds the tween after the parts already in; the sequence runs it from now on.
		public float Append(TweenComponent tween)
		{
			HOTween.Remove(tween);
			parts.Add(new Part { at = mDuration, tween = tween });
			mDuration += tween.fullDuration;
			return mDuration;
		}

		protected override void Startup()
		{
			playedLoop = 0;
		}

		protected override void Render(int loop, float t)
		{
			if (loop != playedLoop)
			{
				// A new loop plays every part again from its start.
				FinishParts(mDuration);
				foreach (Part part in parts) part.tween.Rewind();
				playedLoop = loop;
			}
			FinishParts(t * mDuration);
		}

		// Runs the parts up to this time of the loop, in order, so each starts where the one before ended.
		void FinishParts(float time)
		{
			foreach (Part part in parts)
			{
				float local = time - part.at - part.tween.delay;
				if (local < 0f) break;
				if (!part.tween.TargetLost) part.tween.GoTo(local);
			}
		}
	}
}
