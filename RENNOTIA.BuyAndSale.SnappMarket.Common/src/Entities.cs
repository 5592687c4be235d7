/*
 * Plain data types and a static helper for SnappMarket orders. They cover a read-only decline
 * reason exposed through IIDBased, item and sync-result holders, and barcode lookups.
 * TryFindItemByBarcode yields the item and sub-unit that TryResolveItemSalePrice and
 * ConvertMainUnitQuantityToOrderUnit take as input.
 */
#region

using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.Framework.Common;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketOrderDeclineReason : IIDBased
    {
        public int SnappMarketOrderDeclineReasonID { get; private set; }
        public string Reason { get; private set; }
        /// <summary>
        /// ID mirrors the decline reason's own key for the IIDBased contract.
        /// </summary>
        public int ID => SnappMarketOrderDeclineReasonID;

        public SnappMarketOrderDeclineReason(int snappMarketOrderDeclineReasonID, string text)
        {
            SnappMarketOrderDeclineReasonID = snappMarketOrderDeclineReasonID;
            Reason = text;
        }
    }

    public class SnappMarketItemInfo
    {
        public string Barcode { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public decimal AvailableStock { get; set; }
        public bool IsActive { get; set; }
    }

    public class SnappMarketSyncResult
    {
        /// <summary>
        /// Both lists start empty, so callers can add entries without null checks.
        /// </summary>
        public List<SnappMarketSyncResultItem> Items { get; set; } = new List<SnappMarketSyncResultItem>();
        public List<string> DeactivatedBarcodes { get; set; } = new List<string>();
    }

    public class SnappMarketSyncResultItem
    {
        public string Barcode { get; set; }
        public bool PriceSynced { get; set; }
        public bool StockSynced { get; set; }
        public bool Deactivated { get; set; }
    }

    public static class SnappMarketOrderItemHelper
    {
        /// <summary>
        /// First looks the barcode up on item sub-units through the item business service. When any
        /// match, only the first is used, and its item must be active in the cached item list. Only
        /// when no sub-unit matches does it fall back to an active cached item whose own barcode
        /// equals the input, ignoring case. A sub-unit hit whose item is inactive or missing
        /// returns false without trying the fallback. Blank input returns false with both outputs
        /// null.
        /// </summary>
        public static bool TryFindItemByBarcode(string barcode, out ItemRow item, out ItemSubUnitRow itemSubUnit)
        {
            item = null;
            itemSubUnit = null;

            if (string.IsNullOrWhiteSpace(barcode))
                return false;

            var subUnits = Framework.Service.ServiceFactory.Create<IItemBusiness>().FindItemSubUnitsByBarcode(barcode);
            if (subUnits != null && subUnits.Count > 0)
            {
                itemSubUnit = subUnits[0];
                int itemRef = itemSubUnit.ItemRef;
                item = Framework.Caching.CacheManager.GetList<ItemRow>().FirstOrDefault(i => i.IsActive && i.ItemID == itemRef);
                return item != null;
            }

            item = Framework.Caching.CacheManager.GetList<ItemRow>().FirstOrDefault(i => i.IsActive && string.Equals(i.BarCode, barcode, StringComparison.OrdinalIgnoreCase));
            return item != null;
        }

        public static string TryFindItemTitleByBarcode(string barcode)
        {
            // Returns null when the barcode does not resolve to an active item.
            return TryFindItemByBarcode(barcode, out var item, out _) ? item.Title : null;
        }

        /// <summary>
        /// Candidates are the sale prices for the item in the sub-unit's unit, or in the item's own
        /// unit when no sub-unit is given; item must not be null, and a missing unit means failure.
        /// Items not tracing purchase price take the first candidate. Tracing items need both
        /// saleType and snappFee, and take the first candidate whose price for that sale type
        /// equals the fee exactly.
        /// </summary>
        public static bool TryResolveItemSalePrice(
            ItemRow item, ItemSubUnitRow itemSubUnit, decimal? snappFee, int? saleType,
            IEnumerable<ItemSalePriceRow> itemSalePrices, out ItemSalePriceRow itemSalePrice)
        {
            itemSalePrice = null;

            var unitRef = itemSubUnit?.UnitRef ?? item.UnitRef;
            if (!unitRef.HasValue)
                return false;

            var salePriceCandidates = itemSalePrices
                .Where(isp => isp.ItemRef == item.ItemID && isp.UnitRef == unitRef.Value)
                .ToList();

            if (salePriceCandidates.Count == 0)
                return false;

            if (!item.TracingOnPurchasePrice)
            {
                itemSalePrice = salePriceCandidates[0];
                return true;
            }

            if (!saleType.HasValue || !snappFee.HasValue)
                return false;

            itemSalePrice = salePriceCandidates.FirstOrDefault(isp =>
                isp.GetSalePrice(saleType.Value) == snappFee);
            return itemSalePrice != null;
        }

        /// <summary>
        /// Divides by the sub-unit ratio: 12 main units with a ratio of 6 gives 2. With no sub-unit
        /// the quantity is returned unchanged, and a ratio of zero or less returns 0 instead of
        /// dividing.
        /// </summary>
        public static decimal ConvertMainUnitQuantityToOrderUnit(decimal mainUnitQuantity,
            ItemSubUnitRow itemSubUnit)
        {
            if (itemSubUnit == null)
                return mainUnitQuantity;

            var unitsRatio = (decimal)itemSubUnit.UnitsRatio;
            if (unitsRatio <= 0)
                return 0m;

            return mainUnitQuantity / unitsRatio;
        }
    }
}
