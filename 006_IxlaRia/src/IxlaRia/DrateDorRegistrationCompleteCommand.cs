/*
 * Runs on DrateDorRegistrationCompleteSignal, which follows a successful code login, and forwards
 * completion to the injected login controller.
 */
using SimpleJSON;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
    public class DrateDorRegistrationCompleteCommand : Command
    {
        [Inject]
        public IDrateDorLoginController EALoginViewController { private get; set; }
        public override void Execute()
        {
            EALoginViewController.DrateDorRegistrationComplete();
        }  
    }
}
