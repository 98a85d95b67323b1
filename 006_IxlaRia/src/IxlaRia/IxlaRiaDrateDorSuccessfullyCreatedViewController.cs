/*
 * Loads and initializes the account-created view and keeps a reference to it, so that a cheat call
 * can close it later; closing does nothing if the view was never loaded.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;


namespace IxlaRia
{
	public class IxlaRiaDrateDorSuccessfullyCreatedViewController: IDrateDorRegistrationSuccessfulController
	{
		[Inject]
		public IScreenLoader ScreenLoader { private get; set; }
		
		DrateDorSuccessfullyCreatedView AccountedCreatedView = null;

		[PostConstruct]
		private void init()
		{

		}

		~ IxlaRiaDrateDorSuccessfullyCreatedViewController()
		{
			AccountedCreatedView = null;
		}

		public void LoadAndShowAccountCreatedView()
		{			
			IxlaRiaLog.Log("=> LoadAndShowAccountCreatedView");
			AccountedCreatedView = (DrateDorSuccessfullyCreatedView)ScreenLoader.LoadView<DrateDorSuccessfullyCreatedView>(GlobalValues.DRATEDOR_SUCCESSFULLY_CREATED_MENU_PREFAB_PATH, null);
			AccountedCreatedView.InitializeView();
		}

		public void CheatCloseAccountCreatedView()
		{
			// Covers the case where LoadAndShowAccountCreatedView has not run yet.
			if(AccountedCreatedView != null)
			{
				AccountedCreatedView.Close();
			}
		}


	}
}
