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
        PICKUP = 3,

        // Names the Business part uses; the last two have no web API value.
        None = NONE,
        DelvieryOrder = DELIVERY,
        PickupByClient = PICKUP,
        PayInOfficeOrder = -1,
        OnlineTransferOrder = -2
    }
}
