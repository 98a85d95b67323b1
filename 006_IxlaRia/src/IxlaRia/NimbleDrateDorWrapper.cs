/*
 * Adapts NimbleBridge_NexusDrateDorService to INimbleEAConnect. The constructor fetches the
 * service component once into a readonly field, and every method forwards its arguments unchanged.
 * Registration, login and resend results reach the caller only through the RequestCallback passed
 * in. Logout takes no callback, and GetLoginState returns the service's state directly.
 */
namespace IxlaRia
{
    public class NimbleDrateDorWrapper : INimbleEAConnect
    {
        readonly NimbleBridge_NexusDrateDorService NexusDrateDorService;

        public NimbleDrateDorWrapper() 
        {
            IxlaRiaLog.Log("Caching NexusDrateDorService");
            // Fetched once at construction, so all later calls go to this same component.
            NexusDrateDorService = NimbleBridge_NexusDrateDorService.GetComponent();
        }

        public void RegisterUser(string email,string dob, string languageCode, string countryCode, NimbleBridge_NexusDrateDorService.RequestCallback callback)
        {
            NexusDrateDorService.RegisterEmail(email, dob, languageCode, countryCode, callback);
        }

        public void LoginUserWithCode(string email,string code, NimbleBridge_NexusDrateDorService.RequestCallback callback)
        {
            NexusDrateDorService.LoginWithCode(email, code, callback);
        }

        public void LoginUserWithPassword(string email, string password, NimbleBridge_NexusDrateDorService.RequestCallback callback)
        {
            NexusDrateDorService.LoginWithPassword(email, password, callback);
        }

        public void ResendUserRegistrationCode(string email,NimbleBridge_NexusDrateDorService.RequestCallback callback)
        {
            NexusDrateDorService.ResendRegistrationCode(email, callback);
        }

        public void Logout()
        {
            NexusDrateDorService.Logout();
        }

        public NimbleBridge_NexusDrateDorService.State GetLoginState()
        {
            return NexusDrateDorService.GetState();
        }
    }
}
