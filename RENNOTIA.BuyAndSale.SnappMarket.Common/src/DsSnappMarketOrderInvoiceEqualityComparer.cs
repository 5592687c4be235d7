/*
 * Compares two order-invoice datasets by content. The master, item and coupon tables are each
 * reduced to their non-deleted rows, and each pair must have the same count. The rows are then
 * compared position by position, cell by cell. Row order matters, so the same rows in a different
 * order compare unequal. Null and DBNull cells count as equal, and an optional flag lets orders
 * that differ only in State compare equal.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public static class DsSnappMarketOrderInvoiceEqualityComparer
    {
        /// <summary>
        /// Two nulls or the same instance are equal; a single null is not. The tables are checked
        /// in turn, and the first mismatch returns false without looking further. Example: x has
        /// two items, one of them deleted, and y has one item; both live lists hold one row, so
        /// that pair is compared.
        /// </summary>
        public static bool IsEqualTo(this DsSnappMarketOrderInvoice x, DsSnappMarketOrderInvoice y, bool IngnoreState = false)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x is null || y is null) return false;

            var xMasters = LiveRows(x.SnappMarketOrderInvoice);
            var yMasters = LiveRows(y.SnappMarketOrderInvoice);
            if (xMasters.Count != yMasters.Count) return false;
            for (var i = 0; i < xMasters.Count; i++)
                if (!MasterRowEquals(xMasters[i], yMasters[i], IngnoreState)) return false;

            var xItems = LiveRows(x.SnappMarketOrderInvoiceItem);
            var yItems = LiveRows(y.SnappMarketOrderInvoiceItem);
            if (xItems.Count != yItems.Count) return false;
            for (var i = 0; i < xItems.Count; i++)
                if (!ItemRowEquals(xItems[i], yItems[i])) return false;

            var xCoupons = LiveRows(x.SnappMarketOrderCoupon);
            var yCoupons = LiveRows(y.SnappMarketOrderCoupon);
            if (xCoupons.Count != yCoupons.Count) return false;
            for (var i = 0; i < xCoupons.Count; i++)
                if (!CouponRowEquals(xCoupons[i], yCoupons[i])) return false;


            return true;
        }

        /// <summary>
        /// Deleted rows are skipped because DataRow throws when their current values are read. A
        /// null table gives an empty list, so it equals an empty table.
        /// </summary>
        private static List<TRow> LiveRows<TRow>(IEnumerable<TRow> rows) where TRow : DataRow
        {
            return rows == null
                ? new List<TRow>()
                : rows.Where(r => r.RowState != DataRowState.Deleted).ToList();
        }

        /// <summary>
        /// Only the listed columns decide master equality. When IngnoreState is true the State
        /// comparison is bypassed, so an order whose status changed but whose data did not still
        /// counts as equal.
        /// </summary>
        private static bool MasterRowEquals(SnappMarketOrderInvoiceRow a, SnappMarketOrderInvoiceRow b, bool IngnoreState)
        {
            return CellEquals(a.Code, b.Code) &&
                   (CellEquals(a.State, b.State) || IngnoreState) &&
                   CellEquals(a.FullName, b.FullName) &&
                   CellEquals(a.PartyPhone, b.PartyPhone) &&
                   CellEquals(a.Comment, b.Comment) &&
                   CellEquals(a.DeliverAddress, b.DeliverAddress) &&
                   CellEquals(a.OrderDate, b.OrderDate) &&
                   CellEquals(a.DeliveryPrice, b.DeliveryPrice) &&
                   CellEquals(a.PackingPrice, b.PackingPrice) &&
                   CellEquals(a.DeliveryTime, b.DeliveryTime) &&
                   CellEquals(a.PreparationTime, b.PreparationTime) &&
                   CellEquals(a.ExpeditionType, b.ExpeditionType) &&
                   CellEquals(a.ExpeditionTypeTitle, b.ExpeditionTypeTitle) &&
                   CellEquals(a.DiscountType, b.DiscountType) &&
                   CellEquals(a.DiscountTypeTitle, b.DiscountTypeTitle) &&
                   CellEquals(a.DiscountValue, b.DiscountValue) &&
                   CellEquals(a.PreOrderTime, b.PreOrderTime) &&
                   CellEquals(a.NewOrderDate, b.NewOrderDate) &&
                   CellEquals(a.OrderPaymentTypeCode, b.OrderPaymentTypeCode) &&
                   CellEquals(a.OrderPaymentTypeCodeTitle, b.OrderPaymentTypeCodeTitle) &&
                   CellEquals(a.VendorMaxPreparationTime, b.VendorMaxPreparationTime) &&
                   CellEquals(a.VendorCode, b.VendorCode) &&
                   CellEquals(a.TotalPrice, b.TotalPrice);
        }

        /// <summary>
        /// Only these six cells decide item equality; other item columns are not compared.
        /// </summary>
        private static bool ItemRowEquals(SnappMarketOrderInvoiceItemRow a, SnappMarketOrderInvoiceItemRow b)
        {
            return CellEquals(a.Barcode, b.Barcode) &&
                   CellEquals(a.Quantity, b.Quantity) &&
                   CellEquals(a.Discount, b.Discount) &&
                   CellEquals(a.Price, b.Price) &&
                   CellEquals(a.Vat, b.Vat) &&
                   CellEquals(a.BundleCode, b.BundleCode);
        }


        /// <summary>
        /// Coupon rows likewise compare only the listed cells.
        /// </summary>
        private static bool CouponRowEquals(SnappMarketOrderCouponRow a, SnappMarketOrderCouponRow b)
        {
            return CellEquals(a.ExternalID, b.ExternalID) &&
                   CellEquals(a.RewardCode, b.RewardCode) &&
                   CellEquals(a.RewardCodeTitle, b.RewardCodeTitle) &&
                   CellEquals(a.ConditionCode, b.ConditionCode) &&
                   CellEquals(a.Descriptions, b.Descriptions) &&
                   CellEquals(a.ProductVariationID, b.ProductVariationID) &&
                   CellEquals(a.DeliveryFee, b.DeliveryFee) &&
                   CellEquals(a.SfShare, b.SfShare) &&
                   CellEquals(a.MaxDiscount, b.MaxDiscount) &&
                   CellEquals(a.Total, b.Total) &&
                   CellEquals(a.MaxDiscountAmount, b.MaxDiscountAmount);
        }


        /// <summary>
        /// Treats null and DBNull.Value as the same empty value: both empty gives true, exactly one
        /// empty gives false, and otherwise object.Equals decides. Boxed values of different types,
        /// such as int 5 and long 5, compare unequal.
        /// </summary>
        private static bool CellEquals(object a, object b)
        {
            var aNull = a == null || a == System.DBNull.Value;
            var bNull = b == null || b == System.DBNull.Value;
            if (aNull && bNull) return true;
            if (aNull ^ bNull) return false;
            return Equals(a, b);
        }
    }
}
