/*
 * Lists log levels in rising severity, from Verbose to Error.
 */
namespace Carrot
{
	public enum CarrotLogVerbosity
	{
		Verbose,
		Debug,
		Info,
		Warn,
		Error
	}
}
