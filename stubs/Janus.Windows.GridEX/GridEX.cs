// Stand-in for Janus.Windows.GridEX.GridEX (commercial, not served): a DataGridView whose columns are
// built by RetrieveStructure from the public properties of the bound items, or from a design-time
// layout (LayoutString: <Column Key DataMember Caption ColumnType EditType FormatString /> elements).
// Columns with EditType="Custom" are edited through the control an InitCustomEdit handler supplies.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Janus.Windows.GridEX
{
    public class GridEX : DataGridView
    {
        public GridEX()
        {
            RootTable = new GridEXTable(this);
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        private InheritableBoolean _allowEdit = InheritableBoolean.True;
        private EditMode _editMode = EditMode.EditOn;
        private GridEXLayout _layout;
        private Control _customEditControl;
        private GridEXRow _customEditRow;
        private GridEXColumn _customEditColumn;

        public InheritableBoolean AllowEdit
        {
            get => _allowEdit;
            set { _allowEdit = value; ApplyEditState(); }
        }

        /// <summary>Whether the current cell's editor is open: EditOff ends the open edit.</summary>
        public new EditMode EditMode
        {
            get => _editMode;
            set
            {
                _editMode = value;
                if (value == EditMode.EditOff)
                {
                    EndCustomEditing();
                    EndEdit();
                }
            }
        }

        public GridEXTable RootTable { get; private set; }

        internal void ApplyEditState()
        {
            ReadOnly = _allowEdit == InheritableBoolean.False || RootTable?.AllowEdit == InheritableBoolean.False;
        }

        public GridEXLayout DesignTimeLayout
        {
            get => _layout;
            set
            {
                _layout = value;
                Columns.Clear();
                if (string.IsNullOrEmpty(value?.LayoutString))
                    return;
                foreach (var c in XElement.Parse(value.LayoutString).Descendants("Column"))
                {
                    DataGridViewColumn column = (string)c.Attribute("ColumnType") == "CheckBox"
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    column.Name = (string)c.Attribute("Key");
                    column.HeaderText = (string)c.Attribute("Caption");
                    column.DataPropertyName = (string)c.Attribute("DataMember") ?? "";
                    column.DefaultCellStyle.Format = (string)c.Attribute("FormatString");
                    column.ReadOnly = (string)c.Attribute("EditType") == "NoEdit";
                    column.Tag = (string)c.Attribute("EditType");
                    Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// These settings are only stored and nothing here reads them, so unlike the Janus grid no
        /// blend color, filter row, total row or owner drawing appears.
        /// </summary>
        public Color BlendColor { get; set; }
        public FilterConditionOperator DefaultFilterRowComparison { get; set; }
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public GridEXFormatStyle FilterRowFormatStyle { get; } = new GridEXFormatStyle();
        public FilterRowUpdateMode FilterRowUpdateMode { get; set; }
        public GridEXOwnerDrawnArea OwnerDrawnAreas { get; set; }
        public TotalRowPosition TotalRowPosition { get; set; }
        /// <summary>
        /// Hides DataGridView.ScrollBars behind a value that nothing reads, so the base grid keeps
        /// showing its own scroll bars whatever is set.
        /// </summary>
        public new ScrollBars ScrollBars { get; set; }

        public InheritableBoolean RowHeaders
        {
            get => RowHeadersVisible ? InheritableBoolean.True : InheritableBoolean.False;
            set => RowHeadersVisible = value != InheritableBoolean.False;
        }

        public new GridEXRow CurrentRow => base.CurrentRow == null ? null : new GridEXRow(base.CurrentRow);

        public GridEXRow[] GetDataRows() => Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => new GridEXRow(r)).ToArray();

        /// <summary>Reads the rows again from the data source.</summary>
        public void Refetch()
        {
            (DataSource as BindingSource)?.ResetBindings(false);
            Refresh();
        }

        /// <summary>This grid has no filter row, so there is no filter to remove.</summary>
        public void RemoveFilters() { }

        public void AutoSizeColumns(GridEXTable table) => AutoResizeColumns();

        public event InitCustomEditEventHandler InitCustomEdit;
        public event EndCustomEditEventHandler EndCustomEdit;

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            if ((string)Columns[e.ColumnIndex].Tag != "Custom" || e.Cancel)
                return;
            e.Cancel = true;
            EndCustomEditing();
            var args = new InitCustomEditEventArgs(new GridEXRow(Rows[e.RowIndex]), new GridEXColumn(Columns[e.ColumnIndex].Name));
            InitCustomEdit?.Invoke(this, args);
            if (args.EditControl == null)
                return;
            _customEditControl = args.EditControl;
            _customEditRow = args.Row;
            _customEditColumn = args.Column;
            _customEditControl.Bounds = GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            _customEditControl.Leave += CustomEditControl_Leave;
            Controls.Add(_customEditControl);
            _customEditControl.BringToFront();
            _customEditControl.Focus();
        }

        private void CustomEditControl_Leave(object sender, EventArgs e) => EndCustomEditing();

        /// <summary>Closes the open custom editor and raises EndCustomEdit.</summary>
        public void EndCustomEditing()
        {
            var control = _customEditControl;
            if (control == null)
                return;
            _customEditControl = null;
            control.Leave -= CustomEditControl_Leave;
            EndCustomEdit?.Invoke(this, new EndCustomEditEventArgs(_customEditRow, _customEditColumn, control));
            Controls.Remove(control);
            Invalidate();
        }

        public bool AlternatingColors
        {
            get => !AlternatingRowsDefaultCellStyle.BackColor.IsEmpty;
            set => AlternatingRowsDefaultCellStyle.BackColor = value ? System.Drawing.Color.AliceBlue : System.Drawing.Color.Empty;
        }

        public bool ColumnAutoResize
        {
            get => AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill;
            set => AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        /// <summary>
        /// Both settings are only stored. In this stub Automatic shows no filter row and Office2007
        /// changes no painting, unlike the Janus grid.
        /// </summary>
        public FilterMode FilterMode { get; set; }
        public VisualStyle VisualStyle { get; set; }

        /// <summary>Rebuilds the columns from the item properties of the current DataSource.</summary>
        public void RetrieveStructure()
        {
            Columns.Clear();
            if (DataSource == null)
                return;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(DataSource))
                Columns.Add(new DataGridViewTextBoxColumn { Name = p.Name, HeaderText = p.Name, DataPropertyName = p.Name });
        }
    }

    public class GridEXLayout
    {
        public string LayoutString { get; set; }
    }

    public class GridEXTable
    {
        private readonly GridEX _grid;
        private InheritableBoolean _allowEdit = InheritableBoolean.True;
        public GridEXTable(GridEX grid) { _grid = grid; }
        public InheritableBoolean AllowEdit
        {
            get => _allowEdit;
            set { _allowEdit = value; _grid.ApplyEditState(); }
        }
    }

    public class GridEXRow
    {
        private readonly DataGridViewRow _row;
        public GridEXRow(DataGridViewRow row) { _row = row; }
        /// <summary>The bound item: a DataRowView for a DataTable source.</summary>
        public object DataRow => _row.DataBoundItem;
        public GridEXCellCollection Cells => new GridEXCellCollection(_row);
    }

    public class GridEXCellCollection
    {
        private readonly DataGridViewRow _row;
        public GridEXCellCollection(DataGridViewRow row) { _row = row; }
        public DataGridViewCell this[string key] => _row.Cells[key];
    }

    public class GridEXColumn
    {
        public GridEXColumn(string key) { Key = key; }
        public string Key { get; }
    }

    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }
    }

    public class InitCustomEditEventArgs : EventArgs
    {
        public InitCustomEditEventArgs(GridEXRow row, GridEXColumn column) { Row = row; Column = column; }
        public GridEXRow Row { get; }
        public GridEXColumn Column { get; }
        public Control EditControl { get; set; }
    }

    public class EndCustomEditEventArgs : EventArgs
    {
        public EndCustomEditEventArgs(GridEXRow row, GridEXColumn column, Control editControl) { Row = row; Column = column; EditControl = editControl; }
        public GridEXRow Row { get; }
        public GridEXColumn Column { get; }
        public Control EditControl { get; }
    }

    public delegate void InitCustomEditEventHandler(object sender, InitCustomEditEventArgs e);
    public delegate void EndCustomEditEventHandler(object sender, EndCustomEditEventArgs e);

    public enum EditMode { EditOn, EditOff }
    public enum FilterConditionOperator { Equal, Contains }
    public enum FilterRowButtonStyle { None, ConditionOperatorDropDown }
    public enum FilterRowUpdateMode { WhenValueChanges }
    [Flags]
    public enum GridEXOwnerDrawnArea { None = 0, Cells = 64, RowHeaders = 128 }
    public enum TotalRowPosition { None, BottomFixed }
    public enum ScrollBars { None, Automatic }
    public enum TextAlignment { Near, Center, Far }
    public enum NumericEditValueType { Int32, Decimal }
    public enum InheritableBoolean { Default, True, False }
    public enum FilterMode { None, Automatic }
    public enum VisualStyle { Standard, Office2007 }
}

namespace Janus.Windows.GridEX.EditControls
{
    internal static class EditControlsNamespace { }
}
