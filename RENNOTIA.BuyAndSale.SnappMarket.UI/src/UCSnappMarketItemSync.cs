/*
 * A Windows Forms control for syncing local goods with an online marketplace. Each row shows the
 * local sale price and the stock in one configured store next to the marketplace's price, stock,
 * discount and active flag. The constructor checks the fiscal period and the barcode setting,
 * loads the ids of items that have stock, then LoadData fills the shared price and stock caches
 * that SetItemPrice and SetStock read for every row. Fetching marketplace data matches rows by
 * barcode, adds active marketplace-only items and unlocks editing. Sending passes the whole
 * dataset and the checked rows to the sync service.
 */
#region Name Space
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.BasicData.SalesBasicData.Common.ItemStockSummary;
using RENNOTIA.BasicData.SalesBasicData.Common.ItemUnit;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.Controls;
using RENNOTIA.Controls.General;
using RENNOTIA.Controls.List;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Caching;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.FiscalPeriod;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.Messaging.Message;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework.Vouchers;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.UI {

    public class UCSnappMarketItemSync : UCSnappMarketItemSyncBase {

        #region Fields

        /// <summary>
        /// Current screen state. It is written only by SetFormState, which also switches grid
        /// editing and the add, remove and send buttons to match it.
        /// </summary>
        private FormSyncState _formState;
        /// <summary>
        /// Backing field of CurrentEntity. Assign through the property so bindingSource follows the
        /// new dataset.
        /// </summary>
        private DsSnappMarketItemSync _currentEntity;
        /// <summary>
        /// Backing fields for the five service properties below. Each property creates its service
        /// through ServiceFactory on first read and reuses it for the life of the control.
        /// </summary>
        private IItemSalePriceBusiness _itemSalePriceBusiness;
        private IItemStockSummaryBusiness _itemStockSummaryBusiness;
        private IItemUnitBusiness _itemUnitBusiness;
        private ISnappMarketItemSyncService _snappItemSyncService;
        private ISnappMarketItemSyncBusiness _snappItemSyncBusiness;
        /// <summary>
        /// Progress form shown while selected items are filled in. The progress thread writes it
        /// and the UI thread reads it, so every access goes through _itemSelectionProgressLock.
        /// </summary>
        private FrmWaitingInsertItemsProcess _itemSelectionProgressForm;
        private readonly object _itemSelectionProgressLock = new object();
        /// <summary>
        /// Backing fields for the item and unit selectors. They are built on first use by SltItem
        /// and SltUnit.
        /// </summary>
        private SgSelector _sltItem;
        private SgSelector _sltUnit;

        /// <summary>
        /// Designer-created container and controls. InitializeComponent creates, lays out and wires
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SgPanel pnlMain;
        protected System.Windows.Forms.BindingSource bindingSource;
        private SgPanel PnlItems;
        private SgPanel PnlActions;
        private SgGrid grdItems;
        private SgButton btnGetSnappInfo;
        private SgButton btnSendData;
        private SgToolStrip tsGrid;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.ToolStripButton btnRemoveItem;
        private SgPanel pnlTop;
        private SgLabel lblStatus;
        private SgErrorProvider erpSnappMarket;
        private System.Windows.Forms.ToolStripButton btnColumnAutoSize;
        private System.Windows.Forms.ToolStripButton btnRefresh;

        #endregion

        #region Properties

        /// <summary>
        /// The setter also rebinds bindingSource. The grid and the error provider, both bound to
        /// it, then show the new dataset.
        /// </summary>
        private DsSnappMarketItemSync CurrentEntity {
            get { return _currentEntity; }
            set {
                _currentEntity = value;
                bindingSource.DataSource = _currentEntity;
            }
        }
        /// <summary>
        /// Created on first read through ServiceFactory and cached. The next four properties follow
        /// the same pattern.
        /// </summary>
        private IItemSalePriceBusiness ItemSalePriceBusiness {
            get {
                if (_itemSalePriceBusiness == null) {
                    _itemSalePriceBusiness = ServiceFactory.Create<IItemSalePriceBusiness>();
                }
                return _itemSalePriceBusiness;
            }
        }
        private IItemStockSummaryBusiness ItemStockSummaryBusiness {
            get {
                if (_itemStockSummaryBusiness == null) {
                    _itemStockSummaryBusiness = ServiceFactory.Create<IItemStockSummaryBusiness>();
                }
                return _itemStockSummaryBusiness;
            }
        }
        private IItemUnitBusiness ItemUnitBusiness {
            get {
                if (_itemUnitBusiness == null) {
                    _itemUnitBusiness = ServiceFactory.Create<IItemUnitBusiness>();
                }
                return _itemUnitBusiness;
            }
        }
        private ISnappMarketItemSyncService SnappItemSyncService {
            get {
                if (_snappItemSyncService == null) {
                    _snappItemSyncService = ServiceFactory.Create<ISnappMarketItemSyncService>();
                }
                return _snappItemSyncService;
            }
        }
        private ISnappMarketItemSyncBusiness SnappItemSyncBusiness {
            get {
                if (_snappItemSyncBusiness == null) {
                    _snappItemSyncBusiness = ServiceFactory.Create<ISnappMarketItemSyncBusiness>();
                }
                return _snappItemSyncBusiness;
            }
        }
        /// <summary>
        /// Price rows for the items in the grid. LoadData and btnRefresh_Click replace the whole
        /// set, and AddItemPriceAndStockCache merges in rows for items added later. SetItemPrice,
        /// CreatePricesComboBox and ProcessSelectedItems read it.
        /// </summary>
        private DsItemSalePrice ItemSalePrices {
            get;
            set;
        }
        /// <summary>
        /// A null purchase price in the key stands for stock not split by purchase price.
        /// </summary>
        private Dictionary<(int ItemRef, decimal? PurchasePrice), decimal> ItemAvailableStock {
            get;
            set;
        }
        /// <summary>
        /// Ids of items with positive quantity in the configured store. The constructor fills the
        /// set once, and SltItem_ClientSideFilter reads it.
        /// </summary>
        private HashSet<int> SnappStockAvailableItemRefs {
            get;
            set;
        }
        /// <summary>
        /// Multi-select goods selector used as the editor of the code cell. It is displayed and
        /// searched by item code, and its list passes through SltItem_ClientSideFilter. Choices go
        /// to sltItem_RecordSelected.
        /// </summary>
        private SgSelector SltItem {
            get {
                if (_sltItem == null) {
                    _sltItem = new SgSelector {
                        IsMultiSelect = true,
                        UIView = new ItemListUIView(ItemType.Goods) {
                            ClientSideFilter = SltItem_ClientSideFilter
                        },
                        DisplayMember = ItemDataTable<ItemRow>.CodeColumnName,
                        SearchMember = ItemDataTable<ItemRow>.CodeColumnName
                    };
                    _sltItem.RecordSelected += sltItem_RecordSelected;
                }
                return _sltItem;
            }
        }
        /// <summary>
        /// Created without a view. SetSltUnitUIView assigns a view for the row's item each time the
        /// unit cell is edited.
        /// </summary>
        private SgSelector SltUnit {
            get {
                if (_sltUnit == null) {
                    _sltUnit = new SgSelector();
                    _sltUnit.RecordSelected += sltUnit_RecordSelected;
                }
                return _sltUnit;
            }
        }
        /// <summary>
        /// Read by the selector handlers and the discount editor to find the row being edited.
        /// </summary>
        private SnappMarketItemSyncRow CurrentItem {
            get {
                // Null when there is no current grid row or it is not a sync row.
                if (grdItems.CurrentRow == null || grdItems.CurrentRow.DataRow == null) {
                    return null;
                }
                return (grdItems.CurrentRow.DataRow as DataRowView)?.Row as SnappMarketItemSyncRow;
            }
        }
        private int DefaultSnappStockId {
            // Throws when the marketplace stock setting is missing, which stops loading at the
            // first stock query.
            get {
                return ConfigurationService.GetConfigurationValue("SnappMarketStock").AsInt() ??
                    throw new SgException(SnappMarketUIMessage.SetDeafaultStock);
            }
        }
        private int DefaultSnappSaleType {
            get {
                // A missing sale type setting falls back to 0.
                return ConfigurationService.GetConfigurationValue("SnappMarketSalesType").AsInt() ?? 0;
            }
        }
        #endregion

        #region Ctor

        public UCSnappMarketItemSync() {
            // Init must come first: it creates bindingSource, which the CurrentEntity setter
            // writes to.
            Init();
            CurrentEntity = new DsSnappMarketItemSync();
 
            // Returns before any configuration or data access so the designer can host the
            // control.
            if (DesignMode) {
                return;
            }

            // Local date and time. Only the date part is compared with the fiscal period bounds.
            var todayDate = DateTime.Now;
            var currentFiscalPeriod = EnvironmentHelper.CurrentFiscalPeriod;
            // The screen only opens when today falls inside the current fiscal period, since stock
            // is read for that period as of now.
            if (todayDate.Date < currentFiscalPeriod.StartDate.Date || todayDate.Date > currentFiscalPeriod.EndDate.Date) {
                throw new SgException(SnappMarketUIMessage.CurrentDateNotInFiscalPeriod);
            }

            // Setting not set counts as 1. Any other value stops the screen, because marketplace
            // rows are matched to local rows by barcode below.
            var allowRepeatBarcode = ConfigurationService.GetConfigurationValue("RepeatedBarcodeControlState").AsInt() ?? 1;
            if(allowRepeatBarcode != 1) {
                throw new SgException(SnappMarketUIMessage.DuplicateBarcodeCheckShouldBeOn);
            }

            // Must run before any item selection. SltItem_ClientSideFilter only offers items with
            // positive quantity in the marketplace stock as loaded here. btnRefresh does not
            // reload this set.
            LoadSnappStockAvailableItems();
            LoadData();
        }
        /// <summary>
        /// Queries quantities for the single configured store and keeps only items with Quantity
        /// above 0. Items at zero or below cannot be picked in the item selector. Reading
        /// DefaultSnappStockId throws when the store setting is missing.
        /// </summary>
        private void LoadSnappStockAvailableItems() {
            var itemQuantities = ItemStockSummaryBusiness.FetchItemQuantities(new[] { DefaultSnappStockId });
            SnappStockAvailableItemRefs = new HashSet<int>(
                itemQuantities
                    .Where(q => q.Quantity > 0)
                    .Select(q => q.ItemRef));
        }
        /// <summary>
        /// Fetches the saved sync rows with their price rows and stock, then fills Price,
        /// PurchasePrice, AvailableStock and Result on every row. Stock is read for the current
        /// fiscal period as of now.
        /// </summary>
        private void LoadData() {
            var entity = SnappItemSyncBusiness.FetchAll();
            var itemIds = entity.SnappMarketItemSync.Select(s => s.ItemRef).ToArray();
            // Prices are loaded before CurrentEntity is assigned. Binding the grid can trigger
            // handlers that read ItemSalePrices.
            ItemSalePrices = ItemSalePriceBusiness.FetchByItems(itemIds, false);
            CurrentEntity = entity;

            // Example: item 5 is traced, with price rows for its unit at purchase prices 100 and
            // 120, so it gives keys (5, 100) and (5, 120). Untraced item 7 with no price rows
            // gives (7, null).
            var itemAndPrice = new List<(int ItemRef, decimal? PurchasePrice)>();
            // Builds the stock keys. A traced item gets one key per purchase price of its unit.
            // Any other item gets one key, using the first price row's purchase price or null.
            // Distinct removes repeats before the stock query.
            foreach (var item in entity.SnappMarketItemSync) {
                if (item.TracingOnPurchasePrice) {
                    foreach (var price in ItemSalePrices.ItemSalePrice
                            .Where(isp => isp.ItemRef == item.ItemRef && isp.UnitRef == item.UnitRef)
                            .Select(isp => isp.PurchasePrice)) {
                        itemAndPrice.Add((item.ItemRef, price));
                    }
                } else {
                    var itemSalePrice = ItemSalePrices.ItemSalePrice
                        .Where(isp => isp.ItemRef == item.ItemRef && isp.UnitRef == item.UnitRef)
                        .FirstOrDefault();
                    itemAndPrice.Add((item.ItemRef, itemSalePrice?.PurchasePrice));
                }
            }
            // Two rows that yield the same key, for example one item listed under two units whose
            // first price rows share a purchase price, would otherwise ask for the same stock
            // twice.
            itemAndPrice = itemAndPrice.Distinct().ToList();
            // Replaces the whole stock cache. Keys the query did not return are later resolved by
            // SetStock's fallback or left at 0.
            ItemAvailableStock = ItemStockSummaryBusiness.GetItemRealQuantityByPrice(
                    itemAndPrice,
                    EnvironmentHelper.CurrentFiscalPeriod.FiscalPeriodID,
                    DefaultSnappStockId,
                    DateTime.Now);
            foreach (var item in entity.SnappMarketItemSync) {
                // SetItemPrice runs before SetStock because it can rewrite PurchasePrice, which is
                // part of the stock key.
                SetItemPrice(item);
                SetStock(item);
                // Rows never synced are marked failed and the rest are marked pending.
                if (item.LastSync == null) {
                    item.Result = "همگام سازي ناموفق";
                } else {
                    item.Result = "در انتظار همگام‌سازي";
                }
            }
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Builds the designer controls, then fits the grid's columns once to their content.
        /// </summary>
        private void Init() {
            InitializeComponent();
            grdItems.AutoSizeColumns(grdItems.RootTable);
        }
        public override void OnBeforeShow() {
            base.OnBeforeShow();
            // An empty grid is editable at once. Otherwise add, remove and send stay disabled
            // until marketplace info has been fetched.
            if (CurrentEntity.SnappMarketItemSync.Count == 0) {
                SetFormState(FormSyncState.ReadyForSync);
                return;
            }
            SetFormState(FormSyncState.WaitingForSnappInfo);
        }

        /// <summary>
        /// Only ReadyForSync allows grid editing, adding, removing and sending. Editing is set on
        /// both the grid and its root table. The label gets the instruction text for the state, and
        /// the default branch reuses the WaitingForSnappInfo text.
        /// </summary>
        private void SetFormState(FormSyncState state) {
            _formState = state;
            bool isReadyForSync = state == FormSyncState.ReadyForSync;
            grdItems.AllowEdit = isReadyForSync ? Janus.Windows.GridEX.InheritableBoolean.True : Janus.Windows.GridEX.InheritableBoolean.False;
            grdItems.RootTable.AllowEdit = isReadyForSync ? Janus.Windows.GridEX.InheritableBoolean.True : Janus.Windows.GridEX.InheritableBoolean.False;

            btnAddItem.Enabled = isReadyForSync;
            btnRemoveItem.Enabled = isReadyForSync;
            btnSendData.Enabled = isReadyForSync;
            // Fetching from the marketplace stays available in every state.
            btnGetSnappInfo.Enabled = true;
            switch (state) {
                case FormSyncState.WaitingForSnappInfo:
                    lblStatus.Text = "براي انجام همگام‌سازي، ابتدا اطلاعات را از اسنپ‌ماركت دريافت كنيد، پس از اعمال تغييرات لازم، آن‌ها را مجدداً به اسنپ‌ماركت ارسال كنيد.";
                    break;
                case FormSyncState.ReadyForSync:
                    lblStatus.Text = "براي انجام همگام‌سازي، ابتدا كالاها را به جدول اضافه كرده و سپس اطلاعات را به اسنپ‌ماركت ارسال كنيد. در صورتي كه كالاها قبلاً به اسنپ‌ماركت ارسال شده‌اند، لازم است ابتدا اطلاعات آن‌ها را از اسنپ‌ماركت دريافت كنيد. ";
                    break;
                default:
                    lblStatus.Text = "براي انجام همگام‌سازي، ابتدا اطلاعات را از اسنپ‌ماركت دريافت كنيد، پس از اعمال تغييرات لازم، آن‌ها را مجدداً به اسنپ‌ماركت ارسال كنيد.";
                    break;
            }
        }

        private void bindingSource_CurrentChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Steps run in order: duplicate check, collecting checked rows, the pending-change check,
        /// table validation, then the service call. The first step that fails stops the send.
        /// </summary>
        private void btnSendData_Click(object sender, EventArgs e) {
            // Throws on duplicate item and unit pairs, which aborts the send before anything is
            // collected.
            CheckForDuplicateItems();
            // A row counts as checked only when its IsSelected cell holds true; null and DBNull
            // count as unchecked.
            var selectedRows = new List<SnappMarketItemSyncRow>();
            foreach (var row in grdItems.GetDataRows()) {
                var isSelected = row.Cells["IsSelected"].Value;
                if (isSelected != null && isSelected != DBNull.Value && Convert.ToBoolean(isSelected)) {
                    var dataRow = (row.DataRow as DataRowView)?.Row as SnappMarketItemSyncRow;
                    if (dataRow != null) {
                        selectedRows.Add(dataRow);
                    }
                }
            }
            // Deleted rows count as pending changes, so a send with no checked rows still goes
            // ahead when rows were removed. The whole entity is passed to the service along with
            // the checked rows.
            var deletedrows = CurrentEntity.SnappMarketItemSync.Where(i => i.RowState == DataRowState.Deleted);

            if (selectedRows.Count == 0 && deletedrows.Count() == 0) {
                MessageBox.Show("هيچ رديفي انتخاب نشده است.", "همگام‌سازي", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Validate runs over the whole table. On failure the grid is refreshed so the row
            // error marks become visible.
            if (!CurrentEntity.SnappMarketItemSync.Validate()) {
                grdItems.Refresh();
                MessageBox.Show("لطفاً خطاهاي موجود در جدول را برطرف كنيد.", "همگام‌سازي", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            var info = SnappItemSyncService.SyncSnappItems(CurrentEntity, selectedRows);
            // A null result ends the send without the completion message.
            if (info == null) {
                return;
            }
            // Redraws the grid so row values updated by the sync are shown.
            grdItems.Refresh();
            MessageBox.Show(SnappMarketUIMessage.SyncProcessFinished.Title, SnappMarketUIMessage.SnappMarket.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Example: two rows with item 5 and unit 2 and three rows with item 8 and unit 1 give two
        /// groups, so the exception carries one line for each pair.
        /// </summary>
        private void CheckForDuplicateItems() {
            // Rows are duplicates when they share item and unit; deleted rows are ignored. One
            // message is added per group, naming the first row's title and code.
            var duplicateGroups = CurrentEntity.SnappMarketItemSync
                .Where(i => i.RowState != DataRowState.Deleted)
                .GroupBy(i => new { i.ItemRef, i.UnitRef })
                .Where(g => g.Count() > 1);

            if (duplicateGroups.Count() > 0) {
                var exception = new SgMultilineException();
                exception.SetMasterMessage(SnappMarketUIMessage.HasDuplicateItemAndUnit);
                foreach (var group in duplicateGroups) {
                    SnappMarketItemSyncRow item = group.First();
                    exception.AddException(new SgException(SnappMarketUIMessage.ItemAndCode, item.Title, item.Code));
                }
                exception.ThrowExceptions();
            }
        }
        /// <summary>
        /// GetItems reads the marketplace catalogue. Example of the barcode index: items with
        /// barcodes "A1" and "a1" fall into one group, and the first of them is kept.
        /// </summary>
        private void btnGetSnappInfo_Click(object sender, EventArgs e) {
            var snappItems = SnappItemSyncService.GetItems();
            if(snappItems == null || snappItems.Count == 0) {
                return;
            }
            // Marketplace items are indexed by barcode, ignoring case. When barcodes repeat, the
            // first item wins.
            var snappByBarcode = snappItems
                .GroupBy(item => item.Barcode, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

            // Existing rows are updated first. AddMissingActiveSnappItems then skips every barcode
            // already present in the grid.
            UpdateExistingRowsFromSnapp(snappByBarcode);
            AddMissingActiveSnappItems(snappItems);
            // Editing is unlocked only after marketplace data has arrived. An empty or null reply
            // leaves the form state unchanged.
            SetFormState(FormSyncState.ReadyForSync);
        }
        /// <summary>
        /// Lookup ignores case because the dictionary was built with OrdinalIgnoreCase. Several
        /// rows with the same barcode all take the same marketplace item.
        /// </summary>
        private void UpdateExistingRowsFromSnapp(Dictionary<string, SnappMarketItemInfo> snappByBarcode) {
            foreach (var row in CurrentEntity.SnappMarketItemSync.Where(i => i.RowState != DataRowState.Deleted)) {
                // Rows without a barcode, or with no marketplace match, keep their previous
                // marketplace values.
                if (string.IsNullOrWhiteSpace(row.BarCode)) {
                    continue;
                }
                if (!snappByBarcode.TryGetValue(row.BarCode, out var snappItem)) {
                    continue;
                }
                ApplySnappInfoToRow(row, snappItem);
            }
        }
        /// <summary>
        /// Appends a grid row for each active marketplace item that matches a local item by barcode
        /// and is not in the grid yet. Each new row then gets its price and stock like any other
        /// row.
        /// </summary>
        private void AddMissingActiveSnappItems(List<SnappMarketItemInfo> snappItems) {
            // Without the loaded item cache, marketplace-only items cannot be matched to
            // inventory, so none are added.
            if (!CacheManager.IsLoaded<ItemRow>()) {
                return;
            }
            // Built once before the loop from the rows present at that moment, ignoring case.
            var existingBarcodes = new HashSet<string>(CurrentEntity.SnappMarketItemSync
                .Where(i => i.RowState != DataRowState.Deleted && !string.IsNullOrWhiteSpace(i.BarCode))
                .Select(i => i.BarCode), StringComparer.OrdinalIgnoreCase);

            var inventoryItems = CacheManager.GetList<ItemRow>();
            // Only active marketplace items that have a barcode, are not yet in the grid, and
            // whose barcode matches an inventory item become new rows.
            var snappOnlyItems = snappItems
                .Where(s => s.IsActive && !string.IsNullOrWhiteSpace(s.Barcode) && !existingBarcodes.Contains(s.Barcode));

            foreach (var snappItem in snappOnlyItems) {
                // The first cached inventory item with the same barcode, ignoring case, supplies
                // the row's item, code, title and unit.
                var invRow = inventoryItems.FirstOrDefault(i =>
                    string.Equals(i.BarCode, snappItem.Barcode, StringComparison.OrdinalIgnoreCase));
                if (invRow == null) {
                    continue;
                }
                var newRow = CurrentEntity.SnappMarketItemSync.NewTypedRow();
                newRow.ItemRef = invRow.ItemID;
                newRow.Code = invRow.Code;
                newRow.Title = invRow.Title;
                newRow.BarCode = invRow.BarCode;
                newRow.IsActive = invRow.IsActive;
                newRow.TracingOnPurchasePrice = invRow.TracingOnPurchasePrice;
                newRow.UnitRef = invRow.UnitRef ?? 0;
                newRow.UnitTitle = invRow.UnitTitle;
                // LastSync is null and only active marketplace items reach this point.
                // ApplySnappInfoToRow therefore sets the pending result on every row added here.
                newRow.LastSync = null;

                ApplySnappInfoToRow(newRow, snappItem);
                // The row is added first. Its prices and stock are then loaded into the shared
                // caches, and SetItemPrice runs before SetStock so the stock key uses the chosen
                // purchase price.
                CurrentEntity.SnappMarketItemSync.AddRow(newRow);
                AddItemPriceAndStockCache(newRow);
                SetItemPrice(newRow);
                SetStock(newRow);
            }
        }
        /// <summary>
        /// Copies the marketplace's price, stock, active flag and discount into the row. The local
        /// fields are not changed.
        /// </summary>
        private void ApplySnappInfoToRow(SnappMarketItemSyncRow row, SnappMarketItemInfo snappItem) {
            row.SnappPrice = snappItem.Price;
            row.SnappAvailableStock = snappItem.AvailableStock;
            row.SnappIsAvtice = snappItem.IsActive;
            row.SnappDiscount = snappItem.Discount;

            // A row counts as failed only if it was never synced and is inactive on the
            // marketplace.
            if (row.LastSync == null && !snappItem.IsActive) {
                row.Result = "همگام‌سازي ناموفق";
            } else {
                row.Result = "در انتظار همگام‌سازي";
            }
        }
        /// <summary>
        /// Adds an empty pending row with no item. Picking an item in its code cell fills it
        /// through sltItem_RecordSelected.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e) {
            var row = CurrentEntity.SnappMarketItemSync.NewTypedRow();
            row.Result = "در انتظار همگام‌سازي";
            CurrentEntity.SnappMarketItemSync.AddRow(row);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fills Price and PurchasePrice from ItemSalePrices, using the sale price of the
        /// configured sale type. A sale price of null becomes 0.
        /// </summary>
        private void SetItemPrice(SnappMarketItemSyncRow row) {
            decimal price = default;
            decimal? purchasePrice;
            // Items not traced by purchase price and without a purchase price take the first price
            // row for the item and unit, and their purchase price stays null. In every other case
            // the matched row's purchase price is kept. When nothing matches, Price becomes 0 and
            // PurchasePrice becomes null.
            if (row.PurchasePrice == null && !row.TracingOnPurchasePrice) {
                var itemSalePrice = ItemSalePrices.ItemSalePrice
                    .Where(isp => isp.ItemRef == row.ItemRef && isp.UnitRef == row.UnitRef)
                    .FirstOrDefault();
                if (itemSalePrice != null) {
                    price = itemSalePrice.GetSalePrice(DefaultSnappSaleType) ?? 0;
                    purchasePrice = null;
                } else {
                    price = default;
                    purchasePrice = null;
                }
            } else {
                ItemSalePriceRow itemSalePrice = null;
                if (row.PurchasePrice == null) {
                    itemSalePrice = ItemSalePrices.ItemSalePrice
                        .Where(isp => isp.ItemRef == row.ItemRef && isp.UnitRef == row.UnitRef)
                        .FirstOrDefault();
                } else {
                    itemSalePrice = ItemSalePrices.ItemSalePrice
                        .Where(isp => isp.ItemRef == row.ItemRef && isp.UnitRef == row.UnitRef && isp.PurchasePrice == row.PurchasePrice)
                        .FirstOrDefault();
                }
                if (itemSalePrice != null) {
                    price = itemSalePrice.GetSalePrice(DefaultSnappSaleType) ?? 0;
                    purchasePrice = itemSalePrice.PurchasePrice;
                } else {
                    price = default;
                    purchasePrice = null;
                }
            }
            // Example: a traced row with PurchasePrice 120 and price rows at 100 and 120 takes the
            // sale price of the 120 row. With PurchasePrice 130 nothing matches, so Price becomes
            // 0 and PurchasePrice null, and SetStock then falls back to the (item, null) key.
            row.Price = price;
            row.PurchasePrice = purchasePrice;
        }
        /// <summary>
        /// Rows without an item, such as an empty row from btnAddItem_Click, are left unchanged.
        /// </summary>
        private void SetStock(SnappMarketItemSyncRow row) {
            if (row == null || row.ItemRef <= 0) {
                return;
            }
            decimal quantity = default;
            // Stock is looked up by (item, purchase price) first, then by (item, null). If
            // ItemAvailableStock is null or neither key exists, quantity stays 0.
            if (ItemAvailableStock != null && !ItemAvailableStock.TryGetValue((row.ItemRef, row.PurchasePrice), out quantity)) {
                ItemAvailableStock.TryGetValue((row.ItemRef, null), out quantity);
            }
            // With a constant ratio, stock is turned into the row's unit: 24 in the main unit with
            // UnitRatio 12 gives 2. With a variable ratio, the raw quantity is shown.
            if (row.IsUnitRatioConstant) {
                row.AvailableStock = row.IsMainUnit ? quantity : quantity / row.UnitRatio;
            } else {
                row.AvailableStock = quantity;
            }
        }
        /// <summary>
        /// Extends both caches for one item added after LoadData, so SetItemPrice and SetStock can
        /// serve it without a full reload.
        /// </summary>
        private void AddItemPriceAndStockCache(SnappMarketItemSyncRow row) {
            if (row == null || row.ItemRef <= 0) {
                return;
            }

            // Fetches the price rows of this one item for all of its units.
            var itemPrices = ItemSalePriceBusiness.FetchByItems(new[] { row.ItemRef }, false);
            if (itemPrices != null && itemPrices.ItemSalePrice.Count > 0) {
                // The new prices are merged into the shared set, so SetItemPrice and the price
                // combo can find them for rows added later.
                ItemSalePrices.Merge(itemPrices);
            }

            var rowPrices = itemPrices?.ItemSalePrice
                .Where(isp => isp.ItemRef == row.ItemRef)
                .ToList();
            if (rowPrices == null || rowPrices.Count == 0) {
                return;
            }

            // Only (item, purchase price) pairs not already cached are sent to the stock query,
            // and existing entries are overwritten with fresh values. This needs
            // ItemAvailableStock to have been filled by LoadData.
            var missingKeys = rowPrices
                .GroupBy(isp => new { isp.ItemRef, isp.PurchasePrice })
                .Select(isp => (isp.Key.ItemRef, isp.Key.PurchasePrice))
                .Where(key => !ItemAvailableStock.ContainsKey(key))
                .ToList();
            if (missingKeys.Count == 0) {
                return;
            }

            var newStocks = ItemStockSummaryBusiness.GetItemRealQuantityByPrice(
                missingKeys,
                EnvironmentHelper.CurrentFiscalPeriod.FiscalPeriodID,
                DefaultSnappStockId,
                DateTime.Now);

            foreach (var pair in newStocks) {
                ItemAvailableStock[pair.Key] = pair.Value;
            }
        }

        private void StartItemSelectionProgress() {
            // Set when the form is shown or when its creation throws. The Wait below returns after
            // either of them.
            var formShown = new ManualResetEventSlim();
            // Written on the progress thread and read only after Wait has returned.
            Exception formStartupException = null;
            // The progress form runs on its own STA thread with its own message loop, so it keeps
            // painting while ProcessSelectedItems keeps the UI thread busy. IsBackground keeps
            // this thread from holding the process open if the form is never closed.
            var progressThread = new Thread(() => {
                try {
                    var form = new FrmWaitingInsertItemsProcess("در حال آماده‌سازي اطلاعات كالاها");
                    form.Shown += (sender, e) => formShown.Set();
                    // The reference is cleared under the same lock that readers use, so a
                    // SetProgress call after the form closes finds null and does nothing.
                    form.FormClosed += (sender, e) => {
                        lock (_itemSelectionProgressLock) {
                            _itemSelectionProgressForm = null;
                        }
                    };
                    lock (_itemSelectionProgressLock) {
                        _itemSelectionProgressForm = form;
                    }
                    Application.Run(form);
                } catch (Exception exception) {
                    formStartupException = exception;
                    formShown.Set();
                }
            }) {
                IsBackground = true
            };
            progressThread.SetApartmentState(ApartmentState.STA);
            progressThread.Start();
            // Blocks until the progress form is shown, so _itemSelectionProgressForm is already
            // set when the first SetProgress call runs. A startup failure also releases the wait
            // and is rethrown here on the calling thread instead of being lost on the worker.
            formShown.Wait();
            if (formStartupException != null) {
                throw formStartupException;
            }
            // Starts the bar at 0 percent.
            SetItemSelectionProgress(0, 1);
        }

        private void SetItemSelectionProgress(int completedItems, int totalItems) {
            FrmWaitingInsertItemsProcess progressForm;
            lock (_itemSelectionProgressLock) {
                progressForm = _itemSelectionProgressForm;
            }
            // Integer percentage, truncated: 3 of 7 items gives 300 / 7 = 42. totalItems must be
            // above zero; callers pass 1 or the non-empty selection count.
            progressForm?.SetProgress((completedItems * 100) / totalItems);
        }

        /// <summary>
        /// Reports 100 percent through the same locked read as SetItemSelectionProgress. It does
        /// nothing if the form has already closed.
        /// </summary>
        private void FinishItemSelectionProgress() {
            FrmWaitingInsertItemsProcess progressForm;
            lock (_itemSelectionProgressLock) {
                progressForm = _itemSelectionProgressForm;
            }
            progressForm?.SetProgress(100);
        }

        /// <summary>
        /// A multi-select pick arrives in SelectedObjects. If that holds no item rows, the single
        /// SelectedObject is used instead, and non-item objects are dropped.
        /// </summary>
        private void sltItem_RecordSelected(object sender, RecordSelectionEventArgs e) {
            var selectedItems = SltItem.SelectedObjects
                .Select(o => o as ItemRow)
                .Where(r => r != null)
                .ToList();
            if (selectedItems.Count == 0) {
                var selectedItem = SltItem.SelectedObject as ItemRow;
                if (selectedItem == null) {
                    return;
                }
                selectedItems.Add(selectedItem);
            }

            // Commits the pending grid edit before the current row is read.
            bindingSource.EndEdit();
            // The target row is captured now, so the posted work fills this row even if the grid's
            // current row changes before it runs.
            var currentRow = CurrentItem;
            if (currentRow == null) {
                return;
            }
            // Posted through BeginInvoke so the rows are filled after the selector's event and the
            // grid edit have finished, not while the grid is still inside the edit.
            BeginInvoke((Action)(() => ProcessSelectedItems(selectedItems, currentRow)));
        }

        /// <summary>
        /// Runs on the UI thread while the progress form runs on its own thread. Example: three
        /// selected items fill the current row and two new rows, and progress shows 33, 66 and 100.
        /// </summary>
        private void ProcessSelectedItems(List<ItemRow> selectedItems, SnappMarketItemSyncRow currentRow) {
            StartItemSelectionProgress();
            try {
                for (int index = 0; index < selectedItems.Count; index++) {
                    var selectedItem = selectedItems[index];
                    // The first selected item goes into the row being edited, which is already in
                    // the table. Each further item gets a new row, and only those rows are added
                    // below.
                    var targetRow = index == 0
                        ? currentRow
                        : CurrentEntity.SnappMarketItemSync.NewTypedRow();
                    targetRow.ItemRef = selectedItem.ItemID;
                    targetRow.Code = selectedItem.Code;
                    targetRow.Title = selectedItem.Title;
                    targetRow.BarCode = selectedItem.BarCode;
                    targetRow.IsActive = selectedItem.IsActive;
                    targetRow.TracingOnPurchasePrice = selectedItem.TracingOnPurchasePrice;
                    targetRow.UnitRef = selectedItem.UnitRef ?? 0;
                    targetRow.UnitTitle = selectedItem.UnitTitle;
                    // A newly picked item always starts on its main unit (ratio 1). The purchase
                    // price, the marketplace fields and LastSync are cleared because they
                    // described whatever item the row held before.
                    targetRow.IsUnitRatioConstant = true;
                    targetRow.IsMainUnit = true;
                    targetRow.UnitRatio = 1;
                    targetRow.PurchasePrice = null;
                    targetRow.SnappAvailableStock = null;
                    targetRow.SnappDiscount = null;
                    targetRow.SnappPrice = null;
                    targetRow.SnappIsAvtice = null;
                    targetRow.LastSync = null;
                    targetRow.Result = "در انتظار همگام‌سازي";
                    if (index > 0) {
                        CurrentEntity.SnappMarketItemSync.AddRow(targetRow);
                    }

                    // The caches are extended before the lowest purchase price is looked up, so
                    // price rows fetched just now are included.
                    AddItemPriceAndStockCache(targetRow);
                    // Items traced by purchase price start on the price row with the lowest
                    // purchase price. SetStock then reads the stock of that batch.
                    if (targetRow.TracingOnPurchasePrice) {
                        var itemSalePrice = ItemSalePrices.ItemSalePrice
                            .Where(isp => isp.ItemRef == targetRow.ItemRef && isp.UnitRef == targetRow.UnitRef)
                            .OrderBy(isp => isp.PurchasePrice)
                            .FirstOrDefault();
                        if (itemSalePrice != null) {
                            targetRow.PurchasePrice = itemSalePrice.PurchasePrice;
                        }
                    }
                    // SetStock can run before SetItemPrice here. PurchasePrice is already either
                    // null or taken from a price row for this item and unit, and SetItemPrice
                    // keeps it in both cases.
                    SetStock(targetRow);
                    SetItemPrice(targetRow);
                    SetItemSelectionProgress(index + 1, selectedItems.Count);
                }
                // Commits the changes to the bound rows before the progress form is finished.
                bindingSource.EndEdit();
            } finally {
                FinishItemSelectionProgress();
            }
        }
        /// <summary>
        /// Offers only items in SnappStockAvailableItemRefs. While the set is null, nothing is
        /// offered.
        /// </summary>
        private bool SltItem_ClientSideFilter(ItemRow itemRow) {
            return SnappStockAvailableItemRefs != null && SnappStockAvailableItemRefs.Contains(itemRow.ItemID);
        }
        /// <summary>
        /// Units with a null UnitRef are ignored. The row takes the unit's barcode, main-unit flag
        /// and ratio, so later barcode matching with the marketplace uses the unit's barcode.
        /// </summary>
        private void sltUnit_RecordSelected(object sender, RecordSelectionEventArgs e) {
            if (!(SltUnit.SelectedObject is ItemUnitRow itemUnitRow) || itemUnitRow.UnitRef == null) {
                return;
            }
            bindingSource.EndEdit();
            var row = CurrentItem;
            if (row == null) {
                return;
            }
            row.UnitRef = itemUnitRow.UnitRef.Value;
            row.UnitTitle = itemUnitRow.UnitTitle;
            row.BarCode = itemUnitRow.ItemBarCode;
            row.IsMainUnit = itemUnitRow.IsMainUnit;
            row.UnitRatio = itemUnitRow.UnitsRatio;
            row.IsUnitRatioConstant = itemUnitRow.IsUnitRatioConstant;
            // For a traced row the old PurchasePrice is looked up among the new unit's price rows.
            // If it is not there, Price becomes 0 and SetStock uses the (item, null) key.
            SetItemPrice(row);
            SetStock(row);
            bindingSource.EndEdit();
        }

        /// <summary>
        /// Deletes the checked rows, or only the current row when none are checked, then reloads
        /// the grid.
        /// </summary>
        private void btnRemoveItem_Click(object sender, EventArgs e) {
            if (CurrentEntity.SnappMarketItemSync.Count == 0) {
                return;
            }

            // Filters are cleared first, so checked rows hidden by the filter row are also
            // removed. With nothing checked, only the current row is deleted.
            grdItems.RemoveFilters();
            var selectedRows = new List<SnappMarketItemSyncRow>();
            foreach (var row in grdItems.GetDataRows()) {
                var isSelected = row.Cells["IsSelected"].Value;
                if (isSelected != null && isSelected != DBNull.Value && Convert.ToBoolean(isSelected)) {
                    var dataRow = (row.DataRow as DataRowView)?.Row as SnappMarketItemSyncRow;
                    if (dataRow != null) {
                        selectedRows.Add(dataRow);
                    }
                }
            }

            if (selectedRows.Count > 0) {
                foreach (var row in selectedRows) {
                    // DataRow.Delete drops rows added in this session outright and marks loaded
                    // rows as Deleted, which btnSendData_Click counts as pending changes.
                    row.Delete();
                }
            } else if (CurrentItem != null) {
                CurrentItem.Delete();
            }

            grdItems.Refetch();
        }
        /// <summary>
        /// Supplies the editor for the cell about to be edited: the item selector for code, the
        /// unit selector for unit, a disabled text box or a price list for price, and a text box
        /// for discount.
        /// </summary>
        private void grdItems_InitCustomEdit(object sender, Janus.Windows.GridEX.InitCustomEditEventArgs e) {
            if (e.Row == null || e.Row.DataRow == null || e.Column == null) {
                return;
            }
            var row = (e.Row.DataRow as DataRowView).Row as SnappMarketItemSyncRow;
            if (row == null) {
                return;
            }

            if (e.Column.Key == SnappMarketItemSyncDataTable.CodeColumnName) {
                // An empty row has ItemRef 0, so the selector opens with nothing preselected.
                SltItem.SelectedID = row.ItemRef <= 0 ? (int?)null : row.ItemRef;
                SltItem.SelectedText = row.Code;
                e.EditControl = SltItem;
            } else if (e.Column.Key == SnappMarketItemSyncDataTable.UnitTitleColumnName) {
                // The unit selector is rebuilt for the row's item and lists only units with a
                // constant ratio, the only case SetStock converts.
                SetSltUnitUIView(row.ItemRef <= 0 ? (int?)null : row.ItemRef);
                SltUnit.SelectedID = row.UnitRef <= 0 ? (int?)null : row.UnitRef;
                SltUnit.SelectedText = row.UnitTitle;
                e.EditControl = SltUnit;
            } else if (e.Column.Key == SnappMarketItemSyncDataTable.PriceColumnName) {
                Control control;
                // Items not traced by purchase price show their single price read-only. Traced
                // items choose among the sale prices of their purchase-price batches.
                if (!row.TracingOnPurchasePrice) {
                    control = new RENNOTIA.Controls.SgTextBox();
                    control.Enabled = false;
                    // Shown with group separators. Under a culture that uses commas, 15000 appears
                    // as 15,000.
                    control.Text = row.Price.ToString("#,##0");

                } else {
                    control = CreatePricesComboBox(row);
                }
                e.EditControl = control;
            } else if (e.Column.Key == SnappMarketItemSyncDataTable.DiscountColumnName) {
                // Accepts digits, "/" and "%". The current discount is shown with up to two
                // decimals and a trailing %, so 7.5 appears as "7.5%".
                var txt = new SgTextBoxNew { ValidChars = "1234567890/%" };
                txt.Text = CurrentItem.Discount.ToString("0.##") + "%";
                e.EditControl = txt;
            }
        }

        /// <summary>
        /// Writes the edited price or discount back to the row. Price edits on untraced rows are
        /// ignored, since their editor is a disabled text box.
        /// </summary>
        private void grdItems_EndCustomEdit(object sender, Janus.Windows.GridEX.EndCustomEditEventArgs e) {
            if (e.Row == null || e.Row.DataRow == null || e.Column == null) {
                return;
            }
            var row = (e.Row.DataRow as DataRowView).Row as SnappMarketItemSyncRow;
            if (row == null) {
                return;
            }
            if (e.Column.Key == SnappMarketItemSyncDataTable.PriceColumnName) {
                if (!row.TracingOnPurchasePrice) {
                    return;
                }
                var priceComboBox = e.EditControl as SgComboBox2;
                if (priceComboBox == null || priceComboBox.SelectedItem == null) {
                    return;
                }
                // The selected entry is a PriceComboItem built by CreatePricesComboBox.
                var priceItem = (PriceComboItem)priceComboBox.SelectedItem;
                // Choosing a price also sets the purchase price, and stock is reloaded for that
                // batch.
                row.Price = priceItem.SalePrice ?? 0m;
                row.PurchasePrice = priceItem.PurchasePrice;
                SetStock(row);
            } else if (e.Column.Key == SnappMarketItemSyncDataTable.DiscountColumnName) {
                string txt = ((SgTextBoxNew)e.EditControl).Text.Trim().TrimEnd('%');
                // A trailing % is dropped and the value is rounded to two places using
                // round-half-to-even: "7.125%" becomes 7.12. An empty entry becomes 0.
                CurrentItem.Discount = string.IsNullOrWhiteSpace(txt) ? 0 : Math.Round(decimal.Parse(txt), 2);
            }
        }

        /// <summary>
        /// Builds one entry per price row of the row's item and unit. Example: batches at purchase
        /// 100 and 120 that both sell at 150 give two entries titled "150", and preselection picks
        /// the one whose purchase price equals the row's.
        /// </summary>
        private SgComboBox2 CreatePricesComboBox(SnappMarketItemSyncRow row) {
            var priceComboBox = new SgComboBox2();
            var comboItems = ItemSalePrices.ItemSalePrice
                .Where(i => i.ItemRef == row.ItemRef && i.UnitRef == row.UnitRef)
                .Select(i => {
                    var comboItem = new PriceComboItem();
                    comboItem.SalePrice = i.GetSalePrice(DefaultSnappSaleType) ?? 0;
                    comboItem.PurchasePrice = i.PurchasePrice;
                    // SalePrice was just set with a fallback of 0, so it always has a value and
                    // every Title is filled.
                    comboItem.Title = comboItem.SalePrice.HasValue ? comboItem.SalePrice.Value.ToString("#,##0") : "";
                    return comboItem;
                })
                .ToList();
            foreach (var comboItem in comboItems) {
                priceComboBox.Items.Add(comboItem);
            }
            priceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceComboBox.DisplayMember = "Title";
            priceComboBox.ValueMember = "SalePrice";
            // If nothing matches, FirstOrDefault returns an all-null struct. Every built item has
            // a non-null SalePrice, so IndexOf then returns -1 and nothing is preselected.
            var selectedIndex = comboItems.IndexOf(comboItems.FirstOrDefault(d => d.SalePrice == row.Price && d.PurchasePrice == row.PurchasePrice));
            if (selectedIndex >= 0) {
                priceComboBox.SelectedIndex = selectedIndex;
            }
            return priceComboBox;
        }

        /// <summary>
        /// A struct, so matching in IndexOf compares field values rather than references.
        /// </summary>
        private struct PriceComboItem {
            public string Title {
                get; set;
            }
            public decimal? SalePrice {
                get; set;
            }
            public decimal? PurchasePrice {
                get; set;
            }
        }

        /// <summary>
        /// Points the unit selector at the units of one item and shows them by unit title. Without
        /// an item the view is cleared, so the selector has nothing to list.
        /// </summary>
        private void SetSltUnitUIView(int? itemRef) {
            if (itemRef.HasValue && itemRef.Value > 0) {
                SltUnit.UIView = new ItemUnitUIView(itemRef) {
                    ClientSideFilter = u => u.IsUnitRatioConstant
                };
                SltUnit.DisplayMember = ItemUnitDataTable.UnitTitleColumnName;
            } else {
                SltUnit.UIView = null;
                SltUnit.DisplayMember = string.Empty;
            }
        }

        /// <summary>
        /// Reloads prices and stock for all rows that are not deleted and recomputes each row's
        /// price, stock and result. Marketplace values already in the rows are kept.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e) {
            // Turning edit mode off ends any open cell edit before rows are recomputed.
            grdItems.EditMode = Janus.Windows.GridEX.EditMode.EditOff;
            var items = CurrentEntity.SnappMarketItemSync.Where(i => i.RowState != DataRowState.Deleted).ToList();
            if (items.Count == 0) {
                return;
            }
            var itemIds = items.Select(r => r.ItemRef).ToArray();
            // Replaces the price cache, so price rows of items no longer in the grid are dropped.
            ItemSalePrices = ItemSalePriceBusiness.FetchByItems(itemIds, false);
            // Unlike LoadData, this requests stock for every purchase price of each item, not only
            // the first.
            var itemAndPriceKeys = ItemSalePrices.ItemSalePrice
                .Where(r => r.ItemRef > 0)
                .Select(r => (r.ItemRef, r.PurchasePrice))
                .Distinct()
                .ToList();
            ItemAvailableStock = ItemStockSummaryBusiness.GetItemRealQuantityByPrice(
                    itemAndPriceKeys,
                    EnvironmentHelper.CurrentFiscalPeriod.FiscalPeriodID,
                    DefaultSnappStockId,
                    DateTime.Now);
            foreach (var item in items) {
                SetItemPrice(item);
                SetStock(item);
                // Same result rule as LoadData: rows never synced get the failed result, and all
                // others get the pending result.
                if (item.LastSync == null) {
                    item.Result = "همگام سازي ناموفق";
                } else {
                    item.Result = "در انتظار همگام‌سازي";
                }
            }
            grdItems.Refresh();

        }

        private void btnColumnAutoSize_Click(object sender, EventArgs e) {
            grdItems.MyColumnAutoResize = !grdItems.MyColumnAutoResize;
            // When auto-resize is switched off, columns are fitted once to their current content.
            if (!grdItems.MyColumnAutoResize) {
                grdItems.AutoSizeColumns(grdItems.RootTable);
            }
            // Keeps the toolbar button's checked look in step with the grid's auto-resize setting.
            btnColumnAutoSize.Checked = grdItems.MyColumnAutoResize;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the top panel with the status label, the grid with its toolbar, and the bottom
        /// panel with the send and fetch buttons. The grid and the error provider are both bound to
        /// bindingSource, whose DataMember is the SnappMarketItemSync table.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdItems_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSnappMarketItemSync));
            this.PnlItems = new RENNOTIA.Controls.SgPanel();
            this.grdItems = new RENNOTIA.Controls.SgGrid();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tsGrid = new RENNOTIA.Controls.General.SgToolStrip();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.btnColumnAutoSize = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.PnlActions = new RENNOTIA.Controls.SgPanel();
            this.btnSendData = new RENNOTIA.Controls.SgButton();
            this.btnGetSnappInfo = new RENNOTIA.Controls.SgButton();
            this.pnlMain = new RENNOTIA.Controls.SgPanel();
            this.pnlTop = new RENNOTIA.Controls.SgPanel();
            this.lblStatus = new RENNOTIA.Controls.SgLabel();
            this.erpSnappMarket = new RENNOTIA.Controls.SgErrorProvider();
            this.PnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.tsGrid.SuspendLayout();
            this.PnlActions.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpSnappMarket)).BeginInit();
            this.SuspendLayout();
            // 
            // PnlItems
            // 
            this.PnlItems.BackColor1 = System.Drawing.Color.FromArgb(247, 249, 255);
            this.PnlItems.BackColor2 = System.Drawing.Color.FromArgb(175, 210, 255);
            this.PnlItems.Controls.Add(this.grdItems);
            this.PnlItems.Controls.Add(this.tsGrid);
            this.PnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnlItems.Location = new System.Drawing.Point(0, 53);
            this.PnlItems.Name = "PnlItems";
            this.PnlItems.Size = new System.Drawing.Size(1211, 631);
            this.PnlItems.TabIndex = 0;
            // 
            // grdItems
            // 
            this.grdItems.AlternatingColors = true;
            this.grdItems.CopyPasteHotKeyEnabled = false;
            this.grdItems.DataMember = null;
            this.grdItems.DataSource = this.bindingSource;
            this.grdItems.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdItems_DesignTimeLayout.LayoutString = resources.GetString("grdItems_DesignTimeLayout.LayoutString");
            this.grdItems.DesignTimeLayout = grdItems_DesignTimeLayout;
            this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdItems.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdItems.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.grdItems.FilterRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(100, 254, 216, 254);
            this.grdItems.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdItems.HighlightCheckedRow = false;
            this.grdItems.Location = new System.Drawing.Point(0, 0);
            this.grdItems.MyColumnAutoResize = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.OwnerDrawnAreas = Janus.Windows.GridEX.GridEXOwnerDrawnArea.Cells | Janus.Windows.GridEX.GridEXOwnerDrawnArea.RowHeaders;
            this.grdItems.PreventFormattingRow = false;
            this.grdItems.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdItems.ScrollBars = Janus.Windows.GridEX.ScrollBars.Automatic;
            this.grdItems.ScrollBarWidth = 31;
            this.grdItems.Size = new System.Drawing.Size(1211, 606);
            this.grdItems.TabIndex = 0;
            this.grdItems.InitCustomEdit += new Janus.Windows.GridEX.InitCustomEditEventHandler(this.grdItems_InitCustomEdit);
            this.grdItems.EndCustomEdit += new Janus.Windows.GridEX.EndCustomEditEventHandler(this.grdItems_EndCustomEdit);
            // 
            // bindingSource
            // 
            this.bindingSource.AllowNew = true;
            this.bindingSource.DataMember = "SnappMarketItemSync";
            this.bindingSource.DataSource = typeof(RENNOTIA.BuyAndSale.SnappMarket.Common.DsSnappMarketItemSync);
            this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
            // 
            // tsGrid
            // 
            this.tsGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddItem,
            this.btnRemoveItem,
            this.btnColumnAutoSize,
            this.btnRefresh});
            this.tsGrid.Location = new System.Drawing.Point(0, 606);
            this.tsGrid.Name = "tsGrid";
            this.tsGrid.Size = new System.Drawing.Size(1211, 25);
            this.tsGrid.TabIndex = 1;
            this.tsGrid.Text = "sgToolStrip1";
            // 
            // btnAddItem
            // 
            this.btnAddItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddItem.Image = Resource.AddNegImage;
            this.btnAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(23, 22);
            this.btnAddItem.Text = "افزودن كالا";
            this.btnAddItem.ToolTipText = "افزودن\u200Cكالا";
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRemoveItem.Image = Resource.RemoveImage;
            this.btnRemoveItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(23, 22);
            this.btnRemoveItem.Text = "حذف كالا";
            this.btnRemoveItem.ToolTipText = "حذف\u200Cكالا";
            this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
            // 
            // btnColumnAutoSize
            // 
            this.btnColumnAutoSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnColumnAutoSize.Image = Resource.ChangeSizeNegImage;
            this.btnColumnAutoSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColumnAutoSize.Name = "btnColumnAutoSize";
            this.btnColumnAutoSize.Size = new System.Drawing.Size(23, 22);
            this.btnColumnAutoSize.Text = "toolStripButton1";
            this.btnColumnAutoSize.ToolTipText = "تغيير\u200Cاندازه";
            this.btnColumnAutoSize.Click += new System.EventHandler(this.btnColumnAutoSize_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = Resource.RefreshImage;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.Text = "toolStripButton1";
            this.btnRefresh.ToolTipText = "به\u200Cروزرساني اطلاعات";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // PnlActions
            // 
            this.PnlActions.BackColor1 = System.Drawing.Color.FromArgb(247, 249, 255);
            this.PnlActions.BackColor2 = System.Drawing.Color.FromArgb(175, 210, 255);
            this.PnlActions.Controls.Add(this.btnSendData);
            this.PnlActions.Controls.Add(this.btnGetSnappInfo);
            this.PnlActions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnlActions.Location = new System.Drawing.Point(0, 684);
            this.PnlActions.Name = "PnlActions";
            this.PnlActions.Size = new System.Drawing.Size(1211, 66);
            this.PnlActions.TabIndex = 1;
            // 
            // btnSendData
            // 
            this.btnSendData.Location = new System.Drawing.Point(17, 14);
            this.btnSendData.Name = "btnSendData";
            this.btnSendData.Size = new System.Drawing.Size(202, 39);
            this.btnSendData.TabIndex = 0;
            this.btnSendData.Text = "ارسال اطلاعات به اسنپ\u200Cماركت";
            this.btnSendData.UseVisualStyleBackColor = true;
            this.btnSendData.Click += new System.EventHandler(this.btnSendData_Click);
            // 
            // btnGetSnappInfo
            // 
            this.btnGetSnappInfo.Location = new System.Drawing.Point(225, 14);
            this.btnGetSnappInfo.Name = "btnGetSnappInfo";
            this.btnGetSnappInfo.Size = new System.Drawing.Size(202, 39);
            this.btnGetSnappInfo.TabIndex = 1;
            this.btnGetSnappInfo.Text = "دريافت اطلاعات از اسنپ\u200Cماركت";
            this.btnGetSnappInfo.UseVisualStyleBackColor = true;
            this.btnGetSnappInfo.Click += new System.EventHandler(this.btnGetSnappInfo_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor1 = System.Drawing.Color.FromArgb(247, 249, 255);
            this.pnlMain.BackColor2 = System.Drawing.Color.FromArgb(175, 210, 255);
            this.pnlMain.Controls.Add(this.PnlItems);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.PnlActions);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(1211, 750);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor1 = System.Drawing.Color.FromArgb(247, 249, 255);
            this.pnlTop.BackColor2 = System.Drawing.Color.FromArgb(175, 210, 255);
            this.pnlTop.Controls.Add(this.lblStatus);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1211, 53);
            this.pnlTop.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoHeight = false;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.BackgroundStyle.Class = "";
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.FormatString = null;
            this.lblStatus.Location = new System.Drawing.Point(17, 15);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.PlainText = "sgLabel1";
            this.lblStatus.Required = false;
            this.lblStatus.Size = new System.Drawing.Size(1191, 23);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "sgLabel1";
            // 
            // erpSnappMarket
            // 
            this.erpSnappMarket.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.erpSnappMarket.ContainerControl = this;
            this.erpSnappMarket.DataSource = this.bindingSource;
            this.erpSnappMarket.Icon = ((System.Drawing.Icon)(resources.GetObject("erpSnappMarket.Icon")));
            // 
            // UCSnappMarketItemSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "UCSnappMarketItemSync";
            this.Size = new System.Drawing.Size(1211, 750);
            this.Text = "همگام\u200Cسازي كالاها";
            this.PnlItems.ResumeLayout(false);
            this.PnlItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.tsGrid.ResumeLayout(false);
            this.tsGrid.PerformLayout();
            this.PnlActions.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.erpSnappMarket)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
