namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// PERCENTAGE is 0, so an unset value of this type reads as a percentage discount.
    /// </summary>
    public enum SnappMarketOrderInvoiceDiscountType
    {
        PERCENTAGE = 0,
        AMOUNT = 1
    }
}
