/*
 * Test path for registration responses: hands the injected string to the login controller, then
 * dispatches InitiateDrateDorRegistrationSignal with a default DrateDorRegistrationData. A struct
 * default never runs the UserDob setter, so its email and date of birth are null.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class CheatTestRegistrationResponseCommand : Command
    {
        [Inject]
        public string cheatResponseString { private get; set; }

        [Inject]
        public IDrateDorLoginController EALoginViewController { private get; set; }

        [Inject]
        public InitiateDrateDorRegistrationSignal InitiateDrateDorRegistrationSignal { private get; set; }

        public override void Execute()
        {
            EALoginViewController.CheatSetRegistrationResponse(cheatResponseString);
            InitiateDrateDorRegistrationSignal.Dispatch(default(DrateDorRegistrationData));
        }
    }
}
