using System;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The root of a card screen: it makes the controller its config names and hands it the card
	/// screen view; the controller is removed with the screen. A deck editor's (its view a
	/// DeckEditorView) also asks for a confirmation when left with an unfinished deck: autobuild,
	/// save and leave, or stay.
	/// </summary>
	public class DeckEditorInstantiatingView : View
	{
		public CardScreenView CardScreenView;
		public string DefaultAutoDeckbuilderTheme;

		[NonSerialized]
		public Signal OnAutobuildButtonPressed = new Signal();

		[NonSerialized]
		public Signal OnSaveAndLeaveButtonPressed = new Signal();

		[NonSerialized]
		public Signal OnStayButtonPressed = new Signal();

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

		public bool IsConfirmationScreenShowing()
		{
			return ((DeckEditorView)CardScreenView).ConfirmationScreen.activeSelf;
		}

		public void ShowConfirmationScreen(bool show)
		{
			((DeckEditorView)CardScreenView).ConfirmationScreen.SetActive(show);
		}

		public void ShowHudButtons(bool show)
		{
			((DeckEditorView)CardScreenView).HudButtons.SetActive(show);
		}

		/// <summary>
		/// The format takes the deck's count and the count it needs, e.g. "{0}/{1}".
		/// </summary>
		public void SetConfirmationScreenCardCountText(string format, int count, int requiredCount)
		{
			((DeckEditorView)CardScreenView).ConfirmationScreenCardCountText.text = string.Format(format, count, requiredCount);
		}

		public void HandleAutobuildTapped()
		{
			OnAutobuildButtonPressed.Dispatch();
		}

		public void HandleSaveAndLeaveTapped()
		{
			OnSaveAndLeaveButtonPressed.Dispatch();
		}

		public void HandleStayTapped()
		{
			OnStayButtonPressed.Dispatch();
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
