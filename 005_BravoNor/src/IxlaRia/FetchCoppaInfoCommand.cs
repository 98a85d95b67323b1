/*
 * Sets the injected user's COPPA flag from the birthdate stored by the age-compliance bridge.
 * Without a birthdate, the flag keeps its current value and a warning is logged.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FetchCoppaInfoCommand : Command
    {
        public FetchCoppaInfoCommand()
            : base()
        {
        }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        public override void Execute()
        {
            System.DateTime? birthdate = NimbleBridge_AgeCompliance.getBirthdate();
            if (birthdate != null) {
                IxlaRiaUser.IsCoppaCompliant = NimbleBridge_AgeCompliance.isBirthdateCOPPACompliant(birthdate.Value);
            }
            else {
                // The logged value is the flag as it already stood, since nothing was assigned on
                // this branch.
                IxlaRiaLog.LogWarning("NimbleBridge_AgeCompliance has invalid birth date, assuming default value: " + IxlaRiaUser.IsCoppaCompliant);
            }
        }
    }
}
