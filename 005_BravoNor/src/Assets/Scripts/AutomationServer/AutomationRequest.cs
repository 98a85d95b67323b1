
/*
 * Each automation request reports its kind as an AutomationRequestType value.
 */
namespace Assets.Scripts.AutomationServer {
	public interface AutomationRequest {
		AutomationRequestType GetRequestType();
	}
}
