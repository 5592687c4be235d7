/*
 * Starts a local MQTT broker and the web API server process on free loopback ports, then seeds a
 * fresh database with settings and master data that point at both. One instance is shared by every
 * test in the "SnappMarket" collection. The constructor's order matters: the time zone links come
 * first, the broker starts before the API server that is given its address, and the data file
 * exists before the server reads it. AddOrder rewrites the server's data file and waits for its
 * log, and Receive then runs the order receiver once so the order is stored. Dispose kills both
 * processes and deletes the temporary directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using RENNOTIA.BuyAndSale.SnappMarket.Business;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Service;
using Xunit;
using static SnappMarket.Tests.TestEnvironment;

namespace SnappMarket.Business.Tests
{
    /// <summary>
    /// Registers the environment as a collection fixture, so xUnit builds it once and disposes it
    /// after the last test in collections named "SnappMarket".
    /// </summary>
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
        /// <summary>
        /// Barcodes shared by the API data and the seeded database. KnownBarcode belongs to local
        /// item GoodsId and PackBarcode to its twelve-unit sub unit. OtherBarcode and
        /// RemoteOnlyBarcode appear only in the API's product list.
        /// </summary>
        public const string Vendor = "V1", Secret = "S1", KnownBarcode = "6260000000017", OtherBarcode = "6260000000024", RemoteOnlyBarcode = "6260000000031", PackBarcode = "6260000000048";
        /// <summary>
        /// Row IDs that are both seeded into the database and written into the settings, so the
        /// configured party, stock, sale type and service items resolve to these rows.
        /// </summary>
        public const int PartyId = 7, StockId = 3, SaleType = 1, GoodsId = 11, DeliveryId = 12, PackingId = 13;
        /// <summary>
        /// A directory unique to this run that holds the zone links, the broker config and the
        /// API's data file; Dispose deletes it recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snappmarket-" + Guid.NewGuid().ToString("N"));
        private readonly Process broker;
        private readonly string serverArguments;
        private Process server;
        private readonly StringBuilder serverLog = new StringBuilder();
        /// <summary>
        /// The API server's data, mirrored to DataFile by WriteData; AddOrder locks it while
        /// appending an order.
        /// </summary>
        private readonly JObject data;

        public SnappMarketEnvironment()
        {
            Directory.CreateDirectory(dir);
            // The mappers look up the "Iran Standard Time" zone; Mono finds it through TZDIR.
            var tz = Path.Combine(dir, "zoneinfo");
            Directory.CreateDirectory(tz);
            // Links every system zone entry, so ordinary zone names still resolve once TZDIR
            // points at this directory.
            foreach (var entry in Directory.EnumerateFileSystemEntries("/usr/share/zoneinfo"))
                Symlink(entry, Path.Combine(tz, Path.GetFileName(entry)));
            // Adds the Windows-style zone name as a link to Asia/Tehran.
            Symlink("/usr/share/zoneinfo/Asia/Tehran", Path.Combine(tz, "Iran Standard Time"));
            Environment.SetEnvironmentVariable("TZDIR", tz);

            // Both ports must be chosen before the broker config, the server arguments and the
            // settings that embed them are written.
            int mqttPort = FreePort(), apiPort = FreePort();
            File.WriteAllText(Path.Combine(dir, "mosquitto.conf"), $"listener {mqttPort} 127.0.0.1\nallow_anonymous true\n");
            // The broker listens only on loopback and allows anonymous access, so the receiver
            // connects without credentials. Its output is not captured because null is passed.
            broker = Start(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", $"-c \"{Path.Combine(dir, "mosquitto.conf")}\"", null);

            data = new JObject
            {
                ["vendorCode"] = Vendor,
                ["clientSecret"] = Secret,
                ["declineReasons"] = new JArray(new JObject { ["id"] = 2, ["title"] = "ناموجود" }),
                ["products"] = new JArray(Product(KnownBarcode, 5, 4500), Product(OtherBarcode, 3, 12000), Product(RemoteOnlyBarcode, 9, 700)),
                ["orders"] = new JArray()
            };
            // The data file has to exist before the server starts, because its path is passed on
            // the command line.
            WriteData();
            // The arguments are kept so that RestartServer can launch the same server again: the
            // program, the data file path, the HTTP port and the broker address.
            serverArguments = $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SnappMarketApi.exe")}\" \"{DataFile}\" {apiPort} 127.0.0.1:{mqttPort}";
            RestartServer();

            // Removes any database file left beside the test binaries by an earlier run before
            // seeding.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RENNOTIA.db"));
            MessageService.LoadComponentMessages();
            // The settings and the host's master data, through the host's loader.
            XElement Row(string table, params (string, object)[] values) => new XElement(table, values.Select(v => new XAttribute(v.Item1, v.Item2)));
            var settings = new[]
            {
                ("SnappMarketVendorCode", Vendor), ("SnappMarketClientSecret", Secret), ("SnappMarketOrderReceiverHost", Environment.MachineName),
                ("SnappMarketAuthBaseUrl", $"http://127.0.0.1:{apiPort}"), ("SnappMarketApiBaseUrl", $"http://127.0.0.1:{apiPort}/va/v1/"),
                ("SnappMarketBrokerUrl", $"mqtt://127.0.0.1:{mqttPort}"), ("SnappMarketParty", PartyId.ToString()), ("SnappMarketStock", StockId.ToString()),
                ("SnappMarketSalesType", SaleType.ToString()), ("SnappMarketDeliveryService", DeliveryId.ToString()), ("SnappMarketPackingService", PackingId.ToString())
            }.Select(v => Row("Configuration", ("Key", v.Item1), ("Value", v.Item2)));
            // Seeds one Type 0 item with KnownBarcode and two Type 1 items for delivery and
            // packing. The Where drops pairs whose value is null, so the two service items get no
            // BarCode attribute.
            var items = new[] { (GoodsId, "G1", 0, KnownBarcode), (DeliveryId, "S1", 1, (string)null), (PackingId, "S2", 1, null) }
                .Select(i => Row("Item", new (string, object)[] { ("ItemID", i.Item1), ("Code", i.Item2), ("Title", "كالا " + i.Item2), ("Type", i.Item3), ("UnitRef", 1), ("UnitTitle", "عدد"), ("IsActive", 1), ("BarCode", i.Item4) }
                    .Where(v => v.Item2 != null).ToArray()));
            // The fiscal period spans a year either side of today, so an order dated now falls
            // inside it. The sale price and the 12-unit sub unit with PackBarcode both belong to
            // GoodsId.
            Seed(settings.Concat(items).Concat(new[]
            {
                Row("FiscalPeriod", ("FiscalPeriodID", 1), ("StartDate", DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd")), ("EndDate", DateTime.Today.AddYears(1).ToString("yyyy-MM-dd"))),
                Row("Party", ("PartyID", PartyId), ("Code", "SNAPP"), ("FullName", "اسنپ ماركت"), ("IsCustomer", 1)),
                Row("Stock", ("StockID", StockId), ("Code", "01"), ("Title", "انبار مركزي"), ("IsMain", 1)),
                Row("ItemSalePrice", ("ItemSalePriceID", 1), ("ItemRef", GoodsId), ("UnitRef", 1), ("Price1", 45000)),
                Row("ItemSubUnit", ("ItemSubUnitID", 1), ("ItemRef", GoodsId), ("UnitRef", 2), ("UnitTitle", "بسته"), ("UnitsRatio", 12), ("IsUnitRatioConstant", 1), ("BarCode", PackBarcode))
            }).ToArray());
        }

        private string DataFile => Path.Combine(dir, "data.json");

        public string ServerLog
        {
            get
            {
                // Locks on the same builder that the output handlers append to, since those
                // handlers run on other threads.
                lock (serverLog)
                    return serverLog.ToString();
            }
        }

        /// <summary>Starts the API stand-in afresh: the tokens it gave out are gone.</summary>
        public void RestartServer()
        {
            // Stop ignores a null process, so the first call, from the constructor, only starts
            // the server.
            Stop(server);
            lock (serverLog)
                serverLog.Clear();
            server = Start("mono", serverArguments, serverLog);
            // Blocks until the server prints a line containing "listening", or throws after the
            // default twenty seconds.
            WaitFor(() => ServerLog.Contains("listening"), "the API stand-in to listen");
        }

        /// <summary>Puts the order on the server and waits until the server has announced it on the broker.</summary>
        public void AddOrder(JObject order)
        {
            // The lock keeps concurrent AddOrder calls from writing the file while the order list
            // is half updated.
            lock (data)
            {
                ((JArray)data["orders"]).Add(order);
                WriteData();
            }
            // Waits for a log line containing "/orders " followed by the order's code. Matching on
            // the code lets several orders be added one after another.
            WaitFor(() => ServerLog.Contains("/orders " + (string)order["code"]), "the server to announce order " + order["code"]);
        }

        /// <summary>
        /// Builds an order in the API's JSON shape. orderDate is Unix seconds one minute in the
        /// past, and price is 0 whatever the products are. For example, Order("O1", 100, 0,
        /// (KnownBarcode, 2, 4500)) gives one product line with quantity 2 and price 4500.
        /// </summary>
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
            // The order must be on the server before the receiver starts, because a start fetches
            // the latest orders.
            AddOrder(order);
            WaitOutsideLockCheck();
            var receiver = ServiceFactory.Create<ISnappMarketOrderReceiverService>();
            // Start and Stop are awaited synchronously, so the fetched order is stored by the time
            // Start returns.
            receiver.Start().GetAwaiter().GetResult();
            receiver.Stop().GetAwaiter().GetResult();
            // Reads back the latest stored invoice with this code and returns its ID; this fails
            // if the receiver stored nothing for the code.
            return ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>().FindLatestByCode((string)order["code"]).SnappMarketOrderInvoice[0].SnappMarketOrderInvoiceID;
        }

        /// <summary>
        /// Checks the condition, then polls every 100 ms. A condition that is already true returns
        /// at once, and the timeout is only tested after a failed check.
        /// </summary>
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

        private static JObject Product(string barcode, int stock, int price)
        {
            return new JObject { ["barcode"] = barcode, ["stock"] = stock, ["price"] = price, ["isActive"] = true, ["discount"] = 0, ["capacity"] = 20 };
        }

        /// <summary>
        /// Writes a temporary file and then moves it into place, so the server does not read a
        /// partly written file. The old file is deleted first because File.Move does not overwrite.
        /// </summary>
        private void WriteData()
        {
            var temp = DataFile + ".tmp";
            File.WriteAllText(temp, data.ToString());
            if (File.Exists(DataFile))
                File.Delete(DataFile);
            File.Move(temp, DataFile);
        }

        /// <summary>
        /// Runs ln and waits for it, so each link exists before the next step.
        /// </summary>
        private static void Symlink(string target, string link)
        {
            using (var ln = Process.Start(new ProcessStartInfo("ln", $"-s \"{target}\" \"{link}\"") { UseShellExecute = false }))
                ln.WaitForExit();
        }

        /// <summary>
        /// Redirects stdout and stderr and reads both asynchronously, which keeps the child from
        /// blocking on a full pipe. When output is given, each line from either stream is appended
        /// under its lock; otherwise the lines are read and dropped.
        /// </summary>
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

        /// <summary>
        /// Stops the server before the broker, then deletes the directory together with the data
        /// file and the links.
        /// </summary>
        public void Dispose()
        {
            Stop(server);
            Stop(broker);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Kill throws InvalidOperationException when the process has already exited. That case is
        /// ignored, so Stop can be called whatever state the process is in.
        /// </summary>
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
