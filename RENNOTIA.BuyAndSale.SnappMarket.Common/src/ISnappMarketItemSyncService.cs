/*
 * Service contract that reads SnappMarket items and pushes the selected sync rows, reporting
 * per-barcode outcomes in the result.
 */
using System.Collections.Generic;
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public interface ISnappMarketItemSyncService : IBaseService
    {
        List<SnappMarketItemInfo> GetItems();
        SnappMarketSyncResult SyncSnappItems(DsSnappMarketItemSync dataset, IList<SnappMarketItemSyncRow> selectedRows);
    }
}
