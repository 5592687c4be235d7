/*
 * Turns SMO database objects into WinForms tree nodes and reads them back. Each AsTreeNode
 * overload stores the object itself in Tag, picks an image index (the selected image matches it)
 * and builds a label from the object's properties, so Is and As can later recover the object by
 * checking Tag's type. Two overloads also colour nodes red and add a tooltip as warnings: tables
 * on the PRIMARY filegroup, and Ref columns with no foreign key or matching type column.
 * GetDatabase climbs the tree through those tags to the owning database. GetTables and GetViews
 * filter a database's objects by schema name.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using View = Microsoft.SqlServer.Management.Smo.View;

namespace SMO
{
    public static class Extensions
    {
        /// <summary>
        /// Returns false when Tag is null or holds another type, so callers can test any node
        /// without casting first.
        /// </summary>
        public static bool Is<T>(this TreeNode node) where T : class
        {
            if (null == node.Tag)
                return false;
            if (node.Tag is T)
                return true;
            return false;
        }
        /// <summary>
        /// Gives null rather than throwing when Tag is not a T, so callers must null-check unless
        /// Is&lt;T&gt; was tested first.
        /// </summary>
        public static T As<T>(this TreeNode node) where T : class
        {
            if (node.Is<T>())
                return node.Tag as T;
            return null;
        }
        public static TreeNode AsTreeNode(this TableViewBase obj)
        {
            TreeNode result = new TreeNode();
            result.Text = obj.Name;
            // Encrypted views get a trailing " $" marker, the same one used for encrypted
            // procedures and functions.
            if ((obj is View) && (obj as View).IsEncrypted)
            {
                result.Text = result.Text + " $";
            }
            result.Tag = obj;
            result.ImageIndex = 5;
            result.SelectedImageIndex = result.ImageIndex;
            if (obj is Table)
            {
                // The match ignores case, so a filegroup reported as PRIMARY or primary is flagged
                // red alike.
                if (string.Compare((obj as Table).FileGroup, "Primary", true) == 0)
                {
                    result.ForeColor = Color.Red;
                    result.ToolTipText = "Table fileGroup should not be PRIMARY";
                }
            }
            return result;
        }
        public static TreeNode AsTreeNode(this Column col)
        {
            TreeNode node = new TreeNode();
            // Nullable prints as True or False, so a non-nullable column reads Name (type,False).
            node.Text = string.Format("{0} ({1},{2})", col.Name, col.DataType, col.Nullable);
            node.Tag = col;
            node.ImageIndex = 8;
            node.SelectedImageIndex = node.ImageIndex;
            // Only columns whose parent is a table are checked; other columns keep the default
            // colour.
            var tbl = col.Parent as Table;
            if (tbl != null)
            {
                // A name ending in Ref, in any case, counts as a reference and must be covered
                // either by a foreign key on this table that includes the column or by a matching
                // type column.
                if (col.Name.EndsWith("Ref", StringComparison.OrdinalIgnoreCase))
                {
                    bool foundInFK = false;

                    foreach (var fk in tbl.ForeignKeys.Cast<ForeignKey>().ToList())
                    {
                        if (fk.Columns.Contains(col.Name))
                        {
                            foundInFK = true;
                            break;
                        }
                    }
                    if (!foundInFK)
                    {
                        // Derives the companion column name: CustomerRef lowercases to
                        // customerref, the last "ref" starts at index 8, Remove(8) leaves
                        // customer, so refType is customertype.
                        var refType = $"{col.Name.ToLower().Remove(col.Name.ToLower().LastIndexOf("ref"))}type";
                        bool hasType = false;
                        foreach (var colInfo in tbl.Columns)
                        {
                            var c = (colInfo as Column);
                            // Compared without case, so a column named CustomerType satisfies the
                            // check for CustomerRef and turns the node dark green.
                            if (string.Compare(c.Name.ToLower(), refType, true) == 0)
                            {
                                hasType = true;
                                break;
                            }
                        }
                        if (hasType)
                        {
                            node.ForeColor = Color.DarkGreen;
                            node.ToolTipText = "This column is (Type Reference) and it is ok";
                        }
                        else
                        {
                            node.ForeColor = Color.Red;
                            node.ToolTipText = "This column should have foreign key";
                        }
                    }
                }
            }
            return node;
        }
        public static TreeNode AsTreeNode(this Trigger obj)
        {
            TreeNode node = new TreeNode();
            string type = "";
            // For an insert-and-delete trigger this builds Ins,Del, and the step below cuts the
            // final comma, giving a label such as trg (After,Ins,Del).
            if (obj.Insert)
            {
                type += "Ins,";
            }
            if (obj.Update)
            {
                type += "Upd,";
            }
            if (obj.Delete)
            {
                type += "Del,";
            }
            // Needs at least one of Insert, Update or Delete set: with none, LastIndexOf returns
            // -1 and Remove throws ArgumentOutOfRangeException.
            type = type.Remove(type.LastIndexOf(','));
            node.Text = string.Format("{0} ({1},{2})", obj.Name, (obj.InsteadOf ? "InsteadOf" : "After"), type);
            node.Tag = obj;
            node.ImageIndex = 6;
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this Index obj)
        {
            // The label reads, for example, IX_Name (Unique,NonClustered).
            TreeNode node = new TreeNode
            {
                Text = string.Format("{0} ({1},{2})", obj.Name, obj.IsUnique ? "Unique" : "Non-Unique", obj.IsClustered ? "Clustered" : "NonClustered"),
                Tag = obj,
                ImageIndex = 3
            };
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this ForeignKey obj)
        {
            TreeNode node = new TreeNode
            {
                Text = obj.Name,
                Tag = obj,
                ImageIndex = 1,
            };
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this ForeignKeyColumn obj)
        {
            TreeNode node = new TreeNode
            {
                Text = obj.Name,
                Tag = obj,
                ImageIndex = 8,
            };
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this Schema obj)
        {
            TreeNode node = new TreeNode
            {
                Text = obj.Name,
                Tag = obj,
                ImageIndex = 12,
            };
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this Database obj)
        {
            TreeNode node = new TreeNode
            {
                Text = obj.Name,
                Tag = obj,
                ImageIndex = 0,
            };
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this StoredProcedure obj)
        {
            TreeNode node = new TreeNode();
            node.Text = obj.Name;
            if (obj.IsEncrypted)
            {
                node.Text = node.Text + " $";
            }
            node.Tag = obj;
            node.ImageIndex = 10;
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this UserDefinedFunction obj)
        {
            TreeNode node = new TreeNode();
            // For encrypted functions the " $" marker lands after the data type, as in Name (type)
            // $.
            node.Text = string.Format("{0} ({1})", obj.Name, obj.DataType);
            node.Tag = obj;
            if (obj.IsEncrypted)
            {
                node.Text = node.Text + " $";
            }
            node.ImageIndex = 10;
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        public static TreeNode AsTreeNode(this Parameter obj)
        {
            TreeNode node = new TreeNode
            {
                Text = string.Format("{0} ({1})", obj.Name, obj.DataType),
                Tag = obj,
                ImageIndex = 11
            };
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        /// <summary>
        /// Objects directly under a database return their Parent at once. CustomTreeNode, Column,
        /// Parameter and Trigger nodes defer to the parent tree node, recursing upward until a node
        /// tagged with a database, schema, table, view, procedure or function is reached. Nodes
        /// tagged with any other type, such as indexes or foreign keys, give null.
        /// </summary>
        public static Database GetDatabase(this TreeNode node)
        {
            if (node.Is<Database>())
                return node.As<Database>();
            if (node.Is<Schema>())
                return node.As<Schema>().Parent;
            if (node.Is<Table>())
                return node.As<Table>().Parent;
            if (node.Is<View>())
                return node.As<View>().Parent;
            if (node.Is<StoredProcedure>())
                return node.As<StoredProcedure>().Parent;
            if (node.Is<UserDefinedFunction>())
                return node.As<UserDefinedFunction>().Parent;
            // Grouping nodes tag themselves, which is what lets this branch match them.
            if (node.Is<CustomTreeNode>())
            {
                return GetDatabase(node.Parent);
            }
            if (node.Is<Column>())
            {
                return GetDatabase(node.Parent);
            }
            if (node.Is<Parameter>())
            {
                return GetDatabase(node.Parent);
            }
            if (node.Is<Trigger>())
            {
                return GetDatabase(node.Parent);
            }
            return null;
        }
        public static List<Table> GetTables(this Schema schema)
        {
            // Scans every table of the schema's database and keeps those whose Schema equals this
            // schema's name, ignoring case; the list is empty when none match.
            return schema.Parent.Tables.Cast<Table>().Where(t => string.Compare(t.Schema, schema.Name, true) == 0).ToList();
        }
        public static List<View> GetViews(this Schema schema)
        {
            // Same filter as GetTables, applied to the database's views.
            return schema.Parent.Views.Cast<View>().Where(t => string.Compare(t.Schema, schema.Name, true) == 0).ToList();
        }
    }
}
