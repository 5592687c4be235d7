/*
 * Data-access type for item sync rows; it adds nothing to its base.
 */
using RENNOTIA.BuyAndSale.SnappMarket.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public class SnappMarketItemSyncDAO : DsSnappMarketItemSyncBaseDAO
    {
    }
}
