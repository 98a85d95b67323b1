/*
 * Sets a card view's playable flag from the current input state: left untouched while observing,
 * taken from the play cache while a card is being selected to play, and set to false in every
 * other state.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardPlayabilitySetter
    {
        [Inject]
        public GameInputStateHolder InputState { private get; set; }

        [Inject]
        public PlayCache PlayCache { private get; set; }

        public void SetCardPlayability(CardView card)
        {
            if(InputState.GameInputState == GameInputState.Observing)
            {
                return;
            }

            if(InputState.GameInputState == GameInputState.SelectCardToPlayActive)
            {
                List<Play> plays = PlayCache.GetPlaysForCard(card.GetCardEntityId());
                // Only a null result means no plays; an empty list still counts as playable.
                var isPlayable = null != plays;

                card.SetPlayable(isPlayable);
            }
            else
            {
                card.SetPlayable(false);
            }
        }
    }
}
