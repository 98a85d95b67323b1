/*
 * Sets Animator bool parameters back to false, one flag per method, and ResetBackToDefaultFlag
 * clears all of them at once. The Animator assigned here must be the one the login view drives,
 * because only flags on that Animator get cleared.
 */
using UnityEngine;

namespace IxlaRia
{
    public class DrateDorAnimCallbacks : MonoBehaviour
    {
        public Animator Animator;
        
        public void ResetVerifyingState()
        {
            Animator.SetBool("Verifying", false);
        }

        public void ResetErrorState()
        {
            Animator.SetBool("Error", false);
        }
        

        /// <summary>
        /// Clears all five flags DrateDorLoginView can raise (Reset, Error, Verifying, Success,
        /// CodeSent), so every one of its state parameters is false after one call.
        /// </summary>
        public void ResetBackToDefaultFlag()
        {
            Animator.SetBool("Reset", false);
            Animator.SetBool("Error", false);
            Animator.SetBool("Verifying", false);
            Animator.SetBool("Success", false);
            Animator.SetBool("CodeSent", false);
        }
        
        public void ResetSuccessConfirmation()
        {
            Animator.SetBool("Success", false);
        }
        
        public void ResetAuthCodeResendFlag()
        {
            Animator.SetBool("CodeSent", false);
        }
    }
}
