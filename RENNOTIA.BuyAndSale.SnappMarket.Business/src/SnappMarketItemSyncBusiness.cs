/*
 * Answers whether a sync record exists for an item reference. It fetches rows filtered on ItemRef
 * through the DAO and ignores rows marked deleted.
 */
using System.Data;
using System.Linq;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.DAL;
using RENNOTIA.BuyAndSale.SnappMarket.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public class SnappMarketItemSyncBusiness : BaseBusiness<DsSnappMarketItemSync, SnappMarketItemSyncDAO>, ISnappMarketItemSyncBusiness
    {
        public bool ExistsByItemRef(int itemRef)
        {
            FetchEffect effect = new FetchEffect().AddFilter(new SimpleFilter(
                SnappMarketItemSyncDataTable.ItemRefColumnName,
                SimpleFilterCondition.EqualTo,
                itemRef));

            DsSnappMarketItemSync ds = DAO.FetchByEffect(effect);
            // A null dataset, or one holding only Deleted rows, gives false; several live matches
            // still give true.
            return ds != null && ds.SnappMarketItemSync.Any(r => r.RowState != DataRowState.Deleted);
        }
    }
}
