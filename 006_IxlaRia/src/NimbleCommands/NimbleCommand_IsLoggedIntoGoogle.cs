/*
 * Reports Success if the nexus lists the Google authenticator among the logged-in ones, and
 * Fail_NotConnected otherwise. It finishes synchronously.
 */
using System;
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;

namespace NimbleCommands
{
    public class NimbleCommand_IsLoggedIntoGoogle : NimbleCommand
    {
        public NimbleCommand_IsLoggedIntoGoogle() : base()
        {
        }

        protected override void StartCommand()
        {
            // Stays the result unless a matching authenticator turns up; an empty list keeps it.
            SetStatus(NimbleCommandStatus.Fail_NotConnected);
            var authenticators = NimbleNexus.GetLoggedInAuthenticators();

            foreach (string authenticator in authenticators) 
            {
                // Matching uses exact string equality with GlobalValues.AUTHENTICATOR_GOOGLE.
                if(authenticator.Equals(GlobalValues.AUTHENTICATOR_GOOGLE))
                {
                    SetStatus(NimbleCommandStatus.Success);
                }
            }

            OnDone();
        }
    }
}
