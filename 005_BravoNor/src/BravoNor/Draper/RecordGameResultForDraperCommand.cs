/*
 * Abstract base for commands that record a finished game. Subclasses call RecordGameResult with
 * the outcome. That call updates the consecutive win/loss counters, adds to the faction win totals
 * on a win, and tags PvP completions on the user service.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using strange.extensions.command.impl;

namespace BravoNor.Draper
{
    public abstract class RecordGameResultForDraperCommand : HeroesCommand
    {
        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public ConsecutiveWinLossUpdaterFactory ConsecutiveWinLossUpdaterFactory { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        protected RecordGameResultForDraperCommand() : base()
        {
        }

        /// <summary>
        /// A new updater is created from the factory on each call.
        /// </summary>
        protected virtual void RecordGameResult(bool didWin)
        {
            ConsecutiveWinLossUpdaterInterface updater = ConsecutiveWinLossUpdaterFactory.CreateConsecutiveWinLossUpdater();

            if (didWin)
                updater.RecordWin();
            else
                updater.RecordLoss();

            if (didWin)
                RecordTotalWinsForFaction();

            // A PvP game, won or lost, adds to the PvP games completed (the gameplay telemetry's
            // lifetime count).
            if (MatchType.IsPvp())
            {
                UserService.Tag(UserTag.NUM_PVP_COMPLETES, 1);
                UserService.Save();
            }
        }

        /// <summary>
        /// Adds one to PLANTS_WON or ZOMBIES_WON depending on the local player's side, then saves.
        /// A PvP win therefore saves twice: once here and once for the PvP tag.
        /// </summary>
        private void RecordTotalWinsForFaction()
        {
            UserTag tag = DidPlayAsPlants ? UserTag.PLANTS_WON : UserTag.ZOMBIES_WON;
            UserService.Tag(tag, 1);
            UserService.Save();
        }

        private bool DidPlayAsPlants
        {
            get { return GameModel.IsLocalPlayerPlants(); }
        }
    }
}
