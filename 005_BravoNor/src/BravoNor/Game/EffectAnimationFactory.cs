using strange.extensions.injector.api;

namespace BravoNor.Game
{
	/// <summary>
	/// Makes animations with their injections from the game's context.
	/// </summary>
	public class EffectAnimationFactory
	{
		[Inject]
		public IInjectionBinder InjectionBinder { private get; set; }

		public T CreateEffectAnimation<T>() where T : EffectAnimation, new()
		{
			var animation = new T();
			InjectionBinder.injector.Inject(animation);
			return animation;
		}
	}
}
