/*
 * Mediates GameIdentityReconciliationMenuView through the generic base menu mediator, adding no
 * behavior of its own.
 */
namespace IxlaRia
{
	public class GameIdentityReconciliationMenuMediator : BaseIdentityReconciliationMenuMediator<GameIdentityReconciliationMenuView>
	{
	}
}
