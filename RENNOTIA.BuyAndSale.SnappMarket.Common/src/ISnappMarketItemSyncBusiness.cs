/*
 * Business contract for item-sync datasets, plus an existence check by item reference.
 */
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public interface ISnappMarketItemSyncBusiness : IBaseBusiness<DsSnappMarketItemSync>
    {
        bool ExistsByItemRef(int itemRef);
    }
}
