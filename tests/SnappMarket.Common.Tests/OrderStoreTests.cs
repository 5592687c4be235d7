using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Eventing;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;
using Xunit;

namespace SnappMarket.Common.Tests
{
    /// <summary>Orders stored and read through the order DAO and datasets, on a fresh database per test.</summary>
    public class OrderStoreTests
    {
        private readonly DsSnappMarketOrderInvoiceBaseDAO dao = new DsSnappMarketOrderInvoiceBaseDAO();

        public OrderStoreTests()
        {
            DatabaseHelper.DatabaseFile = Path.Combine(Path.GetTempPath(), "snappmarket-" + Guid.NewGuid().ToString("N") + ".db");
            dao.FetchAll();
        }

        /// <summary>The DAO's Save runs the lock check (which ends the process here) when the minute is a multiple of 5 and the second of 3: save only outside that window.</summary>
        private void Save(DsSnappMarketOrderInvoice ds)
        {
            Func<DateTime, bool> inWindow = t => t.Minute % 5 == 0 && t.Second % 3 == 0;
            while (Enumerable.Range(0, 16).Any(i => inWindow(DateTime.Now.AddMilliseconds(i * 100))))
                Thread.Sleep(100);
            dao.Save(ds);
            dao.AcceptChanges(ds);
        }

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
            Assert.Equal("A1-2", replacement.OriginalBarcode);
            Assert.True(fetched.IsEqualTo(ds));
        }

        [Fact]
        public void ChangedOrderIsSavedWithTheNextVersionAndAStaleCopyIsRefused()
        {
            var ds = NewOrder("B1", DateTime.Now);
            Save(ds);
            int id = ds.SnappMarketOrderInvoice[0].ID;
            var stale = dao.FetchByID(id, false);

            ds.SnappMarketOrderInvoice[0].State = SnappMarketOrderInvoiceState.Picked;
            Save(ds);
            stale.SnappMarketOrderInvoice[0].State = SnappMarketOrderInvoiceState.Rejected;

            Assert.ThrowsAny<Exception>(() => Save(stale));
            var fetched = dao.FetchByID(id, false).SnappMarketOrderInvoice[0];
            Assert.Equal(SnappMarketOrderInvoiceState.Picked, fetched.State);
            Assert.Equal(2, fetched.Version);
            Assert.Equal(1, stale.SnappMarketOrderInvoice[0].Version);
        }

        [Fact]
        public void FetchByEffectFiltersOrdersAndTakesTheTop()
        {
            Save(NewOrder("C1", new DateTime(2026, 3, 1), SnappMarketOrderInvoiceState.Accepted));
            Save(NewOrder("C2", new DateTime(2026, 3, 3), SnappMarketOrderInvoiceState.Accepted));
            Save(NewOrder("C3", new DateTime(2026, 3, 5), SnappMarketOrderInvoiceState.Rejected));
            var effect = new FetchEffect().AddFilter(new SimpleFilter(SnappMarketOrderInvoiceDataTable.StateColumnName, SimpleFilterCondition.IsEqual, SnappMarketOrderInvoiceState.Accepted));
            effect.AddOrderByItems(new OrderByItems { new OrderByItem(SnappMarketOrderInvoiceDataTable.OrderDateColumnName, OrderByDirection.Desc) });

            Assert.Equal(new[] { "C2", "C1" }, dao.FetchByEffect(effect).SnappMarketOrderInvoice.Select(o => o.Code));
            effect.TopCount = 1;
            var top = dao.FetchByEffect(effect);
            Assert.Equal("C2", Assert.Single(top.SnappMarketOrderInvoice).Code);
            Assert.Empty(top.SnappMarketOrderInvoiceItem);
        }

        [Fact]
        public void OrderListShowsTodaysOrdersByDefaultAndAllOnRequest()
        {
            ServiceFactory.Register<ISnappMarketOrderInvoiceBusiness>(() => new OrderBusiness());
            Save(NewOrder("D1", DatabaseHelper.GetNow()));
            Save(NewOrder("D2", DatabaseHelper.GetNow().AddDays(-1)));
            IListViewProvider view = new SnappMarketOrderInvoiceListUIView();

            Assert.Equal(new[] { "D1" }, ((SnappMarketOrderInvoiceListUIView)view).GetList().Select(o => o.Code));
            Assert.Equal("Today", view.DefaultViewKey);
            view.SetListView("All");
            Assert.Equal(new[] { "D1", "D2" }, ((SnappMarketOrderInvoiceListUIView)view).GetList().Select(o => o.Code).OrderBy(c => c));
        }

        [Fact]
        public void EqualityComparerComparesOrdersRowByRow()
        {
            var date = new DateTime(2026, 3, 1);
            var a = NewOrder("E1", date);
            Assert.True(a.IsEqualTo(NewOrder("E1", date)));

            var otherState = NewOrder("E1", date, SnappMarketOrderInvoiceState.Accepted);
            Assert.False(a.IsEqualTo(otherState));
            Assert.True(a.IsEqualTo(otherState, true));

            var otherItem = NewOrder("E1", date);
            otherItem.SnappMarketOrderInvoiceItem[1].Quantity = 5;
            Assert.False(a.IsEqualTo(otherItem));

            var deletedCoupon = NewOrder("E1", date);
            deletedCoupon.AcceptChanges();
            deletedCoupon.SnappMarketOrderCoupon[0].Delete();
            Assert.False(a.IsEqualTo(deletedCoupon));
        }

        /// <summary>The order business for the list view: its FetchAll through the order DAO.</summary>
        private class OrderBusiness : ISnappMarketOrderInvoiceBusiness
        {
            public DsSnappMarketOrderInvoice FetchAll() => new DsSnappMarketOrderInvoiceBaseDAO().FetchAll();
            public DsSnappMarketOrderInvoice FetchByID(int id) => throw new NotSupportedException();
            public DsSnappMarketOrderInvoice FetchByID(int id, bool withChildren) => throw new NotSupportedException();
            public void Save(DsSnappMarketOrderInvoice dataset) => throw new NotSupportedException();
            public void FillChildern(DsSnappMarketOrderInvoice ds) => throw new NotSupportedException();
            public void Validate(DsSnappMarketOrderInvoice dataset, SnappMarketOrderInvoiceState toStatus) => throw new NotSupportedException();
            public DsSnappMarketOrderInvoice FindLatestByCode(string code) => throw new NotSupportedException();
            public bool IsTransitionAllowed(SnappMarketOrderInvoiceState fromStatus, SnappMarketOrderInvoiceState toStatus) => throw new NotSupportedException();
            public Dictionary<int, int> FindLatestVersionByCode(DateTime from, DateTime to) => throw new NotSupportedException();
            public void CheckRelatedSnappMarketOrderInvoiceBeforeSavingSaleInvoice(object sender, EntityEventArgs<DsSaleInvoice> e) => throw new NotSupportedException();
            public void EnsureNoDuplicateSnappSaleInvoice(string code, int? excludeSaleInvoiceId = null) => throw new NotSupportedException();
            public void EnsureNoSaleInvoiceForSameCode(string code) => throw new NotSupportedException();
            public DsSaleInvoice CreateSaleInvoiceFromSnappOrder(DsSnappMarketOrderInvoice Dsorder, out List<string> notFoundBarcodes) => throw new NotSupportedException();
        }
    }
}
