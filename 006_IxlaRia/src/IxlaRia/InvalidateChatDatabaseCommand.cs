/*
 * Clears the chat log database when its signal fires, reaching it through the wrapper's static
 * Instance rather than an injected wrapper.
 */
namespace IxlaRia {
    public class InvalidateChatDatabaseSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class InvalidateChatDatabaseCommand : strange.extensions.command.impl.Command
    {
        public override void Execute()
        {
            ChatLogDatabase chatLogDatabase = IxlaRiaWrapper.Instance.GetChatDatabase();

            if (chatLogDatabase != null) {
                chatLogDatabase.Clear();
            }
        }
    }
}
