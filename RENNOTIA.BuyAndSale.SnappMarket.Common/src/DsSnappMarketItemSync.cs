/*
 * Defines a typed dataset with a single item-sync table, plus the default UI view that lists that
 * table's rows. The dataset builds and registers its table in the constructor. It creates the view
 * only when DefaultView is first read, and each GetList call on the view reloads every row through
 * the business service.
 */
using System;
using System.Data;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    using RENNOTIA.Framework.Service;

    public class SnappMarketItemSyncDefaultUIView
        : DataTableUIView<DsSnappMarketItemSync, SnappMarketItemSyncDataTable, SnappMarketItemSyncRow>
    {
        /// <summary>
        /// Each call fetches every item-sync row through the business service.
        /// </summary>
        public override System.Collections.Generic.List<SnappMarketItemSyncRow> GetList()
        {
            // Cast turns the untyped Rows collection into typed rows, and ToList builds a new list
            // on every call, so the caller holds the rows of that one fetch.
            return
             System.Linq.Enumerable.ToList(
             System.Linq.Enumerable.Cast<SnappMarketItemSyncRow>(
             ServiceFactory.Create<ISnappMarketItemSyncBusiness>().FetchAll().SnappMarketItemSync.Rows));
        }
    }

    /// <summary>
    /// One-table dataset of the shop's items as synced with the marketplace.
    /// </summary>
    public class DsSnappMarketItemSync : BaseDataSet
    {
        /// <summary>
        /// Stays null until DefaultView is first read, then that one view is reused for the life of
        /// this dataset instance.
        /// </summary>
        private BaseUIView defaultView;

        public DsSnappMarketItemSync()
        {
            // InitClass runs between BeginInit and EndInit, so the SnappMarketItemSync property is
            // set and its table added before the constructor returns.
            BeginInit();
            InitClass();
            EndInit();
        }

        public SnappMarketItemSyncDataTable SnappMarketItemSync { get; private set; }

        /// <summary>
        /// The single table is the master table, since the dataset has no child tables.
        /// </summary>
        public override DataTable MasterDataTable
        {
            get
            {
                return SnappMarketItemSync;
            }
        }

        public override BaseUIView DefaultView
        {
            get
            {
                if ((defaultView == null))
                {
                    this.defaultView = new SnappMarketItemSyncDefaultUIView();
                }
                return this.defaultView;
            }
        }

        protected override void InitClass()
        {
            this.DataSetName = "DsSnappMarketItemSync";
            this.Namespace = "http://tempuri.org/DsSnappMarketItemSync.xsd";
            this.Prefix = "";
            // Constraints are enforced by default; the DAO loaders switch them off while filling
            // and back on afterwards.
            this.EnforceConstraints = true;

            this.SnappMarketItemSync = new SnappMarketItemSyncDataTable();
            base.Tables.Add(this.SnappMarketItemSync);
        }
    }
}
