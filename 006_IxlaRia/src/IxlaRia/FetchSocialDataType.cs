/*
 * Kinds of social data to fetch; FRIENDS is value 0, the default.
 */
namespace IxlaRia
{
	public enum FetchSocialDataType
	{
		FRIENDS,
		UNKNOWN,
	}
}
