/*
 * A Cancelable that does nothing and never reports retrying; one shared Instance is provided.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class NullCancelable : Cancelable
    {
        public static readonly NullCancelable Instance = new NullCancelable();
        public void Cancel() { }

        public bool IsRetrying
        {
            get
            {
                return false;
            }
        }
    }
}
