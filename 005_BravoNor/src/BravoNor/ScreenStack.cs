using System.Collections.Generic;

namespace BravoNor
{
	/// <summary>
	/// The screens in the order they were shown, the top last. Lookups by name find the topmost
	/// screen of that name.
	/// </summary>
	public class ScreenStack
	{
		private readonly List<ScreenRequest> Screens = new List<ScreenRequest>();

		public void Push(ScreenRequest screen)
		{
			Screens.Add(screen);
		}

		public ScreenRequest TryPeekScreenStack()
		{
			return Screens.Count > 0 ? Screens[Screens.Count - 1] : null;
		}

		public ScreenRequest TryPopScreenStack()
		{
			var top = TryPeekScreenStack();
			if (top != null)
			{
				Screens.RemoveAt(Screens.Count - 1);
			}
			return top;
		}

		/// <summary>
		/// Pops the screens above the named one, which stays on top; returns them, the former top
		/// first. Throws ScreenNotFoundOnStackException when no screen has that name.
		/// </summary>
		public List<ScreenRequest> PopTo(string screenName)
		{
			if (FindScreen(screenName) == null)
			{
				throw new ScreenNotFoundOnStackException(screenName);
			}
			var popped = new List<ScreenRequest>();
			while (TryPeekScreenStack().Name != screenName)
			{
				popped.Add(TryPopScreenStack());
			}
			return popped;
		}

		/// <summary>
		/// Pops up to popCount screens and returns them, the former top first.
		/// </summary>
		public List<ScreenRequest> PopCount(int popCount)
		{
			var popped = new List<ScreenRequest>();
			for (var i = 0; i < popCount && Screens.Count > 0; i++)
			{
				popped.Add(TryPopScreenStack());
			}
			return popped;
		}

		public ScreenRequest FindScreen(string screenName)
		{
			return Screens.FindLast(screen => screen.Name == screenName);
		}

		public void Remove(ScreenRequest screen)
		{
			Screens.Remove(screen);
		}

		public bool Contains(ScreenRequest screen)
		{
			return Screens.Contains(screen);
		}
	}
}
