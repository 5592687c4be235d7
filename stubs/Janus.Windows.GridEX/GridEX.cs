// Stand-in for Janus.Windows.GridEX.GridEX (commercial, not served): a read-only DataGridView whose
// columns are built by RetrieveStructure from the public properties of the bound items.
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
    public class GridEX : DataGridView
    {
        public GridEX()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        public InheritableBoolean AllowEdit
        {
            get => ReadOnly ? InheritableBoolean.False : InheritableBoolean.True;
            set => ReadOnly = value == InheritableBoolean.False;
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

    public enum InheritableBoolean { Default, True, False }
    public enum FilterMode { None, Automatic }
    public enum VisualStyle { Standard, Office2007 }
}
