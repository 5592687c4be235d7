/*
 * Starts the desktop shell for UI tests the way a user would. It links the time zones, starts the
 * MQTT broker and the web API server process, and writes a copy of the sample master data with
 * settings pointing at both. It then runs the shell's Main on its own STA thread and waits for the
 * main form. Tests touch the form only through Run, Begin/End and WaitFor, which marshal work to
 * the UI thread with BeginInvoke and wait with timeouts. The API's output goes to api.log, where
 * tests check which requests were sent, and Dispose closes the form and kills both processes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using RENNOTIA.Framework;
using RENNOTIA.Shell;
using Xunit;
using static SnappMarket.Tests.TestEnvironment;

namespace SnappMarket.UI.Tests
{
    /// <summary>
    /// The shell started as a user starts it (master data file on the command line), on a UI thread
    /// of its own, with the broker and the web API stand-in it talks to.
    /// </summary>
    public sealed class ShellFixture : IDisposable
    {
        /// <summary>
        /// Static, so the ports are chosen once per process and stay the same when StartBroker
        /// restarts the broker.
        /// </summary>
        public static readonly int ApiPort = FreePort(), BrokerPort = FreePort();
        /// <summary>
        /// All files the fixture reads and writes live beside the test binaries.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly Process _api;
        private Process _broker;
        private readonly Thread _ui;

        public ShellFixture()
        {
            // Removes the database and the request log left by an earlier run.
            File.Delete(Path.Combine(Dir, "RENNOTIA.db"));
            File.Delete(Path.Combine(Dir, "api.log"));
            // The order mappers look up the "Iran Standard Time" zone; Mono finds it through TZDIR.
            var zones = Path.Combine(Dir, "zoneinfo");
            Directory.CreateDirectory(zones);
            // One shell command links every zone entry and adds the Windows-style zone name for
            // Asia/Tehran; -sfn replaces links that are already there.
            Start("bash", $"-c 'ln -sfn /usr/share/zoneinfo/* \"{zones}/\" && ln -sfn /usr/share/zoneinfo/Asia/Tehran \"{zones}/Iran Standard Time\"'").WaitForExit();
            Environment.SetEnvironmentVariable("TZDIR", zones);
            // The broker is started before the API server, which is given its address.
            StartBroker();
            File.WriteAllText(Path.Combine(Dir, "api-data.json"), ApiData());
            _api = Start("mono", $"\"{Path.Combine(Dir, "SnappMarketApi.exe")}\" \"{Path.Combine(Dir, "api-data.json")}\" {ApiPort} 127.0.0.1:{BrokerPort}");
            var listening = new ManualResetEventSlim();
            // Each output line is appended to api.log. A null line, which arrives when the output
            // stream closes, also releases the wait, so a server that exits early does not hold up
            // startup for the full timeout.
            _api.OutputDataReceived += (s, e) =>
            {
                File.AppendAllText(Path.Combine(Dir, "api.log"), e.Data + "\n");
                if (e.Data == null || e.Data.Contains("listening"))
                    listening.Set();
            };
            _api.ErrorDataReceived += (s, e) => File.AppendAllText(Path.Combine(Dir, "api.log"), "ERR " + e.Data + "\n");
            _api.BeginOutputReadLine();
            _api.BeginErrorReadLine();
            // Waits up to twenty seconds for the listening line or for the end of the output.
            listening.Wait(20000);
            var data = XDocument.Load(Path.Combine(Dir, "SampleData.xml"));
            // Removes the sample file's own Configuration rows, so only the settings added below
            // are seeded.
            foreach (var e in data.Root.Elements("Configuration").ToList())
                e.Remove();
            // Points the shell at the local API and broker, with the stock, party, sale type and
            // service item IDs it is to use.
            data.Root.AddFirst(Setting("SnappMarketAuthBaseUrl", $"http://127.0.0.1:{ApiPort}"), Setting("SnappMarketApiBaseUrl", $"http://127.0.0.1:{ApiPort}/va/v1/"),
                Setting("SnappMarketBrokerUrl", $"mqtt://127.0.0.1:{BrokerPort}"), Setting("SnappMarketVendorCode", "V100"), Setting("SnappMarketClientSecret", "secret"),
                Setting("SnappMarketOrderReceiverHost", Environment.MachineName), Setting("SnappMarketStock", "2"), Setting("SnappMarketSalesType", "1"),
                Setting("SnappMarketParty", "1"), Setting("SnappMarketDeliveryService", "3"), Setting("SnappMarketPackingService", "4"));
            // An item traced by purchase price, with one batch in the online stock.
            data.Root.Add(new XElement("Item", new XAttribute("ItemID", 5), new XAttribute("Code", "1005"), new XAttribute("Title", "كالاي بچ"), new XAttribute("Type", 0),
                    new XAttribute("UnitRef", 1), new XAttribute("UnitTitle", "عدد"), new XAttribute("BarCode", "6260000000055"), new XAttribute("IsActive", 1), new XAttribute("TracingOnPurchasePrice", 1)),
                new XElement("ItemSalePrice", new XAttribute("ItemSalePriceID", 6), new XAttribute("ItemRef", 5), new XAttribute("UnitRef", 1), new XAttribute("PurchasePrice", 40000), new XAttribute("Price1", 70000)),
                new XElement("ItemStockSummary", new XAttribute("ItemStockSummaryID", 3), new XAttribute("FiscalPeriodRef", 1), new XAttribute("StockRef", 2), new XAttribute("ItemRef", 5),
                    new XAttribute("PurchasePrice", 40000), new XAttribute("Quantity", 4)));
            // The shell gets this file on its command line, as a user would start it.
            data.Save(Path.Combine(Dir, "TestData.xml"));
            // A background thread, so a shell that never exits does not keep the test process
            // alive. STA is set before Start, as Windows Forms requires.
            _ui = new Thread(() => Program.Main(new[] { Path.Combine(Dir, "TestData.xml") })) { IsBackground = true };
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            var until = DateTime.Now.AddSeconds(60);
            // Polls until the shell has registered its MainForm as the shell service and the
            // form's handle exists, since BeginInvoke needs a handle. It gives up if the UI thread
            // ends or sixty seconds pass.
            while ((Main = RENNOTIA.Framework.Service.ServiceManager.ShellService as MainForm) == null || !Main.IsHandleCreated)
            {
                if (!_ui.IsAlive || DateTime.Now > until)
                    throw new InvalidOperationException("the shell did not start");
                Thread.Sleep(100);
            }
        }

        public MainForm Main { get; private set; }

        /// <summary>Starts mosquitto and waits until it listens.</summary>
        public void StartBroker()
        {
            // The loop tries a TCP connection every 100 ms and returns as soon as the broker
            // accepts; after twenty seconds it returns either way.
            _broker = Start(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", "-p " + BrokerPort);
            for (var until = DateTime.Now.AddSeconds(20); DateTime.Now < until; Thread.Sleep(100))
                try
                {
                    using (new System.Net.Sockets.TcpClient("127.0.0.1", BrokerPort))
                        return;
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
        }

        public void StopBroker()
        {
            // Kills the broker and waits for it, so it is really down before the caller tries a
            // start that should fail.
            _broker.Kill();
            _broker.WaitForExit();
        }

        private static XElement Setting(string key, string value) => new XElement("Configuration", new XAttribute("Key", key), new XAttribute("Value", value));

        private static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        /// <summary>The web API's data: the shop's credentials, its products and five orders the tests act on.</summary>
        private static string ApiData()
        {
            // Each order has one line of two units of 6260000000017 at 4500, with its own code and
            // statusCode; SM-2004 gets status 42 and the others 61.
            string order(string code, int state) => "{\"code\":\"" + code + "\",\"statusCode\":" + state + ",\"fullName\":\"مشتري\",\"phone\":\"09120000000\",\"price\":9000,"
                + "\"deliveryPrice\":3000,\"packingPrice\":500,\"expeditionType\":\"DELIVERY\",\"orderPaymentTypeCode\":\"ONLINE\",\"vendorCode\":\"V100\","
                + "\"products\":[{\"barcode\":\"6260000000017\",\"quantity\":2,\"title\":\"كالاي نمونه\",\"productDiscount\":0,\"price\":4500,\"vat\":0}]}";
            // The client secret here is the value the settings test types as the correct one; the
            // second product has stock 0 and discount 5.
            return "{\"vendorCode\":\"V100\",\"clientSecret\":\"secret\",\"declineReasons\":[{\"id\":1,\"title\":\"ناموجود بودن كالا\"},{\"id\":2,\"title\":\"تعطيلي فروشگاه\"}],"
                + "\"products\":[{\"barcode\":\"6260000000017\",\"stock\":12,\"price\":4500,\"isActive\":true,\"discount\":0,\"capacity\":20},"
                + "{\"barcode\":\"6260000000024\",\"stock\":0,\"price\":12000,\"isActive\":true,\"discount\":5,\"capacity\":10}],"
                + "\"orders\":[" + string.Join(",", order("SM-2001", 61), order("SM-2002", 61), order("SM-2003", 61), order("SM-2004", 42), order("SM-2005", 61)) + "]}";
        }

        /// <summary>Runs on the UI thread; fails (naming the open windows) when it does not end in time.</summary>
        public T Run<T>(Func<T> func)
        {
            // Uses BeginInvoke and a bounded wait instead of Invoke, so a UI thread stuck in a
            // modal window makes the test fail with the open window titles rather than hang.
            var started = Main.BeginInvoke(func);
            if (!started.AsyncWaitHandle.WaitOne(30000))
                throw new TimeoutException("UI thread busy; open windows: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
            // EndInvoke rethrows any exception that func threw on the UI thread.
            return (T)Main.EndInvoke(started);
        }

        /// <summary>
        /// Wraps the action as a function returning 0, so it goes through the same timeout.
        /// </summary>
        public void Run(Action action) => Run(() => { action(); return 0; });

        /// <summary>Starts an action on the UI thread without waiting for it (it may open a modal window).</summary>
        public IAsyncResult Begin(Action action) => Main.BeginInvoke(action);
        /// <summary>
        /// Waits for work started by Begin under the same 30-second limit and rethrows its
        /// exception through EndInvoke.
        /// </summary>
        public void End(IAsyncResult started)
        {
            if (!started.AsyncWaitHandle.WaitOne(30000))
                throw new TimeoutException("UI thread busy; open windows: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
            Main.EndInvoke(started);
        }

        /// <summary>Polls the UI thread until probe gives something.</summary>
        public T WaitFor<T>(Func<T> probe, int timeoutMs = 20000) where T : class
        {
            // Each probe runs on the UI thread, and null means not yet. After the timeout the last
            // null is returned, so the caller's assert reports the failure.
            var until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (true)
            {
                var found = Run(probe);
                if (found != null || DateTime.Now > until)
                    return found;
                Thread.Sleep(100);
            }
        }

        /// <summary>Waits for the host's message box, reads its text and presses OK.</summary>
        public string TakeMessage()
        {
            var box = WaitFor(() => Application.OpenForms.OfType<SgMessageBoxForm>().FirstOrDefault());
            Assert.True(box != null, "no message");
            // Closing the box lets go of the code that showed it, which the caller started with
            // Begin and ends with End.
            return Run(() => { var text = box.MessageLabel.Text; box.Close(); return text; });
        }

        /// <summary>Waits for a window showing a control of type T and gives the control.</summary>
        public T WaitForWindowOf<T>() where T : Control
        {
            // Searches only the direct child controls of each open form and returns the first
            // match.
            var control = WaitFor(() => Application.OpenForms.Cast<Form>().Select(f => f.Controls.OfType<T>().FirstOrDefault()).FirstOrDefault(c => c != null));
            Assert.True(control != null, typeof(T).Name + " not shown; messages: " + Run(() => string.Join("; ", Application.OpenForms.OfType<SgMessageBoxForm>().Select(f => f.MessageLabel.Text))));
            return control;
        }

        /// <summary>Waits for a control of type T in a tab of the shell's main area.</summary>
        public T WaitForTab<T>() where T : Control
        {
            // Takes the match in the last tab page, in tab order.
            var control = WaitFor(() => Main.MainArea.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<T>()).LastOrDefault());
            Assert.True(control != null, typeof(T).Name + " not shown; messages: " + Run(() => string.Join("; ", Application.OpenForms.OfType<SgMessageBoxForm>().Select(f => f.MessageLabel.Text))));
            return control;
        }

        /// <summary>
        /// Follows the menu texts level by level from the main menu and clicks the last item. First
        /// throws when a text is missing, and Run passes that exception back to the caller.
        /// </summary>
        public void ClickMenu(params string[] path)
        {
            Run(() =>
            {
                ToolStripItemCollection items = Main.MainMenuStrip.Items;
                ToolStripMenuItem item = null;
                foreach (var text in path)
                {
                    item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
                    items = item.DropDownItems;
                }
                item.PerformClick();
            });
        }

        public void Dispose()
        {
            // Each step swallows its exception, so a shell that is already closed or a process
            // that is already gone does not fail Dispose.
            try { Run(() => Main.Close()); } catch (Exception) { }
            foreach (var p in new[] { _api, _broker })
                try { p.Kill(); } catch (Exception) { }
        }
    }
}
