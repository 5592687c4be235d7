namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// PERCENTAGE is 0, so an unset value of this type reads as a percentage discount.
    /// </summary>
    public enum SnappMarketOrderInvoiceDiscountType
    {
        PERCENTAGE = 0,
        AMOUNT = 1,

        // Name the Business part uses for an order without a discount type; no web API value.
        None = -1
    }
}
