/*
 * Declares the Facebook calls the framework makes: login with permissions, logout, friend and user
 * info requests whose results arrive through callbacks, connecting with an access token, and
 * reading back the token and state.
 */
using System.Collections.Generic;

/// <summary>
/// The Facebook service as the framework uses it (NimbleFacebookWrapper).
/// </summary>
public interface NimbleFacebook
{
	void Login(string[] permissions, NimbleBridge_Facebook2.RequestCallback requestCallback);
	void Logout();
	void RequestFriendsInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback);
	void RequestUserInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback);
	void ConnectToFB(string accessToken);
	string GetAccessToken();
	NimbleBridge_Facebook2.State GetState();
}
