// Stand-in for HOTween (tween timing): what tweeners and sequences share: delay, loops, time, callbacks.
namespace Holoville.HOTween.Core
{
	public abstract class TweenComponent
	{
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal float delay;
		internal TweenCallback onUpdate;
		internal TweenCallback onComplete;

		internal bool isPaused;
		internal bool isComplete;
		internal bool isKilled;
		internal bool hasStarted;
		float delayLeft = -1f;
		float elapsed;

		// One loop, in seconds.
		public abstract float duration { get; }

		// Delay and every loop; an endless tween counts one loop.
		internal float fullDuration
		{
			get { return delay + duration * (loops < 0 ? 1 : loops); }
		}

		// True once what it moves is gone (a destroyed engine object).
		internal virtual bool TargetLost
		{
			get { return false; }
		}

		// Reads the start values, when the tween first plays.
		protected abstract void Startup();

		// Shows the point t (0 to 1) of loop number loop.
		protected abstract void Render(int loop, float t);

		// Runs the tween on by scaled seconds, the delay first; true once it is over.
		internal bool Advance(float deltaTime)
		{
			if (isKilled || isComplete) return true;
			if (isPaused) return false;
			if (delayLeft < 0f) delayLeft = delay;
			if (delayLeft > 0f)
			{
				delayLeft -= deltaTime;
				if (delayLeft > 0f) return false;
				deltaTime = -delayLeft;
				delayLeft = 0f;
			}
			return GoTo(elapsed + deltaTime);
		}

		// Puts the tween at the time (delay not counted) and calls its callbacks; true once it is over.
		internal bool GoTo(float time)
		{
			if (isKilled || isComplete) return true;
			if (!hasStarted)
			{
				hasStarted = true;
				Startup();
			}
			elapsed = time;
			float loopTime = duration;
			bool ends = loops >= 0 && (loopTime <= 0f || elapsed >= loopTime * loops);
			if (ends)
			{
				Render(loops > 0 ? loops - 1 : 0, 1f);
			}
			else
			{
				int loop = (int)(elapsed / loopTime);
				Render(loop, (elapsed - loop * loopTime) / loopTime);
			}
			if (onUpdate != null) onUpdate();
			if (ends)
			{
				isComplete = true;
				if (onComplete != null) onComplete();
			}
			return ends;
		}

		// Back to before its first play, for a sequence that plays it again.
		internal void Rewind()
		{
			hasStarted = false;
			isComplete = false;
			delayLeft = -1f;
			elapsed = 0f;
		}

		public void Play()
		{
			isPaused = false;
		}
	}
}
