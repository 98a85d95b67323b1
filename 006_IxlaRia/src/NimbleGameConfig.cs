/*
 * Picks the anonymous secret for the running platform. iOS and Android each get their own
 * constant, and any other platform, including the editor, gets an empty string.
 */
using UnityEngine;


public class NimbleGameConfig : MonoBehaviour
{
	//If these secrets are wrong, DNA/Pub Key stuff won't work
	private const string ANDROID_ANONYMOUS_SECRET =  "ANDROID_ANONYMOUS_SECRET_PLACEHOLDER";
	private const string IOS_ANONYMOUS_SECRET =  "IOS_ANONYMOUS_SECRET_PLACEHOLDER";

	public static string GetAnonymousSecret(){
		var platformType = Application.platform;
		switch (platformType) {
		case RuntimePlatform.IPhonePlayer:
			return IOS_ANONYMOUS_SECRET;
		case RuntimePlatform.Android:
			return ANDROID_ANONYMOUS_SECRET;
		default: 
			return string.Empty;
		}
	}

}
