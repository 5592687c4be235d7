// Stand-in for the host ERP's main window: menus of the registered UI links and entity actions, a main
// area of tabs, windows for momentary panels, and the sale invoice view the host opens for a new invoice.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.Controls;
using RENNOTIA.Framework.Configuration;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework.Vouchers;

namespace RENNOTIA.Shell
{
    public class MainForm : Form, IShellService, INewVoucherUIService
    {
        private readonly MenuStrip _menu = new MenuStrip();

        public MainForm()
        {
            Text = "RENNOTIA";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            Size = new Size(1200, 800);
            MainArea = new TabControl { Dock = DockStyle.Fill, RightToLeftLayout = true };
            Controls.Add(MainArea);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
        }

        public TabControl MainArea { get; }

        /// <summary>One menu per UI link parent, one for the actions that need no selection, and the settings.</summary>
        public void BuildMenus()
        {
            foreach (var group in SubSystem.UILinks.GroupBy(l => l.Parent))
            {
                var menu = new ToolStripMenuItem(group.Key.TitlePersian);
                foreach (var link in group.OrderBy(l => l.Order))
                {
                    var action = link.Action;
                    if (action != null)
                        menu.DropDownItems.Add(Item(link.TitlePersian ?? action.TitlePersian, link.Icon ?? action.Icon, action));
                }
                _menu.Items.Add(menu);
            }
            var actions = new ToolStripMenuItem("عمليات");
            foreach (var action in EntityActionService.Actions.Where(a => a.Kind == EntityActionType.List || a.Parameterless != null
                || (a.ControlType != null && a.Kind == EntityActionType.Custom)))
                actions.DropDownItems.Add(Item(action.TitlePersian, action.Icon, action));
            _menu.Items.Add(actions);
            var settings = new ToolStripMenuItem("تنظيمات");
            settings.Click += (s, e) => Run(() => ShowControlInMainArea(new ConfigurationPanel()));
            _menu.Items.Add(settings);
        }

        private ToolStripMenuItem Item(string text, Icon icon, EntityAction action)
        {
            var item = new ToolStripMenuItem(text, icon?.ToBitmap()) { Tag = action, Enabled = action.HasAccess };
            item.Click += (s, e) => Run(() => action.Invoke(true));
            return item;
        }

        private void Run(Action run)
        {
            try { run(); }
            catch (Exception ex) { RENNOTIA.Framework.SgMessageBox.Show((ex.InnerException ?? ex).Message); }
        }

        public void ShowControlInMainArea(Control control, bool momentary = false, bool supportSayab = false)
        {
            var panel = control as SgDefaultThemedBaseShellPanel;
            if (!momentary)
            {
                var page = new TabPage(control.Text);
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                MainArea.TabPages.Add(page);
                MainArea.SelectedTab = page;
                if (panel != null)
                    panel.PanelClosed += (s, e) => { RemovePage(page); page.Dispose(); };
                return;
            }
            var form = new Form
            {
                Text = control.Text, RightToLeft = RightToLeft.Yes, StartPosition = FormStartPosition.CenterParent,
                ClientSize = control.Size, ShowInTaskbar = false
            };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            if (control is IShellDefaultButtonProvider buttons)
            {
                form.AcceptButton = buttons.AcceptButton;
                form.CancelButton = buttons.CancelButton;
            }
            bool closedByPanel = false;
            if (panel != null)
            {
                panel.PanelClosed += (s, e) => { closedByPanel = true; form.Close(); };
                form.FormClosing += (s, e) =>
                {
                    if (closedByPanel)
                        return;
                    var args = new CancelEventArgs();
                    panel.OnPanelClosing(args);
                    e.Cancel = args.Cancel;
                };
            }
            form.FormClosed += (s, e) => form.Controls.Remove(control);
            if (supportSayab)
                form.ShowDialog(this);
            else
                form.Show(this);
        }

        private void RemovePage(TabPage page)
        {
            try
            {
                // Mono's tab control keeps a removed page selected when the window's active control was in it.
                if (ActiveControl != null && page.Contains(ActiveControl))
                    ActiveControl = MainArea;
                MainArea.TabPages.Remove(page);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Mono's tab control, entered again after its last page (holding the focus) is gone,
                // asks for that page; the page is removed by then.
            }
        }

        public void CloseAllMainAreaControls()
        {
            foreach (var page in MainArea.TabPages.Cast<TabPage>().ToList())
            {
                if (page.Controls.Count > 0 && page.Controls[0] is SgDefaultThemedBaseShellPanel panel)
                    panel.Close();
                else
                    RemovePage(page);
            }
        }

        /// <summary>Opens the host's sale invoice view (a window of its own) on the invoice made by the plug-in; «ذخيره» saves it.</summary>
        public void EditInvoice(VoucherType type, DataSet invoice)
        {
            var form = new Form { Text = "فاكتور فروش", RightToLeft = RightToLeft.Yes, Size = new Size(900, 500) };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (DataTable table in invoice.Tables)
            {
                var page = new TabPage(table.TableName);
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = table, ReadOnly = true });
                tabs.TabPages.Add(page);
            }
            var save = new Button { Name = "btnSave", Text = "ذخيره", Dock = DockStyle.Bottom };
            save.Click += (s, e) => Run(() => ServiceFactory.Create<ISaleInvoiceBusiness>().Save((DsSaleInvoice)invoice));
            form.Controls.Add(tabs);
            form.Controls.Add(save);
            form.Show(this);
        }
    }
}
