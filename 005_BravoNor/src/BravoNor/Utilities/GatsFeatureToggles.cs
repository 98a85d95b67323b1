using BravoNor.Common;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Features are switched by the GATS property of their name; a feature with no property is on.
	/// </summary>
	public class GatsFeatureToggles : FeatureTogglesInterface
	{
		[Inject]
		public GatsClientInterface GatsClient { private get; set; }

		public bool IsEnabled(string feature)
		{
			return GatsClient.GetBooleanProperty(feature, true);
		}
	}
}
