using BravoNor.Engine.Components;

namespace BravoNor.HeroSelect
{
	public abstract class CardColorUtils
	{
		protected CardColorUtils()
		{
		}

		public static bool HasFlag(CardColor flags, CardColor flag)
		{
			// True only if every bit of flag is set; zero always matches.
			return (flags & flag) == flag;
		}
	}
}
