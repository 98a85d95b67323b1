/*
 * Reconciliation menu view that keeps the base lifecycle unchanged and reports that it cannot be
 * force-closed.
 */
namespace IxlaRia
{
	public class GameIdentityReconciliationMenuView : IdentityReconciliationMenuView
    {
		protected override void Awake()
		{
			base.Awake();
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
		public override bool CanForceClose()
		{
			return false;
		}
    }
}
