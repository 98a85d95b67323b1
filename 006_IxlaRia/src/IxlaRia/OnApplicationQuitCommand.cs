/*
 * On quit, only writes a log line; no other work happens.
 */
using strange.extensions.command.impl;
using IxlaRia;

namespace IxlaRia
{
    public class OnApplicationQuitCommand : Command
    {
        public override void Execute()
        {
            IxlaRiaLog.Log("Appliction Quit");
        }
    }
}
