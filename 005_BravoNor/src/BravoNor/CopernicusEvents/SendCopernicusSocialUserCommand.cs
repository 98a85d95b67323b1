/*
 * Sends social user telemetry events through the shared base command, named "SocialUser".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusSocialUserCommand : SendCopernicusEventCommand<CopernicusSocialUserEvent>
	{
		protected override string EventName
		{
			get { return "SocialUser"; }
		}
	}
}
