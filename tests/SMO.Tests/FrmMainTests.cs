/*
 * Drives FrmMain's private tvItems_DoubleClick handler by reflection, with the tree as sender. The
 * first test builds a table node with a Columns group and checks that the grid lists each column
 * with its type and nullability. The second test opens a database node twice and checks that its
 * schema children appear once. Only dbo and the non-system schemas are kept.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SMO.Tests
{
    public class FrmMainTests
    {
        static T Field<T>(FrmMain frm, string name) => (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);

        [Fact]
        public void DoubleClickingAColumnsGroupListsTheColumnsInTheGrid()
        {
            var db = OfflineServer.NewDatabase();
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id", "CustomerRef");
            using (var frm = new FrmMain())
            {
                frm.Show();
                var tree = Field<TreeView>(frm, "tvItems");
                var grid = Field<DataGridView>(frm, "grd");
                var tableNode = t.AsTreeNode();
                // A CustomTreeNode of type Columns is the group node whose double-click fills the
                // grid; it sits under the table node, as the form's tree would have it.
                var columns = new CustomTreeNode(TreeNodeType.Columns);
                tree.Nodes.Add(tableNode);
                tableNode.Nodes.Add(columns);
                foreach (Microsoft.SqlServer.Management.Smo.Column c in t.Columns)
                    columns.Nodes.Add(c.AsTreeNode());
                // The handler is given no mouse position, so SelectedNode is what points it at the
                // Columns group.
                tree.SelectedNode = columns;

                typeof(FrmMain).GetMethod("tvItems_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { tree, System.EventArgs.Empty });

                Assert.Equal(new[] { "Column_Name", "Column_DataType", "Is_Nullable" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new[] { "Id", "CustomerRef" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                // The columns were created as DataType.Int, so the data type column shows "int".
                Assert.Equal("int", grid.Rows[0].Cells[1].FormattedValue);
            }
        }

        [Fact]
        public void OpeningADatabaseTwiceListsDboAndTheUserSchemasOnce()
        {
            var db = OfflineServer.NewDatabase();
            // Fetched marks the database as read from a server, so reading its properties needs no
            // connection.
            OfflineServer.Fetched(db);
            // dbo and sys are system schemas and Sales is a user schema. The expected result keeps
            // dbo in spite of its flag and leaves out sys.
            foreach (var (name, system) in new[] { ("dbo", true), ("sys", true), ("Sales", false) })
            {
                var schema = new Microsoft.SqlServer.Management.Smo.Schema(db, name);
                // Only IsSystemObject gets a value; the other properties of each schema read as
                // null.
                OfflineServer.Fetched(schema, "IsSystemObject", system);
                db.Schemas.Add(schema);
            }
            using (var frm = new FrmMain())
            {
                frm.Show();
                var tree = Field<TreeView>(frm, "tvItems");
                var dbNode = db.AsTreeNode();
                tree.Nodes.Add(dbNode);
                tree.SelectedNode = dbNode;

                // The second double-click on the same node must not add the schemas again.
                for (int i = 0; i < 2; i++)
                    typeof(FrmMain).GetMethod("tvItems_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { tree, System.EventArgs.Empty });

                // Exactly two child nodes, in the order dbo then Sales.
                Assert.Equal(new[] { "dbo", "Sales" }, dbNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }
    }
}
