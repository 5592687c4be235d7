namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// NONE is 0, so an unset value reads as NONE.
    /// </summary>
    public enum SnappMarketOrderInvoiceExpeditionType
    {
        NONE = 0,
        ZF_EXPRESS = 1,
        DELIVERY = 2,
        PICKUP = 3
    }
}
