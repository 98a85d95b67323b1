/*
 * Asks the Facebook wrapper to log out and reports Success at once, without waiting for any
 * result.
 */
using Carrot;
using IxlaRia;
using Debug = UnityEngine.Debug;


namespace NimbleCommands
{
    public class NimbleCommand_Facebook_Logout : NimbleCommand
    {
        protected override void StartCommand()
        {
            Logout();
        }

        public void Logout()
        {
            IxlaRiaLog.Log("=> Attempting to log out of FB");
            NimbleFacebook.Logout();

            status = CommandStatus.Success;
            OnDone();
        }
    }
}
