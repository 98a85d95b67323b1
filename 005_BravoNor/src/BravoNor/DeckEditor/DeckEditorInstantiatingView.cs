using System;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The root of a card screen: it makes the controller its config names and hands it the card
	/// screen view; the controller is removed with the screen.
	/// </summary>
	public class DeckEditorInstantiatingView : View
	{
		public CardScreenView CardScreenView;

		[NonSerialized]
		public CardScreenConfig Config;

		[Inject]
		public IInjectionBinder InjectionBinder { private get; set; }

		private CardScreenBaseController Controller;

		protected override void Start()
		{
			base.Start();
			Controller = (CardScreenBaseController)InjectionBinder.GetInstance(Config.DeckEditorControllerType);
			Controller.SetConfig(Config);
			Controller.SetDeckEditorView(CardScreenView, this);
			Controller.LoadCardViews();
		}

		protected override void OnDestroy()
		{
			if (Controller != null)
			{
				Controller.OnRemove();
			}
			base.OnDestroy();
		}
	}
}
