/*
 * Exercises the order DAO against a fresh database file. NewOrder builds a dataset holding one
 * order, one coupon, two item lines and one replacement on the second line. Save writes the
 * dataset and accepts its changes, and the tests check the values read back and the row-by-row
 * dataset comparison. The static constructor deletes the database file once, before any test in
 * the class runs.
 */
using System;
using System.IO;
using System.Linq;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using SnappMarket.Tests;
using Xunit;

namespace SnappMarket.Common.Tests
{
    /// <summary>Orders stored and read through the order DAO and datasets, on a fresh database.</summary>
    public class OrderStoreTests
    {
        /// <summary>
        /// One DAO per test instance, since xUnit creates a new instance of the class for each
        /// test.
        /// </summary>
        private readonly DsSnappMarketOrderInvoiceBaseDAO dao = new DsSnappMarketOrderInvoiceBaseDAO();

        static OrderStoreTests()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RENNOTIA.db"));
        }

        private void Save(DsSnappMarketOrderInvoice ds)
        {
            TestEnvironment.WaitOutsideLockCheck();
            // Accepting after saving leaves the dataset with no pending changes and with the row
            // IDs that FetchByID is later called with.
            dao.Save(ds);
            dao.AcceptChanges(ds);
        }

        /// <summary>
        /// Each child row points at its parent through the parent's ID, read right after AddRow.
        /// The replacement hangs off the second item, so the first item has none.
        /// </summary>
        private static DsSnappMarketOrderInvoice NewOrder(string code, DateTime orderDate, SnappMarketOrderInvoiceState state = SnappMarketOrderInvoiceState.Sent)
        {
            var ds = new DsSnappMarketOrderInvoice();
            var order = ds.SnappMarketOrderInvoice.NewTypedRow();
            order.Code = code;
            order.OrderDate = orderDate;
            order.State = state;
            order.FiscalPeriodRef = 1;
            order.FullName = "مشتري " + code;
            order.PartyPhone = "09120000000";
            order.DeliveryPrice = 200;
            order.PackingPrice = 50;
            order.TotalPrice = 1250;
            ds.SnappMarketOrderInvoice.AddRow(order);

            var coupon = ds.SnappMarketOrderCoupon.NewTypedRow();
            coupon.SnappMarketOrderInvoiceRef = order.ID;
            coupon.Title = "تخفيف";
            coupon.RewardCode = SnappMarketOrderCouponRewardType.TOTAL_DISCOUNT;
            ds.SnappMarketOrderCoupon.AddRow(coupon);

            for (int i = 1; i <= 2; i++)
            {
                var item = ds.SnappMarketOrderInvoiceItem.NewTypedRow();
                item.SnappMarketOrderInvoiceRef = order.ID;
                item.RowNumber = i;
                item.Barcode = code + "-" + i;
                item.Title = "كالا " + i;
                item.Quantity = i;
                item.Price = 200 * i;
                ds.SnappMarketOrderInvoiceItem.AddRow(item);
            }

            var replacement = ds.SnappMarketOrderInvoiceItemReplacement.NewTypedRow();
            replacement.SnappMarketOrderInvoiceItemRef = ds.SnappMarketOrderInvoiceItem[1].ID;
            replacement.ReplacementBarcode = "R-" + code;
            ds.SnappMarketOrderInvoiceItemReplacement.AddRow(replacement);
            return ds;
        }

        [Fact]
        public void SavedOrderIsFetchedBackByIdWithItsCouponItemsAndReplacements()
        {
            var ds = NewOrder("A1", new DateTime(2026, 3, 1, 10, 30, 0));
            Save(ds);
            int id = ds.SnappMarketOrderInvoice[0].ID;
            Assert.True(id > 0);

            var fetched = dao.FetchByID(id, true);

            var order = Assert.Single(fetched.SnappMarketOrderInvoice);
            Assert.Equal("A1", order.Code);
            Assert.Equal(new DateTime(2026, 3, 1, 10, 30, 0), order.OrderDate);
            Assert.Equal(SnappMarketOrderInvoiceState.Sent, order.State);
            // Number and Version are 1 for the only order that this class saves to the fresh
            // database.
            Assert.Equal(1, order.Number);
            Assert.Equal(1, order.Version);
            Assert.Equal(12500m, order.TotalPriceRial);
            Assert.Equal(2000m, order.DeliveryPriceRial);
            Assert.Equal(10000m, order.ProductsTotalPriceRial);
            Assert.Equal(SnappMarketOrderCouponRewardType.TOTAL_DISCOUNT, Assert.Single(order.SnappMarketOrderCoupons).RewardCode);
            var items = order.SnappMarketOrderInvoiceItems.OrderBy(i => i.RowNumber).ToList();
            Assert.Equal(new[] { "A1-1", "A1-2" }, items.Select(i => i.Barcode));
            Assert.Empty(items[0].SnappMarketOrderInvoiceItemReplacements);
            var replacement = Assert.Single(items[1].SnappMarketOrderInvoiceItemReplacements);
            Assert.Equal("R-A1", replacement.ReplacementBarcode);
            // NewOrder never sets OriginalBarcode; it comes back as the barcode of the item the
            // replacement points at.
            Assert.Equal("A1-2", replacement.OriginalBarcode);
            Assert.True(fetched.IsEqualTo(ds));
        }

        [Fact]
        public void EqualityComparerComparesOrdersRowByRow()
        {
            var date = new DateTime(2026, 3, 1);
            var a = NewOrder("E1", date);
            Assert.True(a.IsEqualTo(NewOrder("E1", date)));

            var otherState = NewOrder("E1", date, SnappMarketOrderInvoiceState.Accepted);
            Assert.False(a.IsEqualTo(otherState));
            // The extra true argument lets the comparison pass despite the different State.
            Assert.True(a.IsEqualTo(otherState, true));

            var otherItem = NewOrder("E1", date);
            otherItem.SnappMarketOrderInvoiceItem[1].Quantity = 5;
            Assert.False(a.IsEqualTo(otherItem));

            var deletedCoupon = NewOrder("E1", date);
            // Accepting first turns the Delete into a pending deletion of an unchanged row, rather
            // than the removal of a row that was only added.
            deletedCoupon.AcceptChanges();
            deletedCoupon.SnappMarketOrderCoupon[0].Delete();
            Assert.False(a.IsEqualTo(deletedCoupon));
        }
    }
}
