/*
 * Clears all player prefs but keeps the saved log levels: they are read before DeleteAll and saved
 * again after it, since DeleteAll would otherwise lose them. A new identifier is then generated,
 * and IdentityChangedSignal is dispatched last so listeners see the new identity.
 */
using BravoNor.Identity;
using BravoNor.Engine;
using BravoNor.Application;

namespace BravoNor.Utilities
{
    public class ResetPlayerFromEditorCommand : HeroesCommand
    {
        [Inject]
        public UnityEditorIdentityGenerator UnityEditorIdentityGenerator { private get; set; }

        [Inject]
        public IdentityChangedSignal IdentityChangedSignal { private get; set; }

        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        [Inject]
        public LogLevelChanger ChannelLogger {private get; set;}

        public override void Execute()
        {
            var logLevels = ChannelLogger.GetSavedLogLevels();
            PlayerPrefsProvider.DeleteAll();
            ChannelLogger.SetAndSaveLogLevels(logLevels);

            UnityEditorIdentityGenerator.GenerateNewIdentifier();
            IdentityChangedSignal.Dispatch();
        }
    }
}
