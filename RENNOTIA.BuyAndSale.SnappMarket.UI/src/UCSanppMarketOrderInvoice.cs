/*
 * Shows one SnappMarket order with no way to save it, and fills each order line with local item
 * data: a title, a sale fee and a stock quantity. Whenever the current entity is set, the fill is
 * queued to run after the control has a handle. It then matches each line's barcode to an item and
 * loads sale prices for all matched items in one call. It loads stock in one more call, keyed by
 * item and purchase price. The filled values are then accepted so they do not count as user edits.
 * After a reject, pick or accept action the whole entity is fetched again, which starts the same
 * fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.BasicData.SalesBasicData.Common.ItemStockSummary;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Controls;
using RENNOTIA.Controls.UI;
using RENNOTIA.Controls.UI.Report;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI.Theme;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    public partial class UCSanppMarketOrderInvoice : UCSanppMarketOrderInvoiceBase
    {
        /// <summary>
        /// The action keys compared in UCSanppMarketOrderInvoice_AfterActionExecution; a match
        /// reloads the order.
        /// </summary>
        private const string RejectKeyAction = "BuyAndSale.SnappMarket.DsSnappMarketOrderInvoice.Reject";
        private const string AcceptKeyAction = "BuyAndSale.SnappMarket.DsSnappMarketOrderInvoice.Accept";
        private const string PickKeyAction = "BuyAndSale.SnappMarket.DsSnappMarketOrderInvoice.Pick";

        public UCSanppMarketOrderInvoice() { }

        public UCSanppMarketOrderInvoice(int id, bool readOnly) : base(id, readOnly) { }

        public UCSanppMarketOrderInvoice(DsSnappMarketOrderInvoice dataset, bool readOnly) : base(dataset, readOnly)
        { }

        /// <summary>
        /// base.Init runs before InitializeComponent. Both save actions are hidden and disabled,
        /// and AllowEdit False keeps the grid read-only even though EditMode is on.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            InitializeComponent();
            Text = @"سفارش اسنپ‌ماركت";
            acSave.Visible = false;
            acSave.Enabled = false;
            acSaveClose.Visible = false;
            acSaveClose.Enabled = false;
            grdSnappInvoiceOrderItem.EditMode = EditMode.EditOn;
            grdSnappInvoiceOrderItem.AllowEdit = InheritableBoolean.False;
            AfterCurrentEntityIsSet += UCSanppMarketOrderInvoice_AfterCurrentEntityIsSet;
            AfterActionExecution += UCSanppMarketOrderInvoice_AfterActionExecution;
            BeforeReportShow += UCSanppMarketOrderInvoice_BeforeReportShow;
        }

        private void UCSanppMarketOrderInvoice_AfterCurrentEntityIsSet(object sender, EventArgs e)
        {
            QueueFillOrderItemDashtInfo();
        }

        /// <summary>
        /// With a handle, BeginInvoke posts the fill to the message queue and it runs later on the
        /// UI thread. Without one, a Load handler is added that removes itself on first run, so it
        /// fills only once.
        /// </summary>
        private void QueueFillOrderItemDashtInfo()
        {
            if (DesignMode || CurrentEntity?.SnappMarketOrderInvoiceItem == null)
                return;

            if (IsHandleCreated)
                BeginInvoke(new Action(DoFillOrderItemDashtInfo));
            else
            {
                Load += OnLoad;
            }

            return;

            void OnLoad(object _, EventArgs __)
            {
                Load -= OnLoad;
                DoFillOrderItemDashtInfo();
            }
        }

        /// <summary>
        /// The order matters here: if changes were accepted before filling, the filled columns
        /// would leave rows Modified and the entity would look changed.
        /// </summary>
        private void DoFillOrderItemDashtInfo()
        {
            FillOrderItemDashtInfo();
            AcceptDashtInfoChanges();
        }

        private void UCSanppMarketOrderInvoice_BeforeReportShow(object sender, ReportEventArgs e)
        {
            e.DataSet = CurrentEntity;
            e.ShowFilter = false;
        }

        /// <summary>
        /// Only Modified rows are accepted, so Added rows stay Added. ResetDataChanged then clears
        /// the entity's changed flag.
        /// </summary>
        private void AcceptDashtInfoChanges()
        {
            if (CurrentEntity?.SnappMarketOrderInvoiceItem == null) return;

            foreach (var row in CurrentEntity.SnappMarketOrderInvoiceItem)
            {
                if (row.RowState == System.Data.DataRowState.Modified)
                    row.AcceptChanges();
            }
            CurrentEntity.ResetDataChanged();
        }

        /// <summary>
        /// Works in three passes over the live rows: match barcodes, then prices, then stock. A row
        /// whose barcode matches no item has its title, fee and stock cleared. When no row matches,
        /// the grid is only refreshed.
        /// </summary>
        private void FillOrderItemDashtInfo()
        {
            if (CurrentEntity?.SnappMarketOrderInvoiceItem == null || CurrentEntity.SnappMarketOrderInvoice == null || CurrentEntity.SnappMarketOrderInvoice.Count == 0)
                return;

            // The lines below call HasValue on these values. With no sales type, FeeDasht stays
            // null; a stock id that is missing or not positive skips the stock lookup.
            var salesTypeId = ConfigurationService.GetConfigurationValue("SnappMarketSalesType").AsInt();
            var stockId = ConfigurationService.GetConfigurationValue("SnappMarketStock").AsInt();

            var orderItems = CurrentEntity.SnappMarketOrderInvoiceItem
                .Where(i => i.RowState != System.Data.DataRowState.Deleted)
                .ToList();

            if (orderItems.Count == 0)
                return;

            var resolvedLines = new List<ResolvedOrderItemLine>();
            foreach (var orderItem in orderItems)
            {
                if (!IsLiveOrderItemRow(orderItem))
                    continue;

                if (!SnappMarketOrderItemHelper.TryFindItemByBarcode(orderItem.Barcode, out var item, out var itemSubUnit))
                {
                    ClearDashtInfo(orderItem);
                    continue;
                }

                resolvedLines.Add(new ResolvedOrderItemLine { OrderItem = orderItem, Item = item, ItemSubUnit = itemSubUnit });
            }

            if (resolvedLines.Count == 0)
            {
                if (grdSnappInvoiceOrderItem.IsHandleCreated)
                    grdSnappInvoiceOrderItem.Refresh();
                return;
            }

            // One price fetch for all items: lines for items 5, 5 and 7 send [5, 7].
            var itemIds = resolvedLines.Select(l => l.Item.ItemID).Distinct().ToArray();
            var itemSalePrices = ServiceFactory.Create<IItemSalePriceBusiness>().FetchByItems(itemIds, false).ItemSalePrice;
            var quantityLookups = new List<(int ItemID, decimal? Price)>();

            foreach (var line in resolvedLines)
            {
                if (!IsLiveOrderItemRow(line.OrderItem))
                    continue;

                line.OrderItem.TitleDasht = line.Item.Title;

                // When no price resolves, the old fee and stock are cleared. The line is still
                // queued for stock with a null purchase price.
                if (!SnappMarketOrderItemHelper.TryResolveItemSalePrice(
                        line.Item,
                        line.ItemSubUnit,
                        line.OrderItem.FeeSnappMarket,
                        salesTypeId,
                        itemSalePrices,
                        out var resolvedPrice))
                {
                    line.ItemSalePrice = null;
                    line.PurchasePrice = null;
                    line.OrderItem.FeeDasht = null;
                    line.OrderItem.Stock = null;
                }
                else
                {
                    line.ItemSalePrice = resolvedPrice;
                    // Only items traced on purchase price carry it. For other items the stock key
                    // is (ItemID, null), so their stock is not split by price.
                    line.PurchasePrice = line.Item.TracingOnPurchasePrice ? resolvedPrice.PurchasePrice : null;
                    line.OrderItem.FeeDasht = salesTypeId.HasValue ? resolvedPrice.GetSalePrice(salesTypeId.Value) : null;
                }

                quantityLookups.Add((line.Item.ItemID, line.PurchasePrice));
            }

            // Distinct keeps the stock query to one entry per (ItemID, PurchasePrice) pair. For
            // example, two lines for item 5 at price 1000 give one key.
            var realQuantityByPrice = stockId.HasValue && stockId.Value > 0 && quantityLookups.Count > 0
                ? ServiceFactory.Create<IItemStockSummaryBusiness>().GetItemRealQuantityByPrice(
                    quantityLookups.Distinct().ToList(),
                    EnvironmentHelper.CurrentFiscalPeriod.FiscalPeriodID,
                    stockId.Value,
                    DateTime.Now)
                : null;

            // When no stock lookup was made, the loop stops at once and Stock keeps whatever value
            // the row already had.
            foreach (var line in resolvedLines)
            {
                if (realQuantityByPrice == null)
                    break;

                if (IsLiveOrderItemRow(line.OrderItem) &&
                    realQuantityByPrice.TryGetValue((line.Item.ItemID, line.PurchasePrice), out var mainUnitStock))
                {
                    // The stock comes back in the item's main unit and is converted to the unit
                    // the line was ordered in.
                    line.OrderItem.Stock = SnappMarketOrderItemHelper.ConvertMainUnitQuantityToOrderUnit(mainUnitStock, line.ItemSubUnit);
                }
            }

            if (grdSnappInvoiceOrderItem.IsHandleCreated)
                grdSnappInvoiceOrderItem.Refresh();

        }

        /// <summary>
        /// Fields of a Deleted row cannot be read through its current version, and Detached rows
        /// are no longer in the table, so both are skipped.
        /// </summary>
        private static bool IsLiveOrderItemRow(SnappMarketOrderInvoiceItemRow orderItem)
        {
            return orderItem != null
                   && orderItem.RowState != System.Data.DataRowState.Deleted
                   && orderItem.RowState != System.Data.DataRowState.Detached;
        }

        private static void ClearDashtInfo(SnappMarketOrderInvoiceItemRow orderItem)
        {
            if (!IsLiveOrderItemRow(orderItem))
                return;

            orderItem.TitleDasht = null;
            orderItem.FeeDasht = null;
            orderItem.Stock = null;
        }

        /// <summary>
        /// The handler can run after the control is closed, so a disposed control stops here. The
        /// order is fetched again by the id of its first header row.
        /// </summary>
        private void UCSanppMarketOrderInvoice_AfterActionExecution(object sender, ActionExecutionArgs e)
        {
            if (IsDisposed)
                return;

            if (e?.Key?.Equals(RejectKeyAction) == true
                || e?.Key?.Equals(PickKeyAction) == true
                || e?.Key?.Equals(AcceptKeyAction) == true)
            {
                if (CurrentEntity?.SnappMarketOrderInvoice?.Count > 0)
                    RefetchEntity(CurrentEntity.SnappMarketOrderInvoice[0].SnappMarketOrderInvoiceID);
            }
        }

        /// <summary>
        /// Per-line working record carried across the price and stock passes, so the barcode match
        /// is done only once.
        /// </summary>
        private sealed class ResolvedOrderItemLine
        {
            public SnappMarketOrderInvoiceItemRow OrderItem { get; set; }
            public ItemRow Item { get; set; }
            public ItemSubUnitRow ItemSubUnit { get; set; }
            public ItemSalePriceRow ItemSalePrice { get; set; }
            public decimal? PurchasePrice { get; set; }
        }

        /// <summary>
        /// The phone value is kept out of the general label list and themed through FarLabels
        /// instead, to match its left-to-right, far-aligned setup.
        /// </summary>
        public override SgLabel[] SgLabels => base.SgLabels.Where(l => l != lblPhoneValue).ToArray();

        [Themeable("SgLabelTextFar")]
        public SgLabel[] FarLabels => new[]
        {
            lblPhoneValue
        };
    }
}
