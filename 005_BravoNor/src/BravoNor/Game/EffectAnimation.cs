using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// One step of the game's presentation, played by the EffectAnimationQueue. A subclass starts
	/// its work in OnStarted and dispatches CompleteSignal when done; CanYield tells the queue
	/// whether the next animation may start while this one still runs.
	/// </summary>
	public abstract class EffectAnimation
	{
		public readonly Signal<EffectAnimation> CompleteSignal = new Signal<EffectAnimation>();

		public bool IsStarted { get; private set; }

		public void Start()
		{
			IsStarted = true;
			OnStarted();
		}

		public abstract bool IsCompleted();

		public abstract bool CanYield();

		protected abstract void OnStarted();

		public override string ToString()
		{
			return GetType().Name + (IsCompleted() ? " (done)" : IsStarted ? " (playing)" : "");
		}
	}
}
