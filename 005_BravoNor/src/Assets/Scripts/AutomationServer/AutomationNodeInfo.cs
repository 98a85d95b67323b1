/*
 * Holds one progression node for automation: its id, order, faction, and an FTUE flag that starts
 * false.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationNodeInfo
	{
        public int Order;
		public string Id;
		public bool IsFTUE;
        public string Faction;

		public AutomationNodeInfo(string id, int order, string faction)
        {
            Order = order;
			Id = id;
			IsFTUE = false;
            Faction = faction;
		}
	}
}
