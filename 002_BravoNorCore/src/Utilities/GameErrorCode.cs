/*
 * Eight game error codes, numbered 0 (ServerError) through 7 (FULL_DISCONNECTED) by declaration
 * order.
 */
namespace BravoNor.Core.Utilities
{
	public enum GameErrorCode
	{
		ServerError,
		PlayResponseError,
		MESSAGE_POLL_ERROR,
		UNEXPECTED_SERVER_RESPONSE,
		SERVER_CONNECTION_ERROR,
		JSON_DATA_INCOMPLETE_OR_INCORRECT,
		NETWORK_ERROR,
		FULL_DISCONNECTED
	}
}
