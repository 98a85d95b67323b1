/*
 * Reports a pack opening as currency analytics events. When executed with the opened pack
 * injected, it first dispatches one event that debits a single pack of that pack's type. It then
 * dispatches one crediting event for each item in the pack's contents. Each credit event records
 * whether the item is a hero or a card, and carries the player's holding of that item as read from
 * the local inventory when the command runs.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.Inventory;

namespace BravoNor.PackOpening
{
    public class PackOpenedMetricsCommand : HeroesCommand
    {
        [Inject]
        public UnopenedBoosterPack PackThatWasOpened { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public SendCopernicusGameCurrencyEventSignal SendCopernicusGameCurrencyEventSignal { private get; set; }

        /// <summary>
        /// The pack-spent event goes out before the item events, so receivers see the debit first.
        /// </summary>
        public override void Execute()
        {
            DispatchPackOpened(PackThatWasOpened);
            DispatchContentsOfPackReceived(PackThatWasOpened);
        }

        private void DispatchPackOpened(UnopenedBoosterPack packThatWasOpened)
        {
            var packOpenedEvent = new CopernicusGameCurrencyEvent
            {
                Amount = -1,
                Source = CopernicusGameCurrencySource.OpenedPack,
                SubType = packThatWasOpened.PackTypeId,
                Type = CopernicusGameCurrencyType.Pack
            };

            SendCopernicusGameCurrencyEventSignal.Dispatch(packOpenedEvent);
        }

        private void DispatchContentsOfPackReceived(UnopenedBoosterPack packThatWasOpened)
        {
            foreach (var content in packThatWasOpened.Contents)
            {
                SendGameCurrencyEventForItemReceived(content);
            }
        }

        private void SendGameCurrencyEventForItemReceived(BoosterPackContents item)
        {
            var receivedCurrencyEvent = new CopernicusGameCurrencyEvent
            {
                Amount = 1,
                Source = CopernicusGameCurrencySource.OpenedPack,
                SubType = item.Id,
                Type = item.IsHero ? CopernicusGameCurrencyType.Hero : CopernicusGameCurrencyType.Card,
                CurrentBalanceAfterEvent = CurrentBalance(item)
            };

            SendCopernicusGameCurrencyEventSignal.Dispatch(receivedCurrencyEvent);
        }

        /// <summary>
        /// Heroes are looked up by their string id, while cards are looked up by the id parsed as
        /// an integer. A card item's Id must therefore be a numeric string, or int.Parse throws
        /// FormatException.
        /// </summary>
        private int CurrentBalance(BoosterPackContents item)
        {
            return item.IsHero
                ? PlayerInventoryUtility.GetHeroInventoryCount(item.Id, PlayerInventoryHolder.GetLocalPlayerInventory().Heroes)
                : PlayerInventoryUtility.GetCardInventoryCount(int.Parse(item.Id), PlayerInventoryHolder.GetLocalPlayerInventory().Cards);
        }
    }
}
