/*
 * Empty Signal subclass; its type alone identifies the event and it carries no data.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    public class ResetPlayerSignal : Signal {}
}
