/*
 * Names one progression track and its type. The node list starts empty so callers can append
 * AutomationNodeInfo entries.
 */
using System.Collections.Generic;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationProgressionInfo
    {
        public string Name;
        public string Type;

        public List<AutomationNodeInfo> NodeInfo;

		public AutomationProgressionInfo(string name, string type)
        {
            Name = name;
            Type = type;
            NodeInfo = new List<AutomationNodeInfo>();
		}
	}
}
