using System.Collections.Generic;

namespace BravoNor.UI
{
	/// <summary>
	/// The top-HUD configs in force: the top screen's config at the bottom, and the configs pushed
	/// over it (by views open on that screen) above. The top one is applied whenever it changes.
	/// </summary>
	public class TopHudConfigStack
	{
		[Inject]
		public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }

		private TopHudConfig ScreenConfig = TopHudConfig.HiddenConfig;
		private readonly List<TopHudConfig> PushedConfigs = new List<TopHudConfig>();

		public TopHudConfig Current
		{
			get { return PushedConfigs.Count > 0 ? PushedConfigs[PushedConfigs.Count - 1] : ScreenConfig; }
		}

		public void SetScreenConfig(TopHudConfig config)
		{
			ScreenConfig = config;
			ApplyTopHudConfigSignal.Dispatch(Current);
		}

		public void Push(TopHudConfig config)
		{
			PushedConfigs.Add(config);
			ApplyTopHudConfigSignal.Dispatch(Current);
		}

		/// <summary>
		/// A pop with nothing pushed leaves the screen's config in force.
		/// </summary>
		public void Pop()
		{
			if (PushedConfigs.Count > 0)
			{
				PushedConfigs.RemoveAt(PushedConfigs.Count - 1);
			}
			ApplyTopHudConfigSignal.Dispatch(Current);
		}
	}
}
