using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.BuyAndSale.SnappMarket.UI;
using RENNOTIA.Controls.Panels;
using RENNOTIA.Framework.Configuration;
using Xunit;

namespace SnappMarket.UI.Tests
{
    /// <summary>Each job as a user runs it from the shell's menu, through the plug-in's own screens.</summary>
    public class SnappMarketUITests : IClassFixture<ShellFixture>
    {
        private readonly ShellFixture _shell;

        public SnappMarketUITests(ShellFixture shell)
        {
            _shell = shell;
        }

        private static XElement Order(int id, string code, SnappMarketOrderInvoiceState state, DateTime date) =>
            new XElement("SnappMarketOrderInvoice", new XAttribute("SnappMarketOrderInvoiceID", id), new XAttribute("Code", code),
                new XAttribute("State", (int)state), new XAttribute("OrderDate", date.ToString("yyyy-MM-dd HH:mm:ss")), new XAttribute("FiscalPeriodRef", 1),
                new XAttribute("FullName", "مشتري " + code), new XAttribute("PartyPhone", "09120000000"), new XAttribute("ExpeditionType", 2),
                new XAttribute("TotalPrice", 93500), new XAttribute("DeliveryPrice", 3000), new XAttribute("PackingPrice", 500), new XAttribute("Version", 1),
                new XAttribute("VendorCode", "V100"));

        private static XElement Item(int id, int orderId, string barcode, int quantity, decimal price) =>
            new XElement("SnappMarketOrderInvoiceItem", new XAttribute("SnappMarketOrderInvoiceItemID", id), new XAttribute("SnappMarketOrderInvoiceRef", orderId),
                new XAttribute("RowNumber", 1), new XAttribute("Barcode", barcode), new XAttribute("Quantity", quantity), new XAttribute("Title", "كالاي اسنپ"),
                new XAttribute("Price", price), new XAttribute("FeeSnappMarket", price), new XAttribute("Version", 1));

        private EntityListPanel OpenOrderList()
        {
            _shell.ClickMenu("سفارش آنلاين", "سفارشات");
            return _shell.WaitFor(() => _shell.Main.MainArea.SelectedTab?.Controls.OfType<EntityListPanel>().FirstOrDefault());
        }

        [Fact]
        public void Settings_AreSavedAndTheConnectionIsTested()
        {
            _shell.ClickMenu("تنظيمات");
            var panel = _shell.WaitFor(() => _shell.Main.MainArea.SelectedTab?.Controls.OfType<ConfigurationPanel>().FirstOrDefault());
            var page = (UCOnlineGroceryConfiguration)panel.Pages.Single();
            TextBox Box(string name) => (TextBox)page.Controls.Find(name, true).Single();
            _shell.Run(() =>
            {
                Box("txbSnappMarketVendorCode").Text = "V100";
                Box("txbSnappMarketClientSecret").Text = "wrong";
            });
            var test = (Button)page.Controls.Find("btnTestPosScaleConnection", true).Single();
            var started = _shell.Begin(test.PerformClick);
            Assert.Contains("نامعتبر", _shell.TakeMessage());
            _shell.End(started);

            _shell.Run(() => Box("txbSnappMarketClientSecret").Text = "secret");
            started = _shell.Begin(test.PerformClick);
            Assert.Contains("با موفقيت برقرار شد", _shell.TakeMessage());
            _shell.End(started);

            var stock = (RENNOTIA.Controls.List.SgSelector)page.Controls.Find("sltSnappMarketStock", true).Single();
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
            ShellFixture.Seed(Order(1, "SM-1001", SnappMarketOrderInvoiceState.AckReceived, DateTime.Now),
                Order(2, "SM-0901", SnappMarketOrderInvoiceState.Accepted, DateTime.Now.AddDays(-3)));
            var list = OpenOrderList();
            Assert.Equal(new[] { "SM-1001" }, _shell.Run(() => list.Rows.Cast<SnappMarketOrderInvoiceRow>().Select(r => r.Code).ToArray()));
            var views = _shell.Run(() => list.Controls.OfType<ToolStrip>().Single().Items.OfType<ToolStripControlHost>().Single().Control as ComboBox);
            _shell.Run(() => views.SelectedIndex = 1 - views.SelectedIndex);
            Assert.Equal(new[] { "SM-0901", "SM-1001" }, _shell.Run(() => list.Rows.Cast<SnappMarketOrderInvoiceRow>().Select(r => r.Code).OrderBy(c => c).ToArray()));
            _shell.Run(() => list.Close());
        }
    }
}
