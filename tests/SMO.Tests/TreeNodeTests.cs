/*
 * Checks AsTreeNode on SMO objects and GetDatabase on tree nodes. Column nodes are coloured by
 * whether a column ending in Ref has a foreign key or a matching Type column. Table nodes on the
 * PRIMARY file group turn red with a tooltip. Trigger node text names the timing and events.
 * GetDatabase climbs through group nodes to the database node.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using Xunit;

namespace SMO.Tests
{
    public class TreeNodeTests
    {
        [Fact]
        public void ReferenceColumnsWithoutForeignKeyAreFlagged()
        {
            var db = OfflineServer.NewDatabase();
            // The columns cover each case: Id is a plain column, CustomerRef has no key, SellerRef
            // has a key, and OwnerRef has OwnerType beside it.
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id", "CustomerRef", "SellerRef", "OwnerRef", "OwnerType");
            OfflineServer.AddForeignKey(t, "FK_dbo_Order_SellerRef", "SellerRef", "Person");

            var missing = t.Columns["CustomerRef"].AsTreeNode();
            Assert.Equal(Color.Red, missing.ForeColor);
            Assert.Equal("This column should have foreign key", missing.ToolTipText);
            // The text format is name (type,nullable); NewTable makes every column int and
            // nullable, giving "CustomerRef (int,True)".
            Assert.Equal("CustomerRef (int,True)", missing.Text);

            var typed = t.Columns["OwnerRef"].AsTreeNode();
            // OwnerRef has no foreign key but has an OwnerType column beside it, and it is shown
            // dark green rather than red.
            Assert.Equal(Color.DarkGreen, typed.ForeColor);

            // A node with no colour set reports Color.Empty, so IsEmpty means it was not flagged.
            Assert.True(t.Columns["SellerRef"].AsTreeNode().ForeColor.IsEmpty);
            Assert.True(t.Columns["Id"].AsTreeNode().ForeColor.IsEmpty);
        }

        [Fact]
        public void TablesOnThePrimaryFileGroupAreFlagged()
        {
            var db = OfflineServer.NewDatabase();
            // The file group is written in lower case here and is still flagged, so the comparison
            // ignores case.
            var onPrimary = OfflineServer.NewTable(db, "Person", "primary", "Id").AsTreeNode();
            var onBase = OfflineServer.NewTable(db, "Unit", "SGBase_Data", "Id").AsTreeNode();

            Assert.Equal(Color.Red, onPrimary.ForeColor);
            Assert.Equal("Table fileGroup should not be PRIMARY", onPrimary.ToolTipText);
            Assert.True(onBase.ForeColor.IsEmpty);
            // An unflagged table node shows only the table name, without the schema.
            Assert.Equal("Unit", onBase.Text);
        }

        [Fact]
        public void TriggerNodeNamesItsKindAndEvents()
        {
            var db = OfflineServer.NewDatabase();
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id");
            // InsteadOf false gives "After"; Insert and Update give "Ins,Upd", and Delete, being
            // false, is left out.
            var trigger = new Trigger(t, "trgAudit") { TextMode = false, Insert = true, Update = true, Delete = false, InsteadOf = false };

            Assert.Equal("trgAudit (After,Ins,Upd)", trigger.AsTreeNode().Text);
        }

        [Fact]
        public void GroupAndColumnNodesFindTheirDatabase()
        {
            var db = OfflineServer.NewDatabase();
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id");
            var dbNode = db.AsTreeNode();
            var tables = new CustomTreeNode(TreeNodeType.Tables);
            var tableNode = t.AsTreeNode();
            var columns = new CustomTreeNode(TreeNodeType.Columns);
            var columnNode = t.Columns["Id"].AsTreeNode();
            dbNode.Nodes.Add(tables);
            tables.Nodes.Add(tableNode);
            tableNode.Nodes.Add(columns);
            columns.Nodes.Add(columnNode);

            // From the column node, the database sits four levels up: Columns group, table node,
            // Tables group, database node.
            Assert.Same(db, columnNode.GetDatabase());
            Assert.Same(db, tables.GetDatabase());
            // A node with no database above it gives null rather than throwing.
            Assert.Null(new TreeNode().GetDatabase());
        }
    }
}
