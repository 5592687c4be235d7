/*
 * Payment types for SnappMarket orders, with PascalCase aliases that share the same numeric
 * values.
 */
namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public enum SnappMarketOrderInvoicePaymentType
    {
        NONE = 0,
        CASH = 1,
        CREDIT = 2,
        ONLINE = 3,
        POS = 4,

        // Names the Business part uses.
        None = NONE,
        Cash = CASH
    }
}
