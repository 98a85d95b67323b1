/*
 * Account calls of the DrateDor service: register, log in with a code or a password, resend the
 * registration code, log out and read the login state. The request calls answer through a
 * RequestCallback, while Logout and GetLoginState act and return directly.
 */
namespace IxlaRia
{
	/// <summary>
	/// The DrateDor account service as the framework uses it (NimbleDrateDorWrapper).
	/// </summary>
	public interface INimbleEAConnect
	{
		void RegisterUser(string email, string dob, string languageCode, string countryCode, NimbleBridge_NexusDrateDorService.RequestCallback callback);
		void LoginUserWithCode(string email, string code, NimbleBridge_NexusDrateDorService.RequestCallback callback);
		void LoginUserWithPassword(string email, string password, NimbleBridge_NexusDrateDorService.RequestCallback callback);
		void ResendUserRegistrationCode(string email, NimbleBridge_NexusDrateDorService.RequestCallback callback);
		void Logout();
		NimbleBridge_NexusDrateDorService.State GetLoginState();
	}
}
