namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// Explicit values: renumbering changes what any stored or exchanged number means.
    /// </summary>
    public enum SnappMarketOrderCouponRewardType
    {
        NONE = 0,
        EXTRA_ITEM = 1,
        FREE_DELIVERY_FEE = 2,
        TOTAL_DISCOUNT = 3,
        PACKAGING_REWARD = 4,
        DELIVERY_FEE = 5,

        // Names the Business part uses; ShowOnly (a reward that is only shown) has no web API value.
        None = NONE,
        ShowOnly = -1
    }
}
