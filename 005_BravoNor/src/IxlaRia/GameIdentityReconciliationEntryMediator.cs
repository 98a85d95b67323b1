/*
 * Binds GameIdentityReconciliationEntryView through the generic base mediator, adding no behavior
 * of its own.
 */
namespace IxlaRia
{
	public class GameIdentityReconciliationEntryMediator : BaseIdentityReconciliationEntryMediator<GameIdentityReconciliationEntryView>
	{
	}
}
