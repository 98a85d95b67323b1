/*
 * Reports Success if the nexus lists the iOS Game Center authenticator among the logged-in ones,
 * and Fail_NotConnected otherwise. It finishes synchronously.
 */
using System;
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;

namespace NimbleCommands
{
    public class NimbleCommand_IsLoggedIntoGameCenter : NimbleCommand
    {
        public NimbleCommand_IsLoggedIntoGameCenter() : base()
        {
        }

        protected override void StartCommand()
        {
            // This is the default result. With no authenticators, the loop is skipped and it
            // stands.
            SetStatus(NimbleCommandStatus.Fail_NotConnected);
            var authenticators = NimbleNexus.GetLoggedInAuthenticators();

            foreach (string authenticator in authenticators) 
            {
                // Matching uses exact string equality with the GlobalValues constant.
                if(authenticator.Equals(GlobalValues.AUTHENTICATOR_IOS_GAME_CENTER))
                {
                    SetStatus(NimbleCommandStatus.Success);
                }
            }

            OnDone();
        }
    }
}
