// Stand-in for the host ERP's WinForms controls (RENNOTIA.Controls…): plain WinForms controls with only
// the members the plug-in's designers and code use.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RENNOTIA.Controls
{
    public enum ButtonType { Submit, Cancel, Ok }

    /// <summary>A label that can also show a bound value through FormatString.</summary>
    public class SgLabel : Label
    {
        private object _value;
        public bool AutoHeight { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public string FormatString { get; set; }
        public string PlainText { get; set; }
        public bool Required { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }

        public object Value
        {
            get => _value;
            set
            {
                _value = value;
                Text = value == null || value == DBNull.Value ? ""
                    : value is IFormattable f && !string.IsNullOrEmpty(FormatString) ? f.ToString(FormatString, CultureInfo.CurrentCulture)
                    : value.ToString();
            }
        }
    }

    public class SgPanel : Panel
    {
        public Color BackColor1 { get => BackColor; set => BackColor = value; }
        public Color BackColor2 { get; set; }
        public bool GradientBackground { get; set; }
    }

    public class SgTransparentPanel : Panel { }
    public class SgGroupBox : GroupBox { }
    public class SgTableLayoutPanel : TableLayoutPanel { }
    public class SgPictureBox : PictureBox { }

    public class SgButton : Button
    {
        public ButtonType Behavior { get; set; }
    }

    /// <summary>
    /// Mono's BindingSource drops its DataMember when it is given a parent BindingSource that has no
    /// data source yet (as designer code does before it sets the parent's); once the parent holds a
    /// dataset, the bound Sg controls give such a link back the table that holds their fields.
    /// </summary>
    internal static class BindingChain
    {
        public static void Resolve(object source, params string[] fields)
        {
            for (var link = source as BindingSource; link != null && fields.Length > 0; link = link.DataSource as BindingSource)
            {
                var ds = link.DataSource as DataSet ?? (link.DataSource as BindingSource)?.DataSource as DataSet;
                if (ds == null || !string.IsNullOrEmpty(link.DataMember) || (link.DataSource is BindingSource parent && !string.IsNullOrEmpty(parent.DataMember)))
                    continue;
                var table = ds.Tables.Cast<DataTable>().FirstOrDefault(t => fields.All(f => t.Columns.Contains(f)));
                if (table != null && link.GetItemProperties(null).Find(fields[0], true) == null)
                {
                    link.DataSource = null;
                    link.DataMember = table.TableName;
                    link.DataSource = ds;
                }
                return;
            }
        }
    }

    /// <summary>A text box that accepts only ValidChars when they are set.</summary>
    public class SgTextBox : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public bool TransparentReadOnly { get; set; }
        public string ValidChars { get; set; }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            foreach (Binding binding in DataBindings)
                BindingChain.Resolve(binding.DataSource, binding.BindingMemberInfo.BindingField);
            base.OnBindingContextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!string.IsNullOrEmpty(ValidChars) && !char.IsControl(e.KeyChar) && ValidChars.IndexOf(e.KeyChar) < 0)
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>A numeric text box whose Value is the number typed (DBNull when empty).</summary>
    public class SgNumericTextbox : SgTextBox
    {
        public string FormatString { get; set; }
        public Janus.Windows.GridEX.TextAlignment TextAlignment { get; set; }
        public Janus.Windows.GridEX.NumericEditValueType ValueType { get; set; }

        [Bindable(true)]
        public object Value
        {
            get
            {
                if (!decimal.TryParse(Text.Replace(",", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out var d))
                    return DBNull.Value;
                return ValueType == Janus.Windows.GridEX.NumericEditValueType.Int32 ? (object)(int)d : d;
            }
            set => Text = value == null || value == DBNull.Value ? "" : Convert.ToDecimal(value).ToString("0.##", CultureInfo.InvariantCulture);
        }
    }

    public class SgProgressBar : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    public class SgComboBox : ComboBox { }

    public class SgBindingSource : BindingSource
    {
        public SgBindingSource() { }
        public SgBindingSource(IContainer container) : base(container) { }
    }

    public class SgErrorProvider : ErrorProvider { }

    /// <summary>The host's grid: the GridEX stand-in with the host's own switches.</summary>
    public class SgGrid : Janus.Windows.GridEX.GridEX
    {
        public bool MyColumnAutoResize { get => ColumnAutoResize; set => ColumnAutoResize = value; }
        public bool CopyPasteHotKeyEnabled { get; set; }
        public bool PreventFormattingRow { get; set; }
        public bool HighlightCheckedRow { get; set; }
        public int ScrollBarWidth { get; set; }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            ResolveBindingChain();
            base.OnBindingContextChanged(e);
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (DataSource is BindingSource source)
                source.DataSourceChanged += (s, a) => ResolveBindingChain();
            base.OnDataSourceChanged(e);
        }

        private void ResolveBindingChain()
            => BindingChain.Resolve(DataSource, Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName).Where(n => n != "").ToArray());
    }

    public interface IShellDefaultButtonProvider
    {
        Button AcceptButton { get; }
        Button CancelButton { get; }
    }

    /// <summary>
    /// A panel the shell shows in its main area or in a window of its own. Close asks OnPanelClosing
    /// first; when nothing cancels, PanelClosed tells the shell to take the panel away.
    /// </summary>
    public class SgDefaultThemedBaseShellPanel : UserControl
    {
        public event EventHandler PanelClosed;

        public virtual void OnPanelClosing(CancelEventArgs e) { }

        /// <summary>Called by the shell before the panel is shown.</summary>
        public virtual void OnBeforeShow() { }

        public virtual void Close()
        {
            var e = new CancelEventArgs();
            OnPanelClosing(e);
            if (!e.Cancel)
                PanelClosed?.Invoke(this, EventArgs.Empty);
        }

        public virtual SgLabel[] SgLabels => AllLabels(this).ToArray();

        private static System.Collections.Generic.IEnumerable<SgLabel> AllLabels(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is SgLabel l)
                    yield return l;
                foreach (var d in AllLabels(child))
                    yield return d;
            }
        }
    }

    public static class WindowManager
    {
        /// <summary>Lets pending paint messages through, so a panel just shown draws before work starts.</summary>
        public static void RestorePaintings()
        {
            Application.DoEvents();
        }
    }
}

namespace RENNOTIA.Controls.General
{
    public class SgToolStrip : ToolStrip { }

    public class SgComboBox2 : ComboBox { }

    public class SgTextBoxNew : RENNOTIA.Controls.SgTextBox { }
}

namespace RENNOTIA.Controls.Forms
{
    public class SgBaseForm : Form { }
}

namespace RENNOTIA.Controls.Helper
{
    internal static class HelperNamespace { }
}

namespace RENNOTIA.Controls.SearchControl
{
    internal static class SearchControlNamespace { }
}

namespace RENNOTIA.Controls.UI
{
    public class ActionExecutionArgs : EventArgs
    {
        public ActionExecutionArgs(string key) { Key = key; }
        public string Key { get; }
    }
}

namespace RENNOTIA.Controls.UI.Report
{
    public class ReportEventArgs : EventArgs
    {
        public System.Data.DataSet DataSet { get; set; }
        public bool ShowFilter { get; set; } = true;
    }
}

namespace RENNOTIA.Controls.DefaultResources
{
    /// <summary>The host's shared icons; blank placeholders here.</summary>
    public static class DefaultResources
    {
        public static Icon OkNeg => Blank();
        public static Icon RevokeIcon => Blank();
        public static Icon IssueInvoice => Blank();
        public static Icon ItemPrices => Blank();

        private static Icon Blank()
        {
            using (var bmp = new Bitmap(16, 16))
                return Icon.FromHandle(bmp.GetHicon());
        }
    }
}

namespace RENNOTIA.Framework.UI.Theme
{
    /// <summary>Marks a property returning labels that the theme styles with the named style.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ThemeableAttribute : Attribute
    {
        public ThemeableAttribute(string key) { Key = key; }
        public string Key { get; }
    }
}
