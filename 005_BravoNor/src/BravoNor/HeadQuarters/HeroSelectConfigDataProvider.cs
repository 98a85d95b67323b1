/*
 * Answers hero-select questions from the current node's player config, which is captured once in
 * the constructor, and falls back to the player's saved selection in GameConfig. The hero id falls
 * back only when the node gives null, and the deck id falls back for an empty string as well. The
 * deck name always comes from GameConfig, and the faction has no fallback.
 */
using System;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Game;

namespace BravoNor.HeadQuarters
{
    public class HeroSelectConfigDataProvider : ConfigDataProvider
    {
        private NodeConfig NodeConfig;
        private readonly CurrentNodeConfigGrabber Grabber;
        private readonly GameConfig Config;

        public HeroSelectConfigDataProvider(CurrentNodeConfigGrabber grabber, GameConfig config)
        {
            this.Grabber = grabber;
            this.Config = config;
            this.LoadStartingConfiguration();
        }

        private void LoadStartingConfiguration()
        {
            this.NodeConfig = this.Grabber.GrabCurrentConfig();
        }

        public string GetHeroId()
        {
            return this.NodeConfig.PlayerConfig.HeroId ?? Config.PlayerSelectionData.HeroId;
        }

        public FactionType GetFaction()
        {
            return this.NodeConfig.PlayerConfig.Parameters.Faction;
        }

        public string GetDeckId()
        {
            return !String.IsNullOrEmpty(this.NodeConfig.PlayerConfig.DeckId) ? this.NodeConfig.PlayerConfig.DeckId : Config.PlayerSelectionData.DeckId;
        }

        public string GetDeckName()
        {
            return Config.PlayerSelectionData.DeckName;
        }
    }
}
