using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.BuyAndSale.SnappMarket.Business;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.Framework.DAL.TableAdaptersManager;
using RENNOTIA.Framework.FiscalPeriodManagement.Common;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.Vouchers;
using Xunit;

namespace SnappMarket.Business.Tests
{
    [CollectionDefinition("SnappMarket")]
    public class SnappMarketCollection : ICollectionFixture<SnappMarketEnvironment>
    {
    }

    /// <summary>
    /// A mosquitto broker and the SnappMarket web API stand-in on free 127.0.0.1 ports, a fresh database with the
    /// host's master data, and the online-order settings pointing at both. One for all the tests.
    /// </summary>
    public sealed class SnappMarketEnvironment : IDisposable
    {
        public const string Vendor = "V1", Secret = "S1", KnownBarcode = "6260000000017", OtherBarcode = "6260000000024", RemoteOnlyBarcode = "6260000000031";
        public const int PartyId = 7, StockId = 3, SaleType = 1, GoodsId = 11, DeliveryId = 12, PackingId = 13;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snappmarket-" + Guid.NewGuid().ToString("N"));
        private readonly Process broker;
        private readonly string serverArguments;
        private Process server;
        private readonly StringBuilder serverLog = new StringBuilder();
        private readonly JObject data;

        public SnappMarketEnvironment()
        {
            Directory.CreateDirectory(dir);
            // The mappers look up the "Iran Standard Time" zone; Mono finds it through TZDIR.
            var tz = Path.Combine(dir, "zoneinfo");
            Directory.CreateDirectory(tz);
            foreach (var entry in Directory.EnumerateFileSystemEntries("/usr/share/zoneinfo"))
                Symlink(entry, Path.Combine(tz, Path.GetFileName(entry)));
            Symlink("/usr/share/zoneinfo/Asia/Tehran", Path.Combine(tz, "Iran Standard Time"));
            Environment.SetEnvironmentVariable("TZDIR", tz);

            int mqttPort = FreePort(), apiPort = FreePort();
            File.WriteAllText(Path.Combine(dir, "mosquitto.conf"), $"listener {mqttPort} 127.0.0.1\nallow_anonymous true\n");
            broker = Start(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", $"-c \"{Path.Combine(dir, "mosquitto.conf")}\"", null);

            data = new JObject
            {
                ["vendorCode"] = Vendor,
                ["clientSecret"] = Secret,
                ["declineReasons"] = new JArray(new JObject { ["id"] = 2, ["title"] = "ناموجود" }),
                ["products"] = new JArray(Product(KnownBarcode, 5, 4500), Product(OtherBarcode, 3, 12000), Product(RemoteOnlyBarcode, 9, 700)),
                ["orders"] = new JArray()
            };
            WriteData();
            serverArguments = $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SnappMarketApi.exe")}\" \"{DataFile}\" {apiPort} 127.0.0.1:{mqttPort}";
            RestartServer();

            DatabaseHelper.DatabaseFile = Path.Combine(dir, "RENNOTIA.db");
            MessageService.LoadComponentMessages();
            foreach (var setting in new[]
            {
                ("SnappMarketVendorCode", Vendor), ("SnappMarketClientSecret", Secret), ("SnappMarketOrderReceiverHost", Environment.MachineName),
                ("SnappMarketAuthBaseUrl", $"http://127.0.0.1:{apiPort}"), ("SnappMarketApiBaseUrl", $"http://127.0.0.1:{apiPort}/va/v1/"),
                ("SnappMarketBrokerUrl", $"mqtt://127.0.0.1:{mqttPort}"), ("SnappMarketParty", PartyId.ToString()), ("SnappMarketStock", StockId.ToString()),
                ("SnappMarketSalesType", SaleType.ToString()), ("SnappMarketDeliveryService", DeliveryId.ToString()), ("SnappMarketPackingService", PackingId.ToString())
            })
                ConfigurationService.SetConfigurationValue(setting.Item1, setting.Item2);
            AddMasterData();
        }

        private string DataFile => Path.Combine(dir, "data.json");

        public string ServerLog
        {
            get
            {
                lock (serverLog)
                    return serverLog.ToString();
            }
        }

        /// <summary>Starts the API stand-in afresh: the tokens it gave out are gone.</summary>
        public void RestartServer()
        {
            Stop(server);
            lock (serverLog)
                serverLog.Clear();
            server = Start("mono", serverArguments, serverLog);
            WaitFor(() => ServerLog.Contains("listening"), "the API stand-in to listen");
        }

        /// <summary>Puts the order on the server and waits until the server has announced it on the broker.</summary>
        public void AddOrder(JObject order)
        {
            lock (data)
            {
                ((JArray)data["orders"]).Add(order);
                WriteData();
            }
            WaitFor(() => ServerLog.Contains("/orders " + (string)order["code"]), "the server to announce order " + order["code"]);
        }

        public static JObject Order(string code, int deliveryPrice = 0, int packingPrice = 0, params (string Barcode, int Quantity, int Price)[] products)
        {
            return new JObject
            {
                ["code"] = code,
                ["fullName"] = "مشتري " + code,
                ["phone"] = "09120000000",
                ["price"] = 0,
                ["deliverAddress"] = "تهران",
                ["orderDate"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60,
                ["deliveryPrice"] = deliveryPrice,
                ["packingPrice"] = packingPrice,
                ["expeditionType"] = "DELIVERY",
                ["orderPaymentTypeCode"] = "ONLINE",
                ["vendorMaxPreparationTime"] = 20,
                ["vendorCode"] = Vendor,
                ["products"] = new JArray(products.Select(p => new JObject
                {
                    ["barcode"] = p.Barcode, ["quantity"] = p.Quantity, ["title"] = "كالا " + p.Barcode, ["productDiscount"] = 0, ["price"] = p.Price, ["vat"] = 0
                }))
            };
        }

        /// <summary>Puts the order on the server and has the receiver take it in (a start fetches the latest orders); gives its stored ID.</summary>
        public int Receive(JObject order)
        {
            AddOrder(order);
            WaitOutsideLockCheck();
            var receiver = ServiceFactory.Create<ISnappMarketOrderReceiverService>();
            receiver.Start().GetAwaiter().GetResult();
            receiver.Stop().GetAwaiter().GetResult();
            return ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>().FindLatestByCode((string)order["code"]).SnappMarketOrderInvoice[0].SnappMarketOrderInvoiceID;
        }

        /// <summary>
        /// The order DAO's Save runs the lock check (which ends the process here) when the minute is a multiple of 5 and
        /// the second of 3: a test that saves orders starts only when the next 40 seconds are outside that window.
        /// </summary>
        public static void WaitOutsideLockCheck()
        {
            while (Enumerable.Range(0, 41).Any(s => DateTime.Now.AddSeconds(s).Minute % 5 == 0))
                Thread.Sleep(500);
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        private void AddMasterData()
        {
            var fiscal = new FiscalPeriodDataTable();
            var period = fiscal.NewTypedRow();
            period.FiscalPeriodID = 1;
            period.Title = "1405";
            period.StartDate = DateTime.Today.AddYears(-1);
            period.EndDate = DateTime.Today.AddYears(1);
            fiscal.AddRow(period);
            TableAdapterFactory.GetAdapter<FiscalPeriodDataTable>().Save(fiscal, true);

            var parties = new PartyDataTable();
            var party = parties.NewTypedRow();
            party.ID = PartyId;
            party.Code = "SNAPP";
            party.FullName = "اسنپ ماركت";
            party.IsCustomer = true;
            parties.AddRow(party);
            TableAdapterFactory.GetAdapter<PartyDataTable>().Save(parties, true);

            var stocks = new StockDataTable();
            var stock = stocks.NewTypedRow();
            stock.StockID = StockId;
            stock.Code = "01";
            stock.Title = "انبار مركزي";
            stock.IsMain = true;
            stocks.AddRow(stock);
            TableAdapterFactory.GetAdapter<StockDataTable>().Save(stocks, true);

            var items = new ItemDataTable();
            foreach (var (id, code, type, barcode) in new[] { (GoodsId, "G1", ItemType.Goods, KnownBarcode), (DeliveryId, "S1", ItemType.Service, null), (PackingId, "S2", ItemType.Service, null) })
            {
                var item = items.NewTypedRow();
                item.ItemID = id;
                item.Code = code;
                item.Title = "كالا " + code;
                item.Type = type;
                item.BarCode = barcode;
                item.UnitRef = 1;
                item.UnitTitle = "عدد";
                item.IsActive = true;
                items.AddRow(item);
            }
            TableAdapterFactory.GetAdapter<ItemDataTable>().Save(items, true);

            var prices = new ItemSalePriceDataTable();
            var price = prices.NewTypedRow();
            price.ID = 1;
            price.ItemRef = GoodsId;
            price.UnitRef = 1;
            price.Price1 = 45000;
            prices.AddRow(price);
            TableAdapterFactory.GetAdapter<ItemSalePriceDataTable>().Save(prices, true);
        }

        private static JObject Product(string barcode, int stock, int price)
        {
            return new JObject { ["barcode"] = barcode, ["stock"] = stock, ["price"] = price, ["isActive"] = true, ["discount"] = 0, ["capacity"] = 20 };
        }

        private void WriteData()
        {
            var temp = DataFile + ".tmp";
            File.WriteAllText(temp, data.ToString());
            if (File.Exists(DataFile))
                File.Delete(DataFile);
            File.Move(temp, DataFile);
        }

        private static void Symlink(string target, string link)
        {
            using (var ln = Process.Start(new ProcessStartInfo("ln", $"-s \"{target}\" \"{link}\"") { UseShellExecute = false }))
                ln.WaitForExit();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Process Start(string file, string arguments, StringBuilder output)
        {
            var process = new Process { StartInfo = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            DataReceivedEventHandler append = (s, e) =>
            {
                if (output != null && e.Data != null)
                    lock (output)
                        output.AppendLine(e.Data);
            };
            process.OutputDataReceived += append;
            process.ErrorDataReceived += append;
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        public void Dispose()
        {
            Stop(server);
            Stop(broker);
            Directory.Delete(dir, true);
        }

        private static void Stop(Process process)
        {
            try
            {
                process?.Kill();
                process?.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
