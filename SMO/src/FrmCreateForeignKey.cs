/*
 * Shows a dialog that adds a one-column foreign key through SMO. The constructor lays out four
 * drop-down lists and a read-only name box, and loads the database's tables, sorted by schema then
 * name, into both table lists. Choosing a table refills the column list beside it, and choosing a
 * column refreshes the generated name. Create checks that all four choices are made, builds a
 * ForeignKey that pairs the chosen column with the referenced column, creates it on the server and
 * sets DialogResult to OK. A failure shows the innermost exception's message and leaves the dialog
 * open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

namespace SMO
{
    /// <summary>
    /// Creates a one-column foreign key named FK_&lt;schema&gt;_&lt;table&gt;_&lt;column&gt;, the name that
    /// CorrectFKNames gives. The database, table and column preselect the choices; any may be null.
    /// </summary>
    public class FrmCreateForeignKey : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Field initializers create these controls before the constructor runs, so the layout code
        /// can place them.
        /// </summary>
        readonly ComboBox cbTable = NewCombo(), cbColumn = NewCombo(), cbRefTable = NewCombo(), cbRefColumn = NewCombo();
        readonly TextBox tbName = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        /// <summary>
        /// Because btnCancel has a DialogResult, a dialog shown with ShowDialog closes with Cancel
        /// without any click handler.
        /// </summary>
        readonly Button btnCreate = new Button { Text = "Create" }, btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public FrmCreateForeignKey(Database db, Table tbl, Column clmn)
        {
            Text = "Create ForeignKey";
            ClientSize = new System.Drawing.Size(420, 200);
            StartPosition = FormStartPosition.CenterParent;
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, "Table :", cbTable);
            AddRow(layout, "Column :", cbColumn);
            AddRow(layout, "Referenced Table :", cbRefTable);
            AddRow(layout, "Referenced Column :", cbRefColumn);
            AddRow(layout, "Name :", tbName);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnCreate });
            // AddRow filled rows 0 to 4, so the buttons go in row 5, spanning both columns.
            layout.Controls.Add(buttons, 0, 5);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = btnCreate;
            CancelButton = btnCancel;

            if (db != null)
            {
                // Both lists hold the same Table objects, so a key may reference its own table.
                // Without a database both lists stay empty, and Create can only report the missing
                // choices.
                var tables = db.Tables.Cast<Table>().OrderBy(t => t.Schema).ThenBy(t => t.Name).Cast<object>().ToArray();
                cbTable.Items.AddRange(tables);
                cbRefTable.Items.AddRange(tables);
            }
            cbTable.SelectedIndexChanged += (s, e) => FillColumns(cbColumn, Selected<Table>(cbTable));
            cbRefTable.SelectedIndexChanged += (s, e) => FillColumns(cbRefColumn, Selected<Table>(cbRefTable));
            cbColumn.SelectedIndexChanged += (s, e) => UpdateName();
            btnCreate.Click += btnCreate_Click;
            // The table is selected first because its SelectedIndexChanged handler fills cbColumn,
            // and clmn can only be selected once it is in that list. A tbl or clmn that is not in
            // the lists leaves nothing selected.
            cbTable.SelectedItem = tbl;
            cbColumn.SelectedItem = clmn;
            // Sets the name even when no selection event fired, as when tbl or clmn is null.
            UpdateName();
        }

        /// <summary>FK_&lt;schema&gt;_&lt;table&gt;_&lt;column&gt;, as CorrectFKNames names a key after its first column.</summary>
        static string ForeignKeyName(Table tbl, string column)
        {
            return string.Format("FK_{0}_{1}_{2}", tbl.Schema, tbl.Name, column);
        }

        void btnCreate_Click(object sender, EventArgs e)
        {
            var tbl = Selected<Table>(cbTable);
            var col = Selected<Column>(cbColumn);
            var refTbl = Selected<Table>(cbRefTable);
            var refCol = Selected<Column>(cbRefColumn);
            if (tbl == null || col == null || refTbl == null || refCol == null)
            {
                MessageBox.Show("Choose the table, the column, the referenced table and the referenced column.");
                return;
            }
            try
            {
                // The key belongs to the chosen table. Each ForeignKeyColumn pairs a local column
                // with a referenced column, both given by name.
                var fk = new ForeignKey(tbl, ForeignKeyName(tbl, col.Name));
                fk.Columns.Add(new ForeignKeyColumn(fk, col.Name, refCol.Name));
                fk.ReferencedTable = refTbl.Name;
                fk.ReferencedTableSchema = refTbl.Schema;
                // A duplicate key name, or any other error on the server, lands in the catch
                // below.
                fk.Create();
                // Setting DialogResult closes a form that was shown with ShowDialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Walks down to the innermost exception and shows its message instead of the outer
                // wrappers' messages.
                var inner = ex;
                while (inner.InnerException != null)
                    inner = inner.InnerException;
                MessageBox.Show(inner.Message);
            }
        }

        void UpdateName()
        {
            var tbl = Selected<Table>(cbTable);
            var col = Selected<Column>(cbColumn);
            // For table Sales.Orders and column CustomerId this shows FK_Sales_Orders_CustomerId.
            // If either is missing, the box is empty.
            tbName.Text = tbl != null && col != null ? ForeignKeyName(tbl, col.Name) : "";
        }

        static void FillColumns(ComboBox combo, Table tbl)
        {
            // Drops the previous table's columns first. A null table leaves the list empty.
            combo.Items.Clear();
            if (tbl != null)
                combo.Items.AddRange(tbl.Columns.Cast<Column>().ToArray());
        }

        static T Selected<T>(ComboBox combo) where T : class => combo.SelectedItem as T;

        static ComboBox NewCombo() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };

        static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            // Each row adds a label and a control, so half the control count is the next free row:
            // after three rows, 6 controls give row 3. This works only while no other control has
            // been added yet.
            int row = layout.Controls.Count / 2;
            layout.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft }, 0, row);
            layout.Controls.Add(control, 1, row);
        }
    }
}
