// Stand-in for the host ERP's record selector (RENNOTIA.Controls.List.SgSelector): a text box with a
// "..." button that lists the rows of a UI view, searchable by SearchMember, and raises RecordSelected.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.Controls.List
{
    public class RecordSelectionEventArgs : EventArgs
    {
        private readonly object _selected;
        public RecordSelectionEventArgs(object selected) { _selected = selected; }
        public T GetSelectedObject<T>() where T : class => _selected as T;
    }

    public class SgSelector : UserControl
    {
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly Button _button = new Button { Dock = DockStyle.Left, Width = 28, Text = "..." };

        public SgSelector()
        {
            Height = 26;
            Controls.Add(_text);
            Controls.Add(_button);
            _button.Click += (s, e) => ShowList();
        }

        public BaseUIView UIView { get; set; }
        public string DisplayMember { get; set; }
        public string SearchMember { get; set; }
        public bool IsMultiSelect { get; set; }
        public int? SelectedID { get; set; }
        public object SelectedObject { get; private set; }
        public IEnumerable<object> SelectedObjects { get; private set; } = new object[0];
        public Type EntityType { get; set; }
        public Size FormSize { get; set; } = new Size(420, 240);
        public Font LargeFont { get; set; }
        public new BorderStyle BorderStyle { get; set; }
        public string SelectedText { get => _text.Text; set => _text.Text = value; }

        public event EventHandler<RecordSelectionEventArgs> RecordSelected;

        /// <summary>The rows of the UI view that pass its ClientSideFilter.</summary>
        public List<object> GetRows()
        {
            if (UIView == null)
                return new List<object>();
            var rows = (IEnumerable)UIView.GetType().GetMethod("GetList", Type.EmptyTypes).Invoke(UIView, null);
            var filter = UIView.GetType().GetProperty("ClientSideFilter")?.GetValue(UIView) as Delegate;
            return rows.Cast<object>().Where(r => filter == null || (bool)filter.DynamicInvoke(r)).ToList();
        }

        public static object ValueOf(object row, string member)
        {
            if (string.IsNullOrEmpty(member) || row == null)
                return row;
            if (row is DataRow dr && dr.Table.Columns.Contains(member))
                return dr[member];
            return row.GetType().GetProperty(member)?.GetValue(row);
        }

        private static int? IdOf(object row)
        {
            var p = row.GetType().GetProperty("ID");
            return p == null ? (int?)null : Convert.ToInt32(p.GetValue(row));
        }

        /// <summary>Shows the text of the row whose ID is SelectedID, or nothing.</summary>
        public void ShowSelectedID()
        {
            var row = SelectedID == null ? null : GetRows().FirstOrDefault(r => IdOf(r) == SelectedID);
            SelectedObject = row;
            _text.Text = row == null ? "" : Convert.ToString(ValueOf(row, DisplayMember));
        }

        /// <summary>Selects the given rows as if the user had picked them.</summary>
        public void SelectRows(params object[] rows)
        {
            if (rows.Length == 0)
                return;
            SelectedObjects = rows;
            SelectedObject = rows[0];
            SelectedID = IdOf(rows[0]);
            _text.Text = Convert.ToString(ValueOf(rows[0], DisplayMember));
            RecordSelected?.Invoke(this, new RecordSelectionEventArgs(rows[0]));
        }

        private void ShowList()
        {
            var rows = GetRows();
            using (var form = new Form { Text = Text, Size = FormSize, StartPosition = FormStartPosition.CenterParent, RightToLeft = RightToLeft.Yes })
            {
                var search = new TextBox { Dock = DockStyle.Top };
                var list = new ListBox { Dock = DockStyle.Fill, SelectionMode = IsMultiSelect ? SelectionMode.MultiExtended : SelectionMode.One };
                var ok = new Button { Dock = DockStyle.Bottom, Text = "تاييد", DialogResult = DialogResult.OK };
                Action fill = () =>
                {
                    list.Items.Clear();
                    foreach (var r in rows.Where(r => Convert.ToString(ValueOf(r, SearchMember)).IndexOf(search.Text, StringComparison.OrdinalIgnoreCase) >= 0))
                        list.Items.Add(new Entry(r, DisplayMember, SearchMember));
                };
                search.TextChanged += (s, e) => fill();
                list.DoubleClick += (s, e) => form.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(search);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                fill();
                if (form.ShowDialog(FindForm()) == DialogResult.OK && list.SelectedItems.Count > 0)
                    SelectRows(list.SelectedItems.Cast<Entry>().Select(x => x.Row).ToArray());
            }
        }

        private sealed class Entry
        {
            private readonly string _text;
            public Entry(object row, string display, string search)
            {
                Row = row;
                var d = Convert.ToString(ValueOf(row, display));
                var s = Convert.ToString(ValueOf(row, search));
                _text = s == d || string.IsNullOrEmpty(search) ? d : s + " - " + d;
            }
            public object Row { get; }
            public override string ToString() => _text;
        }
    }
}
