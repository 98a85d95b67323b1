/*
 * Declares the StrangeIoC signals for the email login and registration flows. Each type argument
 * is the payload handed to the bound command, and LoginToDrateDorSuceededSignal carries the reply
 * text or null.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{

	public class LoginToDrateDorWithCodeSignal : Signal<DrateDorLoginWithCodeData>
    {

    }

	public class LoginToDrateDorWithPaswordSignal : Signal<DrateDorLoginWithPasswordData>
    {

    }

	public class LoginToDrateDorSuceededSignal : Signal<string>
    {

    }

	public class DrateDorRegistrationCompleteSignal : Signal
    {

    }

	public class InitiateDrateDorRegistrationSignal : Signal<DrateDorRegistrationData>
    {

    }

	public class ResendDrateDorAuthorizeCodeSignal : Signal<DrateDorRegistrationResendCodeData>
    {

    }

}
