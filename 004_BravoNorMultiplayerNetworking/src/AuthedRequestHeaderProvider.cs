/*
 * Adds the auth token and identity headers to an outgoing request. The values are fetched from the
 * two providers each time AddHeaders runs, not when the object is built, so a token renewed
 * between requests is picked up by the next one.
 */
using System.Collections.Generic;
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Multiplayer.Networking
{
    public class AuthedRequestHeaderProvider : WebRequestHeaderProvider
    {
        private readonly AuthedIdentityProvider AuthedIdentityProvider;
        private readonly AuthTokenProvider AuthTokenProvider;
        public AuthedRequestHeaderProvider(AuthedIdentityProvider authedIdentityProvider, AuthTokenProvider authTokenProvider)
        {
            AuthedIdentityProvider = authedIdentityProvider;
            AuthTokenProvider = authTokenProvider;
        }
        private const string AUTH_TOKEN_HEADER_NAME = "PELBERIX-AUTH-TOKEN";
        private const string USER_ID_HEADER_NAME = "PELBERIX-PERSONA-ID";

        public void AddHeaders(Dictionary<string, string> headerDictionary)
        {
            // The indexer overwrites any header already stored under these names, where Add would
            // throw on a duplicate key.
            headerDictionary[AUTH_TOKEN_HEADER_NAME] = AuthTokenProvider.GetCurrentAuthToken();
            headerDictionary[USER_ID_HEADER_NAME] = AuthedIdentityProvider.GetIdentity();
        }
    }
}
