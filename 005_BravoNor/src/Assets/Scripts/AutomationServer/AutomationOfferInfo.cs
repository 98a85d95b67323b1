/*
 * Plain data for one store offer: id, quantity, currency and cost for up to two SKUs, plus product
 * type, description and header.
 */
namespace Assets.Scripts.AutomationServer
{
    public class AutomationOfferInfo
    {
        // SKU1 Info
        public string Sku1Id;
        public int Sku1Quantity;
        public string Sku1Currency;
        public int Sku1Cost;

        // Sku2 Info
        public string Sku2Id;
        public int Sku2Quantity;
        public string Sku2Currency;
        public int Sku2Cost;

        // Other Info
        public string ProductType;

        public string Description;
        public string Header;
    }
}
