/*
 * Forwards each AddScreenToLayerSignal payload to LayersView.AddScreenToLayer while the mediator
 * is registered. The listener is added in OnRegister and removed in OnRemove.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
    /// <summary>
    /// The payload supplies the screen object and the target layer index.
    /// </summary>
    public class AddScreenToLayerSignal : Signal<ScreenToLayerValues>
    {}

    public class LayersViewMediator : Mediator
    {
		[Inject]
		public LayersView View{ private get; set; }

		[Inject]
		public AddScreenToLayerSignal AddScreenToLayerSignal{ private get; set; }

		public override void OnRegister()
		{
			AddScreenToLayerSignal.AddListener(AddScreenToLayer);
		}

		public override void OnRemove()
		{
			AddScreenToLayerSignal.RemoveListener(AddScreenToLayer);
		}

		private void AddScreenToLayer( ScreenToLayerValues values )
		{
			View.AddScreenToLayer( values.Screen, values.Layer );
		}
    }
}
