/*
 * Strange command whose execution asks the injected registration-success controller to load and
 * show the account-created view.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;

namespace IxlaRia
{
	public class ShowAccountCreatedViewCommand : Command
	{
		[Inject]
		public IDrateDorRegistrationSuccessfulController DrateDorSuccessfullyCreatedViewController { private get; set; }

		public override void Execute()
		{
			DrateDorSuccessfullyCreatedViewController.LoadAndShowAccountCreatedView();
		}
	}
}
