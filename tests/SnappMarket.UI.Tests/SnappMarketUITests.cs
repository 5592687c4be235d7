/*
 * Drives the online order screens through the running shell. Each test seeds rows directly, opens
 * a screen by menu or list action, and works its controls on the UI thread through the fixture. It
 * then checks both the screen and the requests written to api.log. Actions that open modal windows
 * are started with Begin, the window is handled in the meantime, and End waits for the action to
 * finish. All tests share one shell, one database and one API server, so an order's state can
 * carry over from one test to the next.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.BuyAndSale.SnappMarket.UI;
using RENNOTIA.Controls;
using RENNOTIA.Controls.List;
using RENNOTIA.Controls.Panels;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework.Configuration;
using Xunit;
using static SnappMarket.Tests.TestEnvironment;

namespace SnappMarket.UI.Tests
{
    /// <summary>Each job as a user runs it from the shell's menu, through the plug-in's own screens.</summary>
    public class SnappMarketUITests : IClassFixture<ShellFixture>
    {
        private readonly ShellFixture _shell;

        /// <summary>
        /// xUnit passes in the class fixture, so every test here shares one shell.
        /// </summary>
        public SnappMarketUITests(ShellFixture shell)
        {
            _shell = shell;
        }

        /// <summary>
        /// Builds a stored order row as XML for Seed, with the date formatted to the second and the
        /// state written as its integer value.
        /// </summary>
        private static XElement Order(int id, string code, SnappMarketOrderInvoiceState state, DateTime date) =>
            new XElement("SnappMarketOrderInvoice", new XAttribute("SnappMarketOrderInvoiceID", id), new XAttribute("Code", code),
                new XAttribute("State", (int)state), new XAttribute("OrderDate", date.ToString("yyyy-MM-dd HH:mm:ss")), new XAttribute("FiscalPeriodRef", 1),
                new XAttribute("FullName", "مشتري " + code), new XAttribute("PartyPhone", "09120000000"), new XAttribute("ExpeditionType", 2),
                new XAttribute("TotalPrice", 93500), new XAttribute("DeliveryPrice", 3000), new XAttribute("PackingPrice", 500), new XAttribute("Version", 1),
                new XAttribute("VendorCode", "V100"));

        /// <summary>
        /// One order line whose FeeSnappMarket equals its price; RowNumber is fixed at 1.
        /// </summary>
        private static XElement Item(int id, int orderId, string barcode, int quantity, decimal price) =>
            new XElement("SnappMarketOrderInvoiceItem", new XAttribute("SnappMarketOrderInvoiceItemID", id), new XAttribute("SnappMarketOrderInvoiceRef", orderId),
                new XAttribute("RowNumber", 1), new XAttribute("Barcode", barcode), new XAttribute("Quantity", quantity), new XAttribute("Title", "كالاي اسنپ"),
                new XAttribute("Price", price), new XAttribute("FeeSnappMarket", price), new XAttribute("Version", 1));

        private EntityListPanel OpenOrderList()
        {
            // The order list opens in a tab of the main area.
            _shell.ClickMenu("سفارش آنلاين", "سفارشات");
            return _shell.WaitForTab<EntityListPanel>();
        }

        /// <summary>Seeds one order with one line, opens the list and selects the order's row.</summary>
        private EntityListPanel ListWithOrder(int id, string code, SnappMarketOrderInvoiceState state, params XElement[] more)
        {
            // Take(2) keeps only the order and its line before the extra rows are added, so the
            // replacement element is never seeded.
            Seed(new[] { Order(id, code, state, DateTime.Now), Item(id, id, "6260000000017", 1, 4500),
                new XElement("SnappMarketOrderInvoiceItemReplacement", new XAttribute("SnappMarketOrderInvoiceItemReplacementID", 0)) }.Take(2).Concat(more).ToArray());
            var list = OpenOrderList();
            // List actions such as Edit, Accept and Reject act on the selected row.
            _shell.Run(() => list.Grid.Rows[0].Selected = true);
            return list;
        }

        private void RunListAction(EntityListPanel list, string key, Action<EntityListPanel> whileRunning = null)
        {
            // Single throws unless exactly one action with this key is registered for the order
            // dataset.
            var action = EntityActionService.Actions.Single(a => a.Key == key && a.EntityType == typeof(DsSnappMarketOrderInvoice));
            // Begun rather than run, because the action may open a modal window. whileRunning
            // handles that window, and End then waits for the action.
            var started = _shell.Begin(() => list.RunAction(action));
            whileRunning?.Invoke(list);
            _shell.End(started);
        }

        private SnappMarketOrderInvoiceState StateOf(EntityListPanel list)
            => _shell.Run(() => list.Rows.Cast<SnappMarketOrderInvoiceRow>().Single().State);

        /// <summary>
        /// Read afresh on each use, because the API server keeps appending to the log.
        /// </summary>
        private string ApiLog => System.IO.File.ReadAllText(System.IO.Path.Combine(ShellFixture.Dir, "api.log"));

        [Fact]
        public void OpeningAnOrder_ShowsItsLinesWithTheShopsTitlePriceAndStock()
        {
            var list = ListWithOrder(5, "SM-2005", SnappMarketOrderInvoiceState.AckReceived);
            RunListAction(list, "Edit");
            var view = _shell.WaitForTab<UCSanppMarketOrderInvoice>();
            // Waits until some line has TitleDasht set, because the view fills TitleDasht,
            // FeeDasht and Stock only after it opens.
            var line = _shell.WaitFor(() => view.CurrentEntity.SnappMarketOrderInvoiceItem.FirstOrDefault(i => i.TitleDasht != null));
            Assert.Equal("كالاي نمونه", line.TitleDasht);
            Assert.Equal(45000m, line.FeeDasht);
            Assert.Equal(30m, line.Stock);
            Assert.Equal("SM-2005", _shell.Run(() => view.Controls.Find("lblCodeOrderValue", true).Single().Text));
            Assert.Contains(_shell.Run(() => view.Controls.Find("grdSnappInvoiceOrderItem", true).Cast<Janus.Windows.GridEX.GridEX>().Single().GetDataRows()),
                r => (string)r.Cells["TitleDasht"].Value == "كالاي نمونه");
            _shell.Run(() => view.Close());
            _shell.Run(() => list.Close());
            // An order that is no longer stored opens empty, without an error.
            _shell.Run(() => EntityActionService.GetEntityAction(typeof(DsSnappMarketOrderInvoice), EntityActionType.Edit).Invoke(true, new[] { 99 }));
            var empty = _shell.WaitForTab<UCSanppMarketOrderInvoice>();
            // No host message box may be open after opening the missing order.
            Assert.Empty(_shell.Run(() => Application.OpenForms.OfType<RENNOTIA.Framework.SgMessageBoxForm>().Select(f => f.MessageLabel.Text).ToList()));
            _shell.Run(() => empty.Close());
        }

        [Fact]
        public void Pick_FromTheOrderView_TellsTheMarketplaceAndShowsTheOrderPicked()
        {
            var list = ListWithOrder(1, "SM-2001", SnappMarketOrderInvoiceState.AckReceived);
            RunListAction(list, "Edit");
            var view = _shell.WaitForTab<UCSanppMarketOrderInvoice>();
            // Pick is begun rather than run because it shows a message box, and TakeMessage has to
            // close that box before End can return.
            WaitOutsideLockCheck();
            var pick = EntityActionService.Actions.Single(a => a.Key == "Pick");
            var started = _shell.Begin(() => view.RunAction(pick));
            Assert.Equal("پيگيري سفارش با موفقيت آغاز شد.", _shell.TakeMessage());
            _shell.End(started);
            // Both the view's own dataset and the request log show the pick for SM-2001.
            Assert.Equal(SnappMarketOrderInvoiceState.Picked, _shell.Run(() => view.CurrentEntity.SnappMarketOrderInvoice[0].State));
            Assert.Contains("POST /va/v1/order/SM-2001/pick", ApiLog);
            _shell.Run(() => view.Close());
            _shell.Run(() => list.Close());
        }

        [Fact]
        public void Accept_SendsThePreparationTimeAndMarksTheOrderAccepted()
        {
            var list = ListWithOrder(2, "SM-2002", SnappMarketOrderInvoiceState.AckReceived);
            WaitOutsideLockCheck();
            string message = null;
            // While Accept runs, the accept window is found and its button is clicked with Begin.
            // The success message is closed before that click is ended.
            RunListAction(list, "Accept", _ =>
            {
                var panel = _shell.WaitForWindowOf<UCAcceptSnappMarketOrderInvoice>();
                var send = _shell.Begin(() => panel.AcceptButton.PerformClick());
                message = _shell.TakeMessage();
                _shell.End(send);
            });
            Assert.Equal("سفارش با موفقيت پذيرفته شد.", message);
            Assert.Equal(SnappMarketOrderInvoiceState.Accepted, StateOf(list));
            Assert.Contains("POST /va/v1/order/SM-2002/accept", ApiLog);
            _shell.Run(() => list.Close());
        }

        [Fact]
        public void Reject_SendsTheReasonAndTheReplacementBarcodes()
        {
            // Besides the order, seeds an item-sync row with barcode 6260000000024 for the
            // replacement selector to offer.
            var list = ListWithOrder(3, "SM-2003", SnappMarketOrderInvoiceState.AckReceived,
                new XElement("SnappMarketItemSync", new XAttribute("SnappMarketItemSyncID", 1), new XAttribute("ItemRef", 2), new XAttribute("Code", "1002"),
                    new XAttribute("Title", "كالاي دوم"), new XAttribute("BarCode", "6260000000024"), new XAttribute("UnitRef", 1), new XAttribute("UnitTitle", "عدد"),
                    new XAttribute("Price", 120000), new XAttribute("Discount", 0), new XAttribute("AvailableStock", 8), new XAttribute("Version", 1)));
            WaitOutsideLockCheck();
            string message = null;
            RunListAction(list, "Reject", _ =>
            {
                var panel = _shell.WaitForWindowOf<UCRejectSnappMarketOrder>();
                var grid = _shell.Run(() => (SgGrid)panel.Controls.Find("grdOrderItemReplacement", true).Single());
                // The first toolbar button adds the replacement row that the loop below fills.
                _shell.Run(() => ((ToolStrip)panel.Controls.Find("tlsGridButton", true).Single()).Items[0].PerformClick());
                // For each barcode column, opens the cell's selector editor, picks its first row
                // and ends the edit. The reject request then carries both 6260000000024 and the
                // order's own 6260000000017.
                foreach (var column in new[] { "OriginalBarcode", "ReplacementBarcode" })
                    _shell.Run(() =>
                    {
                        grid.CurrentCell = grid.Rows[0].Cells[column];
                        grid.BeginEdit(true);
                        var selector = grid.Controls.OfType<SgSelector>().Single();
                        selector.SelectRows(selector.GetRows().First());
                        grid.EndCustomEditing();
                    });
                var send = _shell.Begin(() => panel.AcceptButton.PerformClick());
                message = _shell.TakeMessage();
                _shell.End(send);
            });
            Assert.Equal("سفارش با موفقيت رد شد.", message);
            Assert.Equal(SnappMarketOrderInvoiceState.Rejected, StateOf(list));
            // Single requires exactly one reject request for SM-2003 in the log.
            var reject = ApiLog.Split('\n').Single(l => l.StartsWith("POST /va/v1/order/SM-2003/reject"));
            Assert.Contains("6260000000024", reject);
            Assert.Contains("6260000000017", reject);
            _shell.Run(() => list.Close());
        }

        [Fact]
        public void NewOrderNotification_PopsUpAndItsShowLinkOpensTheOrder()
        {
            // The order is seeded before the notification refers to its ID 7.
            Seed(Order(7, "SM-2007", SnappMarketOrderInvoiceState.Sent, DateTime.Now), Item(7, 7, "6260000000017", 1, 4500));
            // Raises the new-order notification directly on the UI thread, without going through
            // the receiver.
            _shell.Run(() => RENNOTIA.BuyAndSale.SnappMarket.Common.AppNotificationEvents.Raise(new EntityNotificationEventArgs
            {
                NotificationKey = "SnappMarket.NewOrder", EntityType = typeof(DsSnappMarketOrderInvoice), EntityId = 7, EntityCode = "SM-2007", Message = "سفارش جديد SM-2007"
            }));
            var popup = _shell.WaitForWindowOf<UcNotification>();
            Assert.Equal("سفارش جديد SM-2007", _shell.Run(() => popup.Controls.Find("lblMessage", true).Single().Text));
            // OnClick is protected, so it is invoked by reflection to act as a click on the show
            // link.
            _shell.Run(() => ((Label)popup.Controls.Find("lblShow", true).Single()).GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(popup.Controls.Find("lblShow", true).Single(), new object[] { EventArgs.Empty }));
            var view = _shell.WaitForTab<UCSanppMarketOrderInvoice>();
            Assert.Equal("SM-2007", _shell.Run(() => view.CurrentEntity.SnappMarketOrderInvoice[0].Code));
            _shell.Run(() => view.Close());
        }

        [Fact]
        public void Receivers_StartAndStopFromTheirWindow()
        {
            _shell.ClickMenu("سفارش آنلاين", "سرويس سفارش آنلاين");
            var panel = _shell.WaitForWindowOf<UCOnlineOrderReceiversStatus>();
            Control Find(string name) => panel.Controls.Find(name, true).Single();
            // The window opens with the receivers stopped.
            Assert.Equal("توقف دريافت سفارش آنلاين", _shell.Run(() => Find("lblSnappMarketReceiversStatus").Text));
            // With the broker down the start fails: the shell shows why and goes on.
            _shell.StopBroker();
            _shell.Run(() => ((Button)Find("btnSnappMatketReceiverStart")).PerformClick());
            Assert.Equal("مشكل در برقراري ارتباط با اسنپ‌ماركت", _shell.TakeMessage());
            Assert.True(_shell.Run(() => Find("btnSnappMatketReceiverStart").Enabled));
            // StartBroker returns once the port accepts connections, before the second start.
            _shell.StartBroker();
            WaitOutsideLockCheck();
            _shell.Run(() => ((Button)Find("btnSnappMatketReceiverStart")).PerformClick());
            // WaitFor needs a non-null result, so a true label check is mapped to an empty string.
            Assert.NotNull(_shell.WaitFor(() => Find("lblSnappMarketReceiversStatus").Text == "در حال دريافت سفارش آنلاين" ? "" : null));
            Assert.False(_shell.Run(() => Find("btnSnappMatketReceiverStart").Enabled));
            // The receiver stores the marketplace's orders and announces them.
            var popup = _shell.WaitForWindowOf<UcNotification>();
            Assert.Contains("SM-2005", RENNOTIA.Framework.Service.ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>().FetchAll().SnappMarketOrderInvoice.Select(o => o.Code));
            // Calls Control.OnClick on the close label to dismiss the popup.
            _shell.Run(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(popup.Controls.Find("lblClose", true).Single(), new object[] { EventArgs.Empty }));
            _shell.Run(() => ((Button)Find("btnSnappMatketReceiverStop")).PerformClick());
            Assert.NotNull(_shell.WaitFor(() => Find("lblSnappMarketReceiversStatus").Text == "توقف دريافت سفارش آنلاين" ? "" : null));
            // After Stop, no window with a receiver progress control stays open.
            Assert.Empty(_shell.Run(() => Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<UCReceiverStartStopProgress>().Any()).ToList()));
            _shell.Run(() => panel.FindForm().Close());
        }

        [Fact]
        public void IssueSalesInvoice_OpensTheHostsInvoiceWithTheOrdersLines()
        {
            var list = ListWithOrder(4, "SM-2004", SnappMarketOrderInvoiceState.Accepted);
            // Issues the invoice for the Accepted order SM-2004. The host's sales invoice opens as
            // a form found by its title, and the main area is left with no tabs.
            RunListAction(list, "IssueSalesInvoice");
            var form = _shell.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "فاكتور فروش"));
            Assert.NotNull(form);
            Assert.Equal(0, _shell.Run(() => _shell.Main.MainArea.TabPages.Count));
            _shell.Run(() => ((Button)form.Controls.Find("btnSave", true).Single()).PerformClick());
            var invoices = RENNOTIA.Framework.Service.ServiceFactory.Create<RENNOTIA.BuyAndSale.InvoiceManagement.Common.ISaleInvoiceBusiness>();
            // Finds the saved invoice by its link to order 4, then fetches it in full.
            var saved = invoices.FetchByID(invoices.FetchAll().SaleInvoice.Single(i => i.SnappMarketOrderInvoiceRef == 4).SaleInvoiceID);
            // Expected lines by item ID, one unit each: item 1 at 45000, item 3 at 30000 and item
            // 4 at 5000. Items 3 and 4 are the configured delivery and packing services, and
            // 45000, 30000 and 5000 are ten times the seeded 4500, 3000 and 500.
            Assert.Equal(new[] { (1, 1m, 45000m), (3, 1m, 30000m), (4, 1m, 5000m) },
                saved.SaleInvoiceItem.OrderBy(l => l.ItemRef).Select(l => (l.ItemRef, l.Quantity, l.Fee ?? 0)));
            _shell.Run(() => form.Close());
        }

        [Fact]
        public void ItemSync_GetsTheMarketplacesItemsAndSendsTheChosenOne()
        {
            // Deletes every stored item-sync row first, so the grid holds only what this test
            // adds.
            var store = RENNOTIA.Framework.Service.ServiceFactory.Create<ISnappMarketItemSyncBusiness>();
            var stored = store.FetchAll();
            foreach (var row in stored.SnappMarketItemSync.ToList())
                row.Delete();
            store.Save(stored);
            _shell.ClickMenu("سفارش آنلاين", "همگام سازي كالا");
            var sync = _shell.WaitForTab<UCSnappMarketItemSync>();
            var grid = _shell.Run(() => (SgGrid)sync.Controls.Find("grdItems", true).Single());
            // Picks an item through the selector in the first row's Code cell, then waits until
            // the row shows that item's barcode.
            void Choose(int itemId, string barcode)
            {
                _shell.Run(() =>
                {
                    grid.CurrentCell = grid.Rows[0].Cells["Code"];
                    grid.BeginEdit(true);
                    var items = grid.Controls.OfType<SgSelector>().Single();
                    items.SelectRows(items.GetRows().Single(r => ((RENNOTIA.BasicData.SalesBasicData.Common.Item.ItemRow)r).ItemID == itemId));
                    grid.EndCustomEditing();
                });
                Assert.NotNull(_shell.WaitFor(() => (string)grid.Rows[0].Cells["BarCode"].Value == barcode ? barcode : null));
            }
            // The first toolbar button adds the row that Choose fills.
            _shell.Run(() => ((ToolStrip)sync.Controls.Find("tsGrid", true).Single()).Items[0].PerformClick());
            // First an item traced by purchase price, then another item in the same row: its own price, not the first one's batch.
            Choose(5, "6260000000055");
            Choose(1, "6260000000017");
            // After item 1 replaces item 5 in the row, Price is item 1's 45000. It is not a value
            // carried over from item 5, whose batch was bought at 40000 and sells at 70000.
            Assert.Equal(45000m, _shell.Run(() => grid.Rows[0].Cells["Price"].Value));
            // Fetching from the marketplace fills the grid with both API products, which are
            // compared here sorted by barcode.
            _shell.Run(() => ((Button)sync.Controls.Find("btnGetSnappInfo", true).Single()).PerformClick());
            var rows = _shell.Run(() => grid.GetDataRows());
            Assert.Equal(new[] { "6260000000017", "6260000000024" }, _shell.Run(() => rows.Select(r => (string)r.Cells["BarCode"].Value).OrderBy(b => b).ToArray()));
            // After Refresh the row is still ticked through the grid's own editor.
            _shell.Run(() => ((ToolStrip)sync.Controls.Find("tsGrid", true).Single()).Items["btnRefresh"].PerformClick());
            // BeginEdit returning true shows that the 6260000000017 row's tick cell can still be
            // edited after Refresh.
            var tick = rows.First(r => (string)r.Cells["BarCode"].Value == "6260000000017").Cells["IsSelected"];
            Assert.True(_shell.Run(() =>
            {
                grid.CurrentCell = tick;
                return grid.BeginEdit(false);
            }));
            _shell.Run(() => { grid.EndEdit(); tick.Value = true; });
            WaitOutsideLockCheck();
            // Sending is begun, its end window titled with the marketplace name is closed, and
            // then the send is ended.
            var send = _shell.Begin(() => ((Button)sync.Controls.Find("btnSendData", true).Single()).PerformClick());
            var done = _shell.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "اسنپ‌ماركت"));
            Assert.True(done != null, "no end message: " + _shell.Run(() => string.Join("; ", Application.OpenForms.Cast<Form>().Select(f => f.Text))));
            _shell.Run(() => done.Close());
            _shell.End(send);
            // The last stock request carries 30, the same stock the order view shows for this
            // barcode.
            Assert.Contains("\"stock\":30", ApiLog.Split('\n').Last(l => l.StartsWith("POST /va/v1/product/stock")));
            _shell.Run(() => sync.Close());
        }

        [Fact]
        public void Settings_AreSavedAndTheConnectionIsTested()
        {
            _shell.ClickMenu("تنظيمات");
            var panel = _shell.WaitForTab<ConfigurationPanel>();
            // The online grocery page is the settings panel's only page.
            var page = (UCOnlineGroceryConfiguration)panel.Pages.Single();
            TextBox Box(string name) => (TextBox)page.Controls.Find(name, true).Single();
            _shell.Run(() =>
            {
                Box("txbSnappMarketVendorCode").Text = "V100";
                // A wrong secret comes first, and the connection test must report it as invalid.
                Box("txbSnappMarketClientSecret").Text = "wrong";
            });
            var test = (Button)page.Controls.Find("btnTestSnappMarketConnection", true).Single();
            var started = _shell.Begin(test.PerformClick);
            Assert.Contains("نامعتبر", _shell.TakeMessage());
            _shell.End(started);

            _shell.Run(() => Box("txbSnappMarketClientSecret").Text = "secret");
            started = _shell.Begin(test.PerformClick);
            Assert.Contains("با موفقيت برقرار شد", _shell.TakeMessage());
            _shell.End(started);

            var stock = (RENNOTIA.Controls.List.SgSelector)page.Controls.Find("sltSnappMarketStock", true).Single();
            // Stock 1 is chosen and saved, and the saved values are checked through the
            // configuration service. Stock 2 is saved again afterwards, so later tests keep the
            // fixture's stock.
            _shell.Run(() => stock.SelectRows(stock.GetRows().Single(r => ((RENNOTIA.BasicData.SalesBasicData.Common.StockRow)r).StockID == 1)));
            Assert.True(_shell.Run(() => panel.SaveAll()));
            Assert.Equal("1", ConfigurationService.GetConfigurationValue("SnappMarketStock"));
            Assert.Equal("secret", ConfigurationService.GetConfigurationValue("SnappMarketClientSecret"));
            _shell.Run(() => stock.SelectRows(stock.GetRows().Single(r => ((RENNOTIA.BasicData.SalesBasicData.Common.StockRow)r).StockID == 2)));
            Assert.True(_shell.Run(() => panel.SaveAll()));
            _shell.Run(() => panel.Close());
        }

        [Fact]
        public void OrderList_ShowsTodaysOrdersThenAll()
        {
            // One order dated now and one dated three days back; the list first shows only the
            // first of them.
            Seed(Order(1, "SM-1001", SnappMarketOrderInvoiceState.AckReceived, DateTime.Now),
                Order(2, "SM-0901", SnappMarketOrderInvoiceState.Accepted, DateTime.Now.AddDays(-3)));
            var list = OpenOrderList();
            Assert.Equal(new[] { "SM-1001" }, _shell.Run(() => list.Rows.Cast<SnappMarketOrderInvoiceRow>().Select(r => r.Code).ToArray()));
            var views = _shell.Run(() => list.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripControlHost>().Single().Control as ComboBox);
            // Switches the view combo box between its first two entries; the other view lists both
            // orders.
            _shell.Run(() => views.SelectedIndex = 1 - views.SelectedIndex);
            Assert.Equal(new[] { "SM-0901", "SM-1001" }, _shell.Run(() => list.Rows.Cast<SnappMarketOrderInvoiceRow>().Select(r => r.Code).OrderBy(c => c).ToArray()));
            _shell.Run(() => list.Close());
        }
    }
}
