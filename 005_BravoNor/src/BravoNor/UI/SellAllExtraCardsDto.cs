/*
 * Request body the recycle mediator posts: card id strings mapped to the number of copies to sell.
 */
using System.Collections.Generic;

namespace BravoNor.UI
{
  public class SellAllExtraCardsDto
  {
    public Dictionary<string, int> cards = new Dictionary<string, int>();
  }
}
