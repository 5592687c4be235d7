/*
 * Runs the SnappMarket plug-in's business services, each created through ServiceFactory, against
 * the marketplace server and broker kept by the SnappMarketEnvironment collection fixture. The
 * tests cover receiving pushed orders, the accept and reject rules, building a sale invoice from
 * an accepted order, and syncing items. Checks on the marketplace side read the fixture's
 * ServerLog; checks on the stored side go through the same services. The receiver test and the
 * item sync call WaitOutsideLockCheck before anything is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.BuyAndSale.SnappMarket.Business;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Service;
using Xunit;
using static SnappMarket.Business.Tests.SnappMarketEnvironment;
using static SnappMarket.Tests.TestEnvironment;

namespace SnappMarket.Business.Tests
{
    /// <summary>The plug-in's business jobs through its own services, against the web API stand-in and a mosquitto broker.</summary>
    [Collection("SnappMarket")]
    public class SnappMarketBusinessTests
    {
        /// <summary>
        /// xUnit passes in the collection fixture, so the marketplace server, its log and the
        /// stored orders are shared by every test in the "SnappMarket" collection.
        /// </summary>
        private readonly SnappMarketEnvironment env;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets fresh service objects.
        /// </summary>
        private readonly ISnappMarketOrderInvoiceBusiness orders = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();
        private readonly ISnappMarketOrderManagementService management = ServiceFactory.Create<ISnappMarketOrderManagementService>();

        public SnappMarketBusinessTests(SnappMarketEnvironment env)
        {
            this.env = env;
        }

        private SnappMarketOrderInvoiceRow Stored(int id) => orders.FetchByID(id, true).SnappMarketOrderInvoice[0];

        [Fact]
        public async Task ReceiverTakesInPushedOrdersWhileRunning()
        {
            var notifications = new List<NotificationChangedEventArgs>();
            // Notifications are collected so that the new-order notice for R1 can be checked after
            // it is stored.
            NotificationService.Instance.NotificationChanged += (s, e) => notifications.Add(e);
            var receiver = ServiceFactory.Create<ISnappMarketOrderReceiverService>();
            WaitOutsideLockCheck();

            await receiver.Start();
            Assert.True(receiver.IsRunning);
            env.AddOrder(Order("R1", 0, 0, (KnownBarcode, 1, 4500)));
            // The lookup uses ?. at each step because the order may not be stored yet; WaitFor
            // polls until its state is AckReceived.
            WaitFor(() => orders.FindLatestByCode("R1")?.SnappMarketOrderInvoice.FirstOrDefault()?.State == SnappMarketOrderInvoiceState.AckReceived, "order R1 to be stored and acknowledged");
            // The acknowledgement is a POST to the order's ack path, recorded in the server log.
            Assert.Contains("POST /va/v1/order/R1/ack", env.ServerLog);
            // While the receiver runs, it also pings the vendor endpoint.
            WaitFor(() => env.ServerLog.Contains("POST /va/v1/vendor/ping"), "a ping");
            Assert.Contains(notifications, n => n.NotificationKey == SnappMarketOrderReceiver.NewOrderNotificationKey && n.Message.Contains("R1"));

            await receiver.Stop();
            Assert.False(receiver.IsRunning);
            env.AddOrder(Order("R2"));
            // No poll can prove that something did not happen, so a fixed two seconds gives a
            // running receiver time to have stored R2.
            Thread.Sleep(2000);
            // FindLatestByCode returns a dataset with an empty table here, not null, since the
            // table is read without ?.
            Assert.Empty(orders.FindLatestByCode("R2").SnappMarketOrderInvoice);
        }

        [Fact]
        public void ARejectedOrderCannotBeAccepted()
        {
            // Receive returns the ID of the stored order.
            int rejected = env.Receive(Order("A2", 0, 0, (OtherBarcode, 1, 12000)));
            Assert.True(management.RejectOrder(orders.FetchByID(rejected, true), 2, out _));

            // Refused before the marketplace is asked.
            Assert.Throws<SgException>(() => management.AcceptOrder(orders.FetchByID(rejected, true), out _));
            // No accept request is in the server log, which shows the refusal happens before any
            // call to the marketplace.
            Assert.DoesNotContain("order/A2/accept", env.ServerLog);
        }

        [Fact]
        public void SaleInvoiceFromAnAcceptedOrderHasItsLinesAndOnlyOnce()
        {
            // The unknown barcode 6269999999999 is there to be reported as not found.
            int id = env.Receive(Order("S1", 3000, 500, (KnownBarcode, 2, 4500), ("6269999999999", 1, 100), (PackBarcode, 1, 54000)));
            Assert.True(management.AcceptOrder(orders.FetchByID(id, true), out _));

            var invoice = orders.CreateSaleInvoiceFromSnappOrder(orders.FetchByID(id, true), out var notFound);

            // The unknown barcode is listed in notFound and gets no invoice line.
            Assert.Equal(new[] { "6269999999999" }, notFound);
            var header = invoice.SaleInvoice[0];
            Assert.Equal(PartyId, header.PartyRef);
            Assert.Equal(id, header.SnappMarketOrderInvoiceRef);
            var lines = invoice.SaleInvoiceItem.OrderBy(l => l.RowNumber).ToList();
            // Lines are sorted by RowNumber. The known item and the pack both map to GoodsId,
            // followed by the delivery and packing items.
            Assert.Equal(new[] { GoodsId, GoodsId, DeliveryId, PackingId }, lines.Select(l => l.ItemRef));
            // Each price is ten times the order figure times the quantity. For example, 2 × 4500 ×
            // 10 = 90000, 54000 × 10 = 540000, 3000 × 10 = 30000 and 500 × 10 = 5000.
            Assert.Equal(new decimal?[] { 90000, 540000, 30000, 5000 }, lines.Select(l => l.Price));
            // A pack of 12: its quantity and fee in the main unit.
            Assert.Equal((12m, 45000m), (lines[1].Quantity, lines[1].MainUnitFee.Value));

            // The plug-in's before-save check of the host's sale invoice: the party must be the configured one.
            header.PartyRef = PartyId + 1;
            // Saving with the wrong party throws. Restoring PartyId lets the same invoice save on
            // the next call.
            Assert.Throws<SgException>(() => ServiceFactory.Create<ISaleInvoiceBusiness>().Save(invoice));
            header.PartyRef = PartyId;
            ServiceFactory.Create<ISaleInvoiceBusiness>().Save(invoice);

            // Once issued, the order gets no second invoice and can no longer be rejected.
            Assert.Throws<SgException>(() => orders.CreateSaleInvoiceFromSnappOrder(orders.FetchByID(id, true), out _));
            Assert.Throws<SgException>(() => management.RejectOrder(orders.FetchByID(id, true), 2, out _));
        }

        [Fact]
        public void ItemSyncReadsProductsAndPushesPriceStockAndDeactivation()
        {
            var sync = ServiceFactory.Create<ISnappMarketItemSyncService>();
            var remote = sync.GetItems();
            // Before the sync, the marketplace lists KnownBarcode at 45000.
            Assert.Equal(45000m, remote.Single(i => i.Barcode == KnownBarcode).Price);

            WaitOutsideLockCheck();
            var ds = new DsSnappMarketItemSync();
            // Only two local rows are pushed; RemoteOnlyBarcode is not among them.
            foreach (var (barcode, price, stock) in new[] { (KnownBarcode, 50000m, 5m), (OtherBarcode, 120000m, 7m) })
            {
                var row = ds.SnappMarketItemSync.NewTypedRow();
                row.ItemRef = GoodsId;
                row.BarCode = barcode;
                row.Price = price;
                row.AvailableStock = stock;
                ds.SnappMarketItemSync.AddRow(row);
            }
            // The second argument is the list of rows to push: here every row in the dataset.
            sync.SyncSnappItems(ds, ds.SnappMarketItemSync.ToList());

            remote = sync.GetItems();
            Assert.Equal(50000m, remote.Single(i => i.Barcode == KnownBarcode).Price);
            Assert.Equal(7m, remote.Single(i => i.Barcode == OtherBarcode).AvailableStock);
            // The product that exists only on the marketplace, with no local row, ends up inactive
            // after the sync.
            Assert.False(remote.Single(i => i.Barcode == RemoteOnlyBarcode).IsActive);
            // A token the marketplace no longer knows: the client logs in again and repeats the call.
            env.RestartServer();
            // The three products are KnownBarcode, OtherBarcode and RemoteOnlyBarcode.
            Assert.Equal(3, sync.GetItems().Count);
            // Code 3001 in the server log is the marketplace's reply to the old token, before the
            // client logged in again.
            Assert.Contains("\"code\":3001", env.ServerLog);
            var stored = ServiceFactory.Create<ISnappMarketItemSyncBusiness>().FetchAll().SnappMarketItemSync.Single(r => r.BarCode == KnownBarcode);
            // The sync also keeps the pushed price locally as SnappPrice.
            Assert.Equal(50000m, stored.SnappPrice);
        }
    }
}
