/*
 * Creates the frame view for a given card's data.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
namespace BravoNor.Game
{
	public interface CardFrameViewCreatorInterface
    {
		CardFrameView CreateFrameView(CardData cardData);
	}
}
