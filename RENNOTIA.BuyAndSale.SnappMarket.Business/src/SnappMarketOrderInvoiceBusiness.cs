/*
 * Business logic for Snapp Market order invoices: it checks replacement rows and state changes,
 * guards sale invoices tied to an order, and builds a temporary sale invoice from an accepted
 * order. Orders are kept as versions under one code. Most checks first confirm that the row being
 * acted on is the latest version for its code, and the sale-invoice lookup matches every version
 * that shares the code. Validate runs ValidateSave, then the latest-version check, then
 * IsTransitionAllowed, then (for Reject only) the no-sale-invoice check.
 * CreateSaleInvoiceFromSnappOrder reads configuration for party, stock, sale type and service
 * items, and turns each order line into a sale line through FillSaleItemRow and
 * ApplySnappOrderItemPricing, adding delivery and packing lines last. Every failure is raised as
 * an SgException carrying a business message.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Caching;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.Vouchers;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Eventing;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    /// <summary>
    /// Works on DsSnappMarketOrderInvoice datasets through the DAO given by the base class, and
    /// also hooks into sale invoice saving through
    /// CheckRelatedSnappMarketOrderInvoiceBeforeSavingSaleInvoice.
    /// </summary>
    public class SnappMarketOrderInvoiceBusiness :
        BaseBusiness<DsSnappMarketOrderInvoice, SnappMarketOrderInvoiceDAO>,
        ISnappMarketOrderInvoiceBusiness
    {
        /// <summary>
        /// Hands the dataset to the DAO so it can load the child tables for the header rows already
        /// in it.
        /// </summary>
        public void FillChildern(DsSnappMarketOrderInvoice dsSnappMarketOrderInvoice)
        {
            DAO.FillChildren(dsSnappMarketOrderInvoice);
        }

        /// <summary>
        /// Returns whatever the DAO finds for the code. Callers in this class read row 0 of
        /// SnappMarketOrderInvoice as the latest version.
        /// </summary>
        public DsSnappMarketOrderInvoice FindLatestByCode(string code)
        {
            return DAO.FindLatestByCode(code);
        }

        /// <summary>
        /// Passes the date range straight to the DAO and returns its int-to-int map unchanged.
        /// </summary>
        public Dictionary<int, int> FindLatestVersionByCode(System.DateTime @from, System.DateTime to)
        {
            return DAO.FindLatestVersionByCode(@from, to);
        }

        /// <summary>
        /// A blank code is rejected before any lookup. If no version exists for the code, the check
        /// passes silently, so an order that is not yet stored is not blocked.
        /// </summary>
        public void EnsureIsLatestOrderForCode(int orderId, string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                throw new SgException(SnappMarketBusinessMessage.OrderCodeIsEmpty);

            var latest = DAO.FindLatestByCode(code);
            if (latest == null || latest.SnappMarketOrderInvoice == null || latest.SnappMarketOrderInvoice.Count == 0)
                return;

            // Only the first row of the DAO result is compared, so the DAO's row order decides
            // which version counts as latest.
            var latestId = latest.SnappMarketOrderInvoice[0].SnappMarketOrderInvoiceID;
            if (latestId != orderId)
                throw new SgException(SnappMarketBusinessMessage.ActionIsOnlyAvailableForTheLatestOrderOfThisCode);
        }

        /// <summary>
        /// Runs the base checks first. It then enforces that replacement barcodes form single-step,
        /// non-overlapping pairs among rows that are not deleted or detached.
        /// </summary>
        protected override void ValidateSave(DsSnappMarketOrderInvoice dataset)
        {
            base.ValidateSave(dataset);

            // replacementSubjects collects original barcodes and replacements collects replacement
            // barcodes, both across all rows seen so far.
            var replacementSubjects = new HashSet<string>();
            var replacements = new HashSet<string>();

            foreach (var row in dataset.SnappMarketOrderInvoiceItemReplacement.Where(
                r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached))
            {
                // HashSet.Add returns false for a repeat, so two live rows with the same original
                // barcode fail here.
                if (!replacementSubjects.Add(row.OriginalBarcode))
                    throw new SgException(SnappMarketBusinessMessage.DuplicateOriginalBarcodeIsNotAllowed);

                // The replacement is added before the next check. As a result, a row such as A→A
                // fails at once, because its original is already present among the replacements.
                replacements.Add(row.ReplacementBarcode);

                // Stops chains in either order. For example, with rows A→B then B→C, the second
                // row's original B is already a replacement and this throws.
                if (replacements.Contains(row.OriginalBarcode))
                    throw new SgException(SnappMarketBusinessMessage.BarcodeCannotBeBothOriginalAndReplacementBarcode);

                // Covers the opposite order. With rows A→B then C→A, the second row's replacement
                // A is already an original and this throws.
                if (replacementSubjects.Contains(row.ReplacementBarcode))
                    throw new SgException(SnappMarketBusinessMessage.BarcodeCannotBeBothOriginalAndReplacementBarcode);
            }
        }

        /// <summary>
        /// Answers only from the target state and the source state; the order itself is not
        /// consulted. Any target that is not listed falls through to the final expression and
        /// returns false.
        /// </summary>
        public bool IsTransitionAllowed(SnappMarketOrderInvoiceState fromStatus,
            SnappMarketOrderInvoiceState toStatus)
        {
            // Picked and FinalPicked are reachable from every state, including the same state
            // again.
            if (toStatus == SnappMarketOrderInvoiceState.Picked || toStatus == SnappMarketOrderInvoiceState.FinalPicked)
                return true;

            // Pack is allowed only after receiving or picking.
            if (toStatus == SnappMarketOrderInvoiceState.Pack)
                return fromStatus == SnappMarketOrderInvoiceState.Picked
                       || fromStatus == SnappMarketOrderInvoiceState.FinalPicked
                       || fromStatus == SnappMarketOrderInvoiceState.Received;

            // Accepted adds Pack to the states that Pack itself allows.
            if (toStatus == SnappMarketOrderInvoiceState.Accepted)
                return fromStatus == SnappMarketOrderInvoiceState.Received
                       || fromStatus == SnappMarketOrderInvoiceState.Picked
                       || fromStatus == SnappMarketOrderInvoiceState.FinalPicked
                       || fromStatus == SnappMarketOrderInvoiceState.Pack;

            // Reject allows everything Accepted allows, plus Accepted itself.
            if (toStatus == SnappMarketOrderInvoiceState.Reject)
                return fromStatus == SnappMarketOrderInvoiceState.Received
                       || fromStatus == SnappMarketOrderInvoiceState.Picked
                       || fromStatus == SnappMarketOrderInvoiceState.FinalPicked
                       || fromStatus == SnappMarketOrderInvoiceState.Pack
                       || fromStatus == SnappMarketOrderInvoiceState.Accepted;

            // Sent is reachable only from Reject or Sending.
            if (toStatus == SnappMarketOrderInvoiceState.Sent)
                return fromStatus == SnappMarketOrderInvoiceState.Reject
                       || fromStatus == SnappMarketOrderInvoiceState.Sending;

            // The last rule: Sending is allowed only from Reject. Every other target, Received for
            // example, ends here as false.
            return toStatus == SnappMarketOrderInvoiceState.Sending
                   && fromStatus == SnappMarketOrderInvoiceState.Reject;
        }

        /// <summary>
        /// Checks whether the order in row 0 may move to toStatus. The order of steps matters:
        /// structure, code, latest version, transition, and then (for Reject) the sale-invoice
        /// check. The first failing step decides the message the user sees.
        /// </summary>
        public void Validate(DsSnappMarketOrderInvoice dataset, SnappMarketOrderInvoiceState toStatus)
        {
            if (dataset == null || dataset.SnappMarketOrderInvoice == null || dataset.SnappMarketOrderInvoice.Count == 0)
                throw new SgException(FrameworkMessages.IDNotFound);

            // The replacement-barcode rules are applied here too, so a state change cannot pass
            // with inconsistent replacement rows.
            ValidateSave(dataset);

            var order = dataset.SnappMarketOrderInvoice[0];

            if (string.IsNullOrWhiteSpace(order.Code))
                throw new SgException(SnappMarketBusinessMessage.OrderCodeIsEmpty);

            EnsureIsLatestOrderForCode(order.SnappMarketOrderInvoiceID, order.Code);

            // When the transition is refused, the message depends only on the target state.
            // Targets with no case of their own get the generic message.
            if (!IsTransitionAllowed(order.State, toStatus))
            {
                switch (toStatus)
                {
                    case SnappMarketOrderInvoiceState.Accepted:
                        throw new SgException(SnappMarketBusinessMessage
                            .AcceptIsOnlyAvailableForOrdersInTheReceivedOrPickedStatus);
                    case SnappMarketOrderInvoiceState.Reject:
                        throw new SgException(SnappMarketBusinessMessage
                            .CannotPerformRejectOnRejectedOrCanceledOrAwaitingPaymentOrders);
                    case SnappMarketOrderInvoiceState.Pack:
                        throw new SgException(SnappMarketBusinessMessage.PickIsOnlyAvailableForOrdersInTheReceivedStatus);
                    default:
                        throw new SgException(SnappMarketBusinessMessage.ActionCannotBePerformedOnCurrentStatus);
                }
            }

            // Rejecting is refused while any active sale invoice exists for any version of this
            // order code.
            if (toStatus == SnappMarketOrderInvoiceState.Reject)
                EnsureNoSaleInvoiceForSameCode(order.Code);
        }

        /// <summary>
        /// Has an event-handler signature and checks each sale invoice in the dataset being saved.
        /// Rows marked Deleted, rows without an order reference, and invoices in Deleted or
        /// Vanished state are skipped. Every remaining invoice must be the only active one for its
        /// order code, the latest order version must be Accepted, and its party must equal the
        /// configured SnappMarketParty.
        /// </summary>
        public void CheckRelatedSnappMarketOrderInvoiceBeforeSavingSaleInvoice(object sender,
            EntityEventArgs<DsSaleInvoice> e)
        {
            var saleInvoices = e.Entity.SaleInvoice.Where(i => i.RowState != System.Data.DataRowState.Deleted);
            foreach (var saleInvoice in saleInvoices)
            {
                if (saleInvoice.SnappMarketOrderInvoiceRef == null)
                    continue;

                if (saleInvoice.State == VoucherState.Deleted || saleInvoice.State == VoucherState.Vanished)
                    continue;

                // The referenced order is loaded only to learn its code. If that order no longer
                // exists, the invoice is not checked any further.
                var snappOrderInvoices =
                    FetchByID(saleInvoice.SnappMarketOrderInvoiceRef.Value);
                if (snappOrderInvoices == null || snappOrderInvoices.SnappMarketOrderInvoice == null ||
                    snappOrderInvoices.SnappMarketOrderInvoice.Count == 0)
                    continue;

                var code = snappOrderInvoices.SnappMarketOrderInvoice[0].Code;
                // The invoice's own ID is excluded, so re-saving an invoice does not find itself
                // as a duplicate.
                EnsureNoDuplicateSnappSaleInvoice(code, saleInvoice.SaleInvoiceID);

                // The state check uses the latest version for the code, not the version the
                // invoice references. An invoice tied to an older version can still pass here if
                // the newest version is Accepted.
                snappOrderInvoices = FindLatestByCode(code);
                var latestOrderInvoice = snappOrderInvoices.SnappMarketOrderInvoice[0];
                if (latestOrderInvoice.State != SnappMarketOrderInvoiceState.Accepted)
                    throw new SgException(SnappMarketBusinessMessage
                        .ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice);

                // If the setting is missing or does not parse as an int, HasValue is false and the
                // save fails with the same party-mismatch message.
                var snappPartyRef = ConfigurationService.GetConfigurationValue("SnappMarketParty").AsInt();
                if (!snappPartyRef.HasValue || saleInvoice.PartyRef != snappPartyRef.Value)
                    throw new SgException(SnappMarketBusinessMessage.SnappMarketPartyRefMustMatchDefaultSetting);
            }
        }

        /// <summary>
        /// Throws when another active sale invoice exists for the code, and includes that invoice's
        /// number in the message. Pass excludeSaleInvoiceId when checking an invoice that is itself
        /// already stored.
        /// </summary>
        public void EnsureNoDuplicateSnappSaleInvoice(string code, int? excludeSaleInvoiceId = null)
        {
            var existing = FindActiveSaleInvoiceForSameCode(code, excludeSaleInvoiceId);
            if (existing != null)
                throw new SgException(SnappMarketBusinessMessage.SaleInvoiceAlreadyIssuedForSnappOrder,
                    existing.Number);
        }

        /// <summary>
        /// Uses the same lookup as EnsureNoDuplicateSnappSaleInvoice, without exclusion, and
        /// reports the conflict as a reason the order cannot be rejected.
        /// </summary>
        public void EnsureNoSaleInvoiceForSameCode(string code)
        {
            var existing = FindActiveSaleInvoiceForSameCode(code);
            if (existing != null)
                throw new SgException(SnappMarketBusinessMessage.CannotRejectOrderBecauseSaleInvoiceAlreadyIssued,
                    existing.Number);
        }

        private SaleInvoiceRow FindActiveSaleInvoiceForSameCode(string code, int? excludeSaleInvoiceId = null)
        {
            // معیار پیدا کردن فاکتور مرتبط = یکسانی کد سفارش در هدر فاکتور (حرف‌به‌حرف)، نه رابطه‌ای در بانک.
            // اول تمام SnappMarketOrderInvoiceID هایی که کدشان با این سفارش یکی است را از تمام نسخه‌های تاریخچه پیدا می‌کنیم.
            var sameCodeOrderIds = new HashSet<int>(DAO.FindAllIDsByCode(code));
            // When no order ID shares the code, it returns null right away and the sale invoice
            // service is never queried.
            if (sameCodeOrderIds.Count == 0)
                return null;

            // بعد فاکتور فعال (غیر حذف‌شده) که هر یک از این SnappMarketOrderInvoiceID ها را دارد را برمی‌گردانیم.
            var saleInvoices = ServiceFactory.Create<ISaleInvoiceBusiness>().FetchByEffect(
                new FetchEffect().AddFilter(new InCollectionFilter(SaleInvoiceDataTable.SnappMarketOrderInvoiceRefColumnName,
                    sameCodeOrderIds.Cast<object>().ToArray(), false)));
            // State and exclusion are filtered in memory after the fetch. If several invoices
            // match, the first in the fetched order is returned.
            return saleInvoices.SaleInvoice.FirstOrDefault(i =>
                i.State != VoucherState.Deleted &&
                i.State != VoucherState.Vanished &&
                (!excludeSaleInvoiceId.HasValue || i.SaleInvoiceID != excludeSaleInvoiceId.Value));
        }

        /// <summary>
        /// Builds an unsaved DsSaleInvoice from a single accepted order that is the latest version
        /// for its code. Order lines whose barcode cannot be resolved to an item are left out, and
        /// their identifiers are returned through notFoundBarcodes. Every configuration and state
        /// problem is raised before any row is created.
        /// </summary>
        public DsSaleInvoice CreateSaleInvoiceFromSnappOrder(DsSnappMarketOrderInvoice dsOrder,
            out List<string> notFoundBarcodes)
        {
            // Assigned first because an out parameter must be set on every path that returns.
            notFoundBarcodes = null;
            // Exactly one header row is required; an empty dataset or one with several headers
            // fails the same way.
            if (dsOrder == null || dsOrder.SnappMarketOrderInvoice == null ||
                dsOrder.SnappMarketOrderInvoice.Count != 1)
                throw new SgException(FrameworkMessages.IDNotFound);

            var order = dsOrder.SnappMarketOrderInvoice[0];

            // Creating an invoice is allowed only for the current version of the order, and only
            // in Accepted state.
            EnsureIsLatestOrderForCode(order.SnappMarketOrderInvoiceID, order.Code);

            if (order.State != SnappMarketOrderInvoiceState.Accepted)
                throw new SgException(SnappMarketBusinessMessage
                    .ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice);

            // before invoice (with state=فعال not deleted) with the same Code should not be exists
            EnsureNoDuplicateSnappSaleInvoice(order.Code);

            // unique defaults
            var snappPartyRefValue = ConfigurationService.GetConfigurationValue("SnappMarketParty").AsInt();
            // The party is validated twice: the setting must be a positive int, and the party
            // cache must return a row with a positive ID.
            if (!snappPartyRefValue.HasValue || snappPartyRefValue.Value <= 0)
                throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                    SnappMarketBusinessMessage.SnappParty.Title);
            var snappParty = CacheManager.GetItem<IPartyRow>(snappPartyRefValue.Value);
            if (snappParty == null || snappParty.ID <= 0)
                throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                    SnappMarketBusinessMessage.SnappParty.Title);
            // The stock setting is confirmed by fetching the stock by ID; an ID with no matching
            // row fails like a missing setting.
            var snappStockRefValue = ConfigurationService.GetConfigurationValue("SnappMarketStock").AsInt();
            if (!snappStockRefValue.HasValue || snappStockRefValue.Value <= 0)
                throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                    SnappMarketBusinessMessage.SnappStock.Title);
            var stock = ServiceFactory.Create<IStockBusiness>().FetchByID(snappStockRefValue.Value).Stock
                .FirstOrDefault();
            if (stock == null)
                throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                    SnappMarketBusinessMessage.SnappStock.Title);

            var saleTypeValue = ConfigurationService.GetConfigurationValue("SnappMarketSalesType").AsInt();
            // The sale type is only checked for being present. It must then match the Number of
            // one of the known sale types.
            if (saleTypeValue == null)
                throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                    SnappMarketBusinessMessage.SnapMarketSalesType.Title);
            if (!ServiceFactory.Create<IItemSalePriceBusiness>().GetSaleTypes()
                .Any(s => s.Number == saleTypeValue.Value))
                throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                    SnappMarketBusinessMessage.SnapMarketSalesType.Title);

            // services
            var deliveryPrice = order.DeliveryPriceRial;
            var packagingPrice = order.PackingPriceRial;

            ItemRow deliveryItem = null;
            ItemRow packagingItem = null;

            // The delivery service item is resolved and validated only when there is a delivery
            // charge, so a zero or negative charge needs no configuration. The item must be active
            // and of Service type.
            if (deliveryPrice > 0)
            {
                var deliveryServiceItemID =
                    ConfigurationService.GetConfigurationValue("SnappMarketDeliveryService").AsInt();
                if (!deliveryServiceItemID.HasValue || deliveryServiceItemID.Value <= 0)
                    throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                        SnappMarketBusinessMessage.DeliveryService.Title);
                deliveryItem = CacheManager.GetItem<ItemRow>(deliveryServiceItemID.Value);
                if (deliveryItem == null || !deliveryItem.IsActive || deliveryItem.Type != ItemType.Service)
                    throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                        SnappMarketBusinessMessage.DeliveryService.Title);
            }

            // Same rule for packing: configuration is needed only when PackingPriceRial is
            // positive.
            if (packagingPrice > 0)
            {
                var packingServiceItemID =
                    ConfigurationService.GetConfigurationValue("SnappMarketPackingService").AsInt();
                if (!packingServiceItemID.HasValue || packingServiceItemID.Value <= 0)
                    throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                        SnappMarketBusinessMessage.PackingService.Title);
                packagingItem = CacheManager.GetItem<ItemRow>(packingServiceItemID.Value);
                if (packagingItem == null || !packagingItem.IsActive || packagingItem.Type != ItemType.Service)
                    throw new SgException(SnappMarketBusinessMessage.OnlineGroceryConfigurationIsNotValid,
                        SnappMarketBusinessMessage.PackingService.Title);
            }

            // The header is a Temporary voucher linked to the order by SnappMarketOrderInvoiceRef.
            // This link is what FindActiveSaleInvoiceForSameCode later searches on.
            var dsSaleInvoice = new DsSaleInvoice();
            var saleInvoiceRow = dsSaleInvoice.SaleInvoice.NewTypedRow();
            saleInvoiceRow.SetDefaultValues();
            saleInvoiceRow.SnappMarketOrderInvoiceRef = order.SnappMarketOrderInvoiceID;
            saleInvoiceRow.PartyRef = snappPartyRefValue.Value;
            saleInvoiceRow.SaleType = saleTypeValue.Value;
            saleInvoiceRow.StockRef = stock.StockID;

            // An unset OrderDate (DateTime's default) is replaced by the database's current time.
            saleInvoiceRow.Date = order.OrderDate != default(System.DateTime)
                ? order.OrderDate
                : DatabaseHelper.GetNow();
            saleInvoiceRow.State = VoucherState.Temporary;

            saleInvoiceRow.Description = BuildDescription(order);

            // Party details are copied onto the header from the cached party row.
            saleInvoiceRow.PartyTitle = snappParty.FullName;
            saleInvoiceRow.PartyCode = snappParty.Code;
            saleInvoiceRow.PartyIsCustomer = snappParty.IsCustomer;
            saleInvoiceRow.PartyIsVendor = snappParty.IsVendor;
            saleInvoiceRow.PartyIdentificationCode = snappParty.IdentificationCode;
            saleInvoiceRow.PartyEconomicCode = snappParty.EconomicCode;

            dsSaleInvoice.SaleInvoice.AddRow(saleInvoiceRow);

            int itemRowNumberCounter = 0;
            var notFoundBarcodesCollector = new List<string>();
            // Sale prices are fetched once per distinct ItemID and reused. The same cache serves
            // the delivery and packing items later.
            var itemSalePriceCache = new Dictionary<int, List<ItemSalePriceRow>>();
            ItemRow resolvedItem = null;
            ItemSubUnitRow resolvedItemSubUnit = null;

            foreach (var orderItem in dsOrder.SnappMarketOrderInvoiceItem
                         .Where(i => i.RowState != System.Data.DataRowState.Deleted)
                         .OrderBy(i => i.RowNumber))
            {
                itemRowNumberCounter = System.Math.Max(itemRowNumberCounter, orderItem.RowNumber);

                if (!SnappMarketOrderItemHelper.TryFindItemByBarcode(orderItem.Barcode, out resolvedItem,
                        out resolvedItemSubUnit))
                {
                    // Records the barcode, or the title when the barcode is null, or the row
                    // number as text when both are null. The line is then skipped and the loop
                    // goes on.
                    notFoundBarcodesCollector.Add(orderItem.Barcode ?? orderItem.Title ?? orderItem.RowNumber.ToString());
                    continue;
                }

                if (!itemSalePriceCache.TryGetValue(resolvedItem.ItemID, out var itemSalePrices))
                {
                    itemSalePrices = ServiceFactory.Create<IItemSalePriceBusiness>()
                        .FetchByItems(new[] { resolvedItem.ItemID }, false).ItemSalePrice.ToList();
                    itemSalePriceCache[resolvedItem.ItemID] = itemSalePrices;
                }

                var itemFee = orderItem.FeeSnappMarket;
                var itemDiscount = orderItem.DiscountSnappMarket;
                // Vat is per unit, so it is scaled by quantity. For example, Vat 9000 with
                // quantity 3 gives tax 27000; a null Vat gives 0. The discount is used as given
                // for the whole line.
                var itemTax = orderItem.Vat.GetValueOrDefault() * orderItem.Quantity;

                var row = dsSaleInvoice.SaleInvoiceItem.NewTypedRow();
                FillSaleItemRow(
                    row,
                    resolvedItem,
                    resolvedItemSubUnit,
                    stock,
                    orderItem.RowNumber,
                    orderItem.Quantity,
                    itemFee,
                    itemDiscount,
                    itemTax,
                    orderItem.Barcode,
                    saleTypeValue.Value,
                    itemSalePrices);
                // Each line is tied to the header through the header row's SaleInvoiceID as it
                // stands on the new row.
                row.SaleInvoiceRef = saleInvoiceRow.SaleInvoiceID;
                dsSaleInvoice.SaleInvoiceItem.AddRow(row);
            }

            // The delivery charge becomes one unit of the service item with no discount, tax or
            // barcode. Its fee is the order's delivery price.
            if (deliveryPrice > 0)
            {
                if (!itemSalePriceCache.TryGetValue(deliveryItem.ItemID, out var deliveryItemSalePrices))
                {
                    deliveryItemSalePrices = ServiceFactory.Create<IItemSalePriceBusiness>()
                        .FetchByItems(new[] { deliveryItem.ItemID }, false).ItemSalePrice.ToList();
                    itemSalePriceCache[deliveryItem.ItemID] = deliveryItemSalePrices;
                }

                var deliveryRow = dsSaleInvoice.SaleInvoiceItem.NewTypedRow();
                FillSaleItemRow(
                    deliveryRow,
                    deliveryItem,
                    null,
                    stock,
                    ++itemRowNumberCounter,
                    1m,
                    deliveryPrice,
                    0m,
                    0m,
                    null,
                    saleTypeValue.Value,
                    deliveryItemSalePrices);
                deliveryRow.SaleInvoiceRef = saleInvoiceRow.SaleInvoiceID;
                dsSaleInvoice.SaleInvoiceItem.AddRow(deliveryRow);
            }

            // Packing follows the same pattern as delivery and is numbered after it when both
            // exist.
            if (packagingPrice > 0)
            {
                if (!itemSalePriceCache.TryGetValue(packagingItem.ItemID, out var packagingItemSalePrices))
                {
                    packagingItemSalePrices = ServiceFactory.Create<IItemSalePriceBusiness>()
                        .FetchByItems(new[] { packagingItem.ItemID }, false).ItemSalePrice.ToList();
                    itemSalePriceCache[packagingItem.ItemID] = packagingItemSalePrices;
                }

                var packagingRow = dsSaleInvoice.SaleInvoiceItem.NewTypedRow();
                FillSaleItemRow(
                    packagingRow,
                    packagingItem,
                    null,
                    stock,
                    ++itemRowNumberCounter,
                    1m,
                    packagingPrice,
                    0m,
                    0m,
                    null,
                    saleTypeValue.Value,
                    packagingItemSalePrices);
                packagingRow.SaleInvoiceRef = saleInvoiceRow.SaleInvoiceID;
                dsSaleInvoice.SaleInvoiceItem.AddRow(packagingRow);
            }

            // calculate table totals
            saleInvoiceRow.CalculateTotals();

            // The list is handed out only on success, and it may be empty.
            notFoundBarcodes = notFoundBarcodesCollector;
            return dsSaleInvoice;
        }

        private static string BuildDescription(SnappMarketOrderInvoiceRow order)
        {
            var customerName = order.FullName?.Trim();
            return !string.IsNullOrWhiteSpace(customerName)
                ? string.Format("سفارش آنلاين {0} از {1} اسنپ\u200Cماركت", customerName, order.Number)
                : "سفارش آنلاين از اسنپ\u200Cماركت";
        }

        /// <summary>
        /// Copies the item's and stock's descriptive fields onto the line, sets the unit and
        /// quantity, and then hands pricing to ApplySnappOrderItemPricing. Pricing must come last
        /// because it reads UnitsRatio and VoucherItemUnitRef set here.
        /// </summary>
        private static void FillSaleItemRow(
            SaleInvoiceItemRow saleItemRow,
            ItemRow item,
            ItemSubUnitRow itemSubUnit,
            StockRow stock,
            int itemRowNumber,
            decimal voucherItemQuantity,
            decimal fee,
            decimal discount,
            decimal tax,
            string itemBarcode,
            int saleType,
            IList<ItemSalePriceRow> itemSalePrices)
        {
            saleItemRow.RowNumber = itemRowNumber;
            saleItemRow.ItemRef = item.ItemID;
            saleItemRow.ItemCode = item.Code;
            saleItemRow.ItemTitle = item.Title;
            saleItemRow.ItemType = item.Type;
            saleItemRow.ItemTaxPercent = item.TaxPercent;
            saleItemRow.ItemDutyPercent = item.DutyPercent;
            saleItemRow.ItemSaleTaxExempt = item.SaleTaxExempt;
            saleItemRow.ItemPurchaseTaxExempt = item.PurchaseTaxExempt;
            saleItemRow.ItemHasTracingOnPurchasePrice = item.TracingOnPurchasePrice;
            saleItemRow.ItemHasSerial = item.HasSerial;
            saleItemRow.ItemReadFromScale = item.ReadFromScale;
            saleItemRow.ItemPropertyValues = item.PropertyValues;
            saleItemRow.ItemGroupHierarchyTitle = item.ItemGroupHierarchyTitle;
            saleItemRow.ItemUnitRef = item.UnitRef;
            saleItemRow.ItemUnitTitle = item.UnitTitle;

            saleItemRow.StockRef = stock.StockID;
            saleItemRow.StockCode = stock.Code;
            saleItemRow.StockTitle = stock.Title;
            saleItemRow.StockIsMain = stock.IsMain;
            saleItemRow.StockClerk = stock.StockClerk;

            // Duty is always zero for these lines, while discount and tax come from the caller.
            saleItemRow.Duty = 0;
            saleItemRow.Discount = discount;
            saleItemRow.Tax = tax;

            // With a sub-unit, Quantity is in main units: voucher quantity times UnitsRatio,
            // rounded to 4 decimals. For example, 2 packs with ratio 12 give 24.
            if (itemSubUnit != null)
            {
                saleItemRow.IsMainUnit = false;
                saleItemRow.UnitsRatio = itemSubUnit.UnitsRatio;
                saleItemRow.IsUnitRatioConstant = itemSubUnit.IsUnitRatioConstant;
                saleItemRow.ItemSubUnitRef = itemSubUnit.ItemSubUnitID;
                saleItemRow.VoucherItemUnitRef = itemSubUnit.UnitRef;
                saleItemRow.VoucherItemUnitTitle = itemSubUnit.UnitTitle;
                // The barcode is taken from the sub-unit, then the order line, then the item.
                saleItemRow.ItemBarCode = itemSubUnit.BarCode ?? itemBarcode ?? item.BarCode;

                saleItemRow.VoucherItemQuantity = voucherItemQuantity;
                saleItemRow.Quantity =
                    System.Math.Round(voucherItemQuantity * itemSubUnit.UnitsRatio, 4);
            }
            else
            {
                // Without a sub-unit the line is in the main unit, with ratio 1, so both
                // quantities are equal.
                saleItemRow.IsMainUnit = true;
                saleItemRow.IsUnitRatioConstant = true;
                saleItemRow.UnitsRatio = 1;
                saleItemRow.VoucherItemUnitRef = item.UnitRef;
                saleItemRow.VoucherItemUnitTitle = item.UnitTitle;
                saleItemRow.ItemBarCode = itemBarcode ?? item.BarCode;

                saleItemRow.VoucherItemQuantity = voucherItemQuantity;
                saleItemRow.Quantity = voucherItemQuantity;
            }

            ApplySnappOrderItemPricing(saleItemRow, item, saleType, fee, discount, tax, voucherItemQuantity,
                itemSalePrices);
        }

        /// <summary>
        /// Sets the purchase price and the fee, price and net price fields. Net price is Price
        /// minus discount plus tax. For example, fee 50000, quantity 3, discount 10000 and tax
        /// 13500 give Price 150000 and NetPrice 153500.
        /// </summary>
        private static void ApplySnappOrderItemPricing(
            SaleInvoiceItemRow saleItemRow,
            ItemRow item,
            int saleType,
            decimal fee,
            decimal discount,
            decimal tax,
            decimal voucherItemQuantity,
            IList<ItemSalePriceRow> itemSalePrices)
        {
            // Items without purchase-price tracing use the order's fee directly and leave
            // PurchasePrice null.
            if (!item.TracingOnPurchasePrice)
            {
                saleItemRow.PurchasePrice = null;

                saleItemRow.Fee = fee;
                // The fee is per voucher unit; the main unit's fee divides it by the units ratio,
                // so a pack of 12 at 120000 gives 10000.
                saleItemRow.MainUnitFee = fee / saleItemRow.UnitsRatio;
                saleItemRow.Price = fee * voucherItemQuantity;
                saleItemRow.NetPrice = saleItemRow.Price - discount + tax;
            }
            else
            {
                // For traced items, a sale price row must match the item, the voucher unit, and a
                // sale price for this sale type exactly equal to the fee. The first such row is
                // used.
                var itemSalePrice = itemSalePrices.FirstOrDefault(isp =>
                    isp.ItemRef == item.ItemID &&
                    isp.UnitRef == saleItemRow.VoucherItemUnitRef &&
                    isp.GetSalePrice(saleType) == fee);

                if (itemSalePrice == null)
                {
                    // we could not find purchase price for given item/unit/fee - consider line item as zero
                    saleItemRow.PurchasePrice = null;


                    saleItemRow.Fee = null;
                    saleItemRow.MainUnitFee = null;
                    saleItemRow.Price = null;
                    // With no matching price row, only discount and tax remain. For example,
                    // discount 10000 and tax 13500 give NetPrice 3500.
                    saleItemRow.NetPrice = -discount + tax;
                }
                else
                {
                    // With a match, the purchase price and Price1 come from that row, and the
                    // amounts are computed as in the untraced case.
                    saleItemRow.PurchasePrice = itemSalePrice.PurchasePrice;
                    saleItemRow.Price1 = itemSalePrice.Price1;

                    saleItemRow.Fee = fee;
                    saleItemRow.MainUnitFee = fee / saleItemRow.UnitsRatio;
                    saleItemRow.Price = fee * voucherItemQuantity;
                    saleItemRow.NetPrice = saleItemRow.Price - discount + tax;
                }
            }
        }
    }
}
