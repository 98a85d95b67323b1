/*
 * Declares three parameterless signal types with no members, which differ only by type so each can
 * be bound separately.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class AutoBuildDeckQuestSignal : Signal
    {}

    public class SaveTeamQuestSignal : Signal
    {}

    public class EditPowerQuestSignal : Signal
    {}
}
