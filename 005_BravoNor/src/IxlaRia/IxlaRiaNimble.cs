/*
 * Thin adapters over Nimble bridge components. Each wrapper looks up its component once in the
 * constructor, keeps it in a readonly field, and forwards every call unchanged. The Facebook
 * wrapper also registers a state-change callback on construction and removes it in its finalizer.
 * The tracking wrapper adds a custom-event helper and a builder for numbered key/value parameter
 * pairs.
 */
using System;
using System.Collections.Generic;
using Carrot;
using SimpleJSON;

namespace IxlaRia{
	public class NimbleDrateDorWrapper : INimbleEAConnect
	{
		private readonly NimbleBridge_NexusDrateDorService NexusDrateDorService;

		public NimbleDrateDorWrapper()
		{
			IxlaRiaLog.Log("Caching NexusDrateDorService");
			NexusDrateDorService = NimbleBridge_NexusDrateDorService.GetComponent();
		}

		#region INimbleEAConnect implementation

		public void RegisterUser(string email, string dob, string languageCode , string countryCode ,NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			this.NexusDrateDorService.RegisterEmail (email, dob, languageCode, countryCode, callback);
		}

		public void LoginUserWithCode (string email, string code ,NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			this.NexusDrateDorService.LoginWithCode (email, code, callback);
		}
		public void LoginUserWithPassword(string email, string password ,NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			this.NexusDrateDorService.LoginWithPassword (email, password, callback);
		}
		public void ResendUserRegistrationCode(string email ,NimbleBridge_NexusDrateDorService.RequestCallback callback)
		{
			this.NexusDrateDorService.ResendRegistrationCode (email, callback);
		}
		public void Logout()
		{
			this.NexusDrateDorService.Logout ();
		}

		public NimbleBridge_NexusDrateDorService.State GetLoginState()
		{
			return this.NexusDrateDorService.GetState ();
		}
		#endregion
	}

	public class NimbleFacebookWrapper : NimbleFacebook
	{
		
		public static bool isLoggedIn = false;

		private readonly NimbleBridge_Facebook2 WrappedFacebookService;
		private readonly NimbleBridge_FacebookConnectorService WrappedFacebookConnectorService;

		private NimbleBridge_Facebook2.StateChangedListener fbConnectionStateChangedListener;

		public NimbleFacebookWrapper(NimbleBridge_Facebook2.StateChangedCallback fbStateChangedCallback)
		{
			WrappedFacebookService = NimbleBridge_Facebook2.GetComponent();
			WrappedFacebookConnectorService = NimbleBridge_FacebookConnectorService.GetComponent();
			// The returned listener handle is kept so the finalizer can remove the same listener
			// that was added here.
			fbConnectionStateChangedListener = WrappedFacebookService.AddStateChangedListener(fbStateChangedCallback);
		}

		/// <summary>
		/// A finalizer runs only when the garbage collector reclaims the object, so the callback
		/// stays registered until then.
		/// </summary>
		~NimbleFacebookWrapper()
		{
			WrappedFacebookService.RemoveStateChangedListener(fbConnectionStateChangedListener);
		}

		#region NimbleFacebook implementation

		public void Login(string[] permissions, NimbleBridge_Facebook2.RequestCallback requestCallback)
		{
			WrappedFacebookService.Login(permissions, requestCallback);
		}

		public void Logout()
		{
			WrappedFacebookService.Logout();
		}

		public void RequestFriendsInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback)
		{
			WrappedFacebookService.RequestFriends(dict, requestCallback);
		}

		public void RequestUserInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback)
		{
			WrappedFacebookService.RequestUserInfo(dict, requestCallback);
		}

		public void ConnectToFB(string accessToken)
		{
			WrappedFacebookConnectorService.Connect(accessToken);
		}

		public string GetAccessToken()
		{
			return WrappedFacebookService.GetAccessToken();
		}

		public NimbleBridge_Facebook2.State GetState()
		{
			return WrappedFacebookService.GetState();
		}
		#endregion
	}

	public class NimbleTrackingWrapper : NimbleTracking
	{
		private readonly NimbleBridge_Tracking NimbleBridgeTracking;

		public NimbleTrackingWrapper()
		{
			NimbleBridgeTracking = NimbleBridge_Tracking.GetComponent();
		}

		#region NimbleEventTracking implementation

		public void LogEvent(string type, Dictionary<string, string> parameters)
		{
			NimbleBridgeTracking.LogEvent(type, parameters);
		}

		public void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters)
		{
			// Writes into the caller's dictionary, overwriting any existing eventType and
			// eventName entries; a null dictionary throws.
			parameters["eventType"] = type;
			parameters["eventName"] = eventName;
			// Every custom event is logged under this one fixed type, with the caller's type and
			// name carried as parameters.
			NimbleBridgeTracking.LogEvent("SYNERGYTRACKING::CUSTOM", parameters);
		}

		/// <summary>
		/// A null array throws on Length; an empty array yields an empty dictionary.
		/// </summary>
		public Dictionary<string, string> BuildNimbleParameterData(string[] orderedParameters)
		{
			Dictionary<string, string> nimbleParams = new Dictionary<string, string>();
			// For the input ["a", null] the result is keyType01=15, keyValue01=a, keyType02=15 and
			// keyValue02 as an empty string. The D2 format pads to two digits, so the hundredth
			// entry becomes keyType100.
			for (int i = 0; i < orderedParameters.Length; ++i)
			{
				string key = String.Format("keyType{0:D2}", i + 1);
				string val = String.Format("keyValue{0:D2}", i + 1);
				// Every key-type entry receives this same value, written as the string "15".
				int kcustom = 15;
				nimbleParams.Add(key, kcustom.ToString());
				// Null entries are stored as empty strings.
				nimbleParams.Add(val, orderedParameters[i] ?? String.Empty);
			}
			return nimbleParams;
		}
		#endregion
	}
}
