/*
 * Chooses the config data provider for the current match type. PvP matches get a PvP provider over
 * the game config, and all others get a hero-select provider that also uses the node config
 * grabber. Each Decide call returns a new instance.
 */
using BravoNor.Game;

namespace BravoNor.HeadQuarters
{
	public class ConfigDataProviderDecider
	{
		private readonly GameConfig Config;
		private readonly CurrentNodeConfigGrabber Grabber;
		private readonly MatchType MatchType;

		[Construct]
		public ConfigDataProviderDecider(GameConfig config, CurrentNodeConfigGrabber grabber, MatchType matchType)
		{
			Config = config;
			Grabber = grabber;
			MatchType = matchType;
		}

		public ConfigDataProvider Decide()
		{
			if (MatchType.IsPvp())
			{
				return new PvpSelectConfigDataProvider(Config);
			}

			return new HeroSelectConfigDataProvider(Grabber, Config);
		}
	}
}
