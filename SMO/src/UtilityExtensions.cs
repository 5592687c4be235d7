/*
 * Extension methods on SMO columns and tables that bring index and constraint names into a fixed
 * naming pattern, and emit XML-like text fragments that tie constraint names to error messages.
 * Foreign keys and non-primary indexes are renamed by building a copy under the new name, dropping
 * the old object and creating the copy, all inside a TransactionScope; a primary key is renamed
 * with sp_rename only after a yes/no dialog. The two generators walk foreign keys and unique
 * indexes, and both take message names from GetFKMessage and GetIndexMessage, so Message and
 * Mapping entries for one table refer to the same names.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.SqlServer.Management.Smo;
using System.Windows.Forms;
using System.Transactions;

namespace SMO
{
    public static class UtilityExtensions
    {
        /// <summary>
        /// Adds a nonclustered, non-unique single-column index on filegroup "SGIndex_Data", only
        /// when the column belongs to a Table; otherwise nothing is created but the scope still
        /// completes. The name has no schema: column CustomerRef in Orders gives
        /// IX_Orders_CustomerRef, which CorrectIndexNames would later rename to
        /// IX_dbo_Orders_CustomerRef for schema dbo.
        /// </summary>
        public static void CreateIndex(this Column col)
        {
            using TransactionScope transaction = new();
            if (col.Parent is Table)
            {
                Table tbl = col.Parent as Table;
                Index newindex = new();
                newindex.Parent = tbl;
                newindex.Name = string.Format("IX_{0}_{1}", tbl.Name, col.Name);
                newindex.IsClustered = false;
                newindex.IsUnique = false;
                newindex.FileGroup = "SGIndex_Data";
                newindex.IndexedColumns.Add(new IndexedColumn(newindex, col.Name));
                newindex.Create();
            }
            transaction.Complete();
        }

        public static void CorrectFKNames(this Table tbl)
        {
            using TransactionScope transaction = new();
            // The keys are copied into a list first, so the loop does not enumerate the live
            // collection while keys are dropped and created.
            foreach (ForeignKey oldFK in tbl.ForeignKeys.Cast<ForeignKey>().ToList())
            {
                // Only the first column is used, so a composite key is named after its first
                // column; schema dbo, table Orders, column CustomerRef gives
                // FK_dbo_Orders_CustomerRef.
                string CorrectName = string.Format("FK_{0}_{1}_{2}", tbl.Schema, tbl.Name, oldFK.Columns[0].Name);
                if (CorrectName != oldFK.Name)
                {
                    ForeignKey newFK = new(tbl, CorrectName);
                    foreach (ForeignKeyColumn fkc in oldFK.Columns)
                        newFK.Columns.Add(new ForeignKeyColumn(newFK, fkc.Name, fkc.ReferencedColumn));
                    newFK.DeleteAction = oldFK.DeleteAction;
                    newFK.UpdateAction = oldFK.UpdateAction;
                    newFK.ReferencedTable = oldFK.ReferencedTable;
                    newFK.ReferencedTableSchema = oldFK.ReferencedTableSchema;
                    // The old key is dropped before the copy is created; Complete is reached only
                    // if no Drop or Create threw.
                    oldFK.Drop();
                    newFK.Create();
                }
            }
            transaction.Complete();
        }

        public static void CorrectIndexNames(this Table tbl)
        {
            // This snapshot is also used below to test name collisions against the table's other
            // indexes.
            List<Index> indxList = tbl.Indexes.Cast<Index>().ToList();
            using (TransactionScope transaction = new())
            {
                foreach (Index idx in indxList)
                {
                    string CorrectName = "";
                    // Plain and unique-key indexes get IX or UIX names; the else branch handles
                    // the remaining key type, the primary key.
                    if (idx.IndexKeyType == IndexKeyType.None || idx.IndexKeyType == IndexKeyType.DriUniqueKey)
                    {
                        if (idx.IsUnique)
                            CorrectName = string.Format("UIX_{0}_{1}", tbl.Schema, tbl.Name);
                        else
                            CorrectName = string.Format("IX_{0}_{1}", tbl.Schema, tbl.Name);
                        // Every indexed column is appended, included columns too: a unique index
                        // on Code and Year in dbo.Orders becomes UIX_dbo_Orders_Code_Year.
                        foreach (IndexedColumn idxcol in idx.IndexedColumns)
                            CorrectName += "_" + idxcol.Name;
                        if (CorrectName != idx.Name)
                        {
                            Index newindex = new();
                            newindex.Parent = tbl;
                            // The match ignores case. When another index has that name, this index
                            // is dropped rather than recreated.
                            if (indxList.Where(i => i != idx && string.Compare(i.Name, CorrectName, true) == 0).Count() > 0)
                                idx.Drop();
                            else
                            {
                                // The copied properties make the recreated index match the old one
                                // apart from its name; the old index is dropped before the copy is
                                // created.
                                newindex.Name = CorrectName;
                                foreach (IndexedColumn idxcol in idx.IndexedColumns)
                                    newindex.IndexedColumns.Add(new IndexedColumn(newindex, idxcol.Name, idxcol.Descending) { IsIncluded = idxcol.IsIncluded });
                                newindex.IndexKeyType = idx.IndexKeyType;
                                newindex.IsClustered = idx.IsClustered;
                                newindex.FileGroup = idx.FileGroup;
                                newindex.IsFullTextKey = idx.IsFullTextKey;
                                newindex.IsUnique = idx.IsUnique;
                                newindex.PadIndex = idx.PadIndex;
                                newindex.ParentXmlIndex = idx.ParentXmlIndex;
                                newindex.PartitionScheme = idx.PartitionScheme;
                                newindex.SecondaryXmlIndexType = idx.SecondaryXmlIndexType;
                                newindex.SortInTempdb = idx.SortInTempdb;
                                idx.Drop();
                                newindex.Create();
                            }
                        }
                    }
                    else
                    {
                        // The primary key name has no column part, e.g. PK_dbo_Orders.
                        CorrectName = string.Format("PK_{0}_{1}", tbl.Schema, tbl.Name);
                        if (CorrectName != idx.Name)
                        {
                            if (MessageBox.Show(string.Format("Invalid primary key name Old:{0}, Correct:{1}" +
                                "\rWith correcting primary key constraint name, all indexes will be deleted." +
                                "And you'll need to re-run you table script." +
                                "\rDo you want to continue?", idx.Name, CorrectName),
                                                "Confirmation",
                                                MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Single quotes are doubled so each name stays inside its N''
                                // literal, e.g. O'Brien becomes O''Brien; a null part becomes
                                // empty.
                                string cmd = string.Format("EXEC sp_rename N'{0}.{1}.{2}', N'{3}'",
                                    (tbl.Schema ?? "").Replace("'", "''"),
                                    (tbl.Name ?? "").Replace("'", "''"),
                                    (idx.Name ?? "").Replace("'", "''"),
                                    CorrectName.Replace("'", "''"));
                                ScriptEngine scriptEngine = new(tbl.Parent);
                                scriptEngine.RunScript(cmd);
                                // Script errors are shown in a dialog instead of thrown, so the
                                // loop goes on and the scope still completes.
                                if (scriptEngine.ExceptionMessages.Count > 0)
                                    MessageBox.Show(ScriptExtensions.ToStrings(scriptEngine.ExceptionMessages));
                            }
                        }
                    }
                }
                transaction.Complete();
            }
        }

        /// <summary>
        /// Update and Delete each add one Message line per foreign key; Insert is left out because
        /// GetFKMessage gives Insert and Update the same name. Each unique index, the primary key
        /// included, adds one more line.
        /// </summary>
        public static string GenerateExceptionMessages(this Table tbl)
        {
            StringCollection msg = new();
            foreach (ForeignKey fk in tbl.ForeignKeys)
            {
                msg.Add(GetFkExceptionMessage(fk, FkKeyword.Update));
                msg.Add(GetFkExceptionMessage(fk, FkKeyword.Delete));
            }
            foreach (Index idx in tbl.Indexes)
            {
                if (idx.IsUnique)
                    msg.Add(GetIndexExceptionMessage(idx));
            }
            return msg.ToStrings();
        }

        /// <summary>
        /// Each foreign key yields three Mapping blocks, for Insert, Update and Delete, the first
        /// two pointing at the same message name; each unique index yields one block.
        /// </summary>
        public static string GenerateExceptionMapping(this Table tbl)
        {
            StringCollection map = new();
            foreach (ForeignKey fk in tbl.ForeignKeys)
            {
                map.AddRange(GetFkException(fk, FkKeyword.Insert));
                map.AddRange(GetFkException(fk, FkKeyword.Update));
                map.AddRange(GetFkException(fk, FkKeyword.Delete));
            }
            foreach (Index idx in tbl.Indexes)
            {
                if (idx.IsUnique)
                    map.AddRange(GetIndexException(idx));
            }
            return map.ToStrings();
        }

        /// <summary>
        /// Every "Ref" is removed from the first column's name, and a hint is added when the result
        /// differs, ignoring case, from the referenced table. In Orders, CustomerRef referencing
        /// Customer gives InvalidCustomerForSavingOrders and CustomerIsUsedByOrders; BuyerRef gives
        /// InvalidCustomerForSavingOrdersAsBuyer and CustomerIsUsedAsBuyerByOrders. Any other
        /// keyword yields an empty string.
        /// </summary>
        static string GetFKMessage(ForeignKey fk, FkKeyword keyword)
        {
            string message = "";
            string name = fk.Columns[0].Name.Replace("Ref", "");
            string hint = "";
            if (string.Compare(name, fk.ReferencedTable, true) != 0)
                hint = "As" + name;
            if (keyword == FkKeyword.Insert || keyword == FkKeyword.Update)
                message = string.Format("Invalid{0}ForSaving{1}{2}", fk.ReferencedTable, fk.Parent.Name, hint);
            if (keyword == FkKeyword.Delete)
                message = string.Format("{0}IsUsed{1}By{2}", fk.ReferencedTable, hint, fk.Parent.Name);
            return message;
        }

        /// <summary>
        /// Insert and Update get the saving-error Persian text; any other keyword gets the in-use
        /// text. The Name attribute comes from GetFKMessage so it matches the Mapping block.
        /// </summary>
        static string GetFkExceptionMessage(ForeignKey fk, FkKeyword keyword)
        {
            string message = "";
            if (keyword == FkKeyword.Insert || keyword == FkKeyword.Update)
                message = string.Format("خطا در ذخيره سازي {0}: {1} نامعتبر است", fk.Parent.Name, fk.ReferencedTable);
            else
                message = string.Format("از اين {0} در {1} استفاده شده است و نمي توانيد آن را حذف كنيد", fk.ReferencedTable, fk.Parent.Name);
            return string.Format("\t\t<Message Name=\"{0}\" DefaultValue=\"{1}\" />", GetFKMessage(fk, keyword), message);
        }

        /// <summary>
        /// The keyword is written in its string form next to the constraint name, so a mapping is
        /// keyed by both constraint and operation.
        /// </summary>
        static string[] GetFkException(ForeignKey fk, FkKeyword keyword)
        {
            return (new StringCollection
            {
                string.Format("\t<Mapping MessageName=\"{0}\">", GetFKMessage(fk, keyword)),
                "\t\t<Keywords>",
                string.Format("\t\t\t<Keyword Name=\"{0}\"/>", fk.Name), // Name of Constraint
                string.Format("\t\t\t<Keyword Name=\"{0}\"/>", keyword),
                "\t\t</Keywords>",
                "\t</Mapping>",
            }).Cast<string>().ToArray();
        }

        /// <summary>
        /// A primary key gives, e.g., PrimaryKeyViolationOfOrders. A unique index on Code and Year
        /// gives CompositionOfCodeAndYearInOrdersShouldBeUnique; on CustomerRef alone,
        /// CustomerInOrdersShouldBeUnique. Remove strips the trailing three-letter "And". Any other
        /// index yields an empty string.
        /// </summary>
        static string GetIndexMessage(Index idx)
        {
            string message = "";
            if (idx.IndexKeyType == IndexKeyType.DriPrimaryKey)
            {
                message = string.Format("PrimaryKeyViolationOf{0}", (idx.Parent as TableViewBase).Name);
                return message;
            }
            if (idx.IsUnique || idx.IndexKeyType == IndexKeyType.DriUniqueKey)
            {
                if (idx.IndexedColumns.Count > 1)
                    message = "CompositionOf";
                foreach (IndexedColumn ic in idx.IndexedColumns)
                    message += ic.Name.Replace("Ref", "") + "And";
                message = message.Remove(message.Length - 3);
                message += "In" + (idx.Parent as TableViewBase).Name + "ShouldBeUnique";
            }
            return message;
        }

        /// <summary>
        /// Same structure as GetIndexMessage in Persian; the separator " و " is three characters
        /// long, so the Remove strips the last one.
        /// </summary>
        static string GetIndexFarsiMessage(Index idx)
        {
            string message = "";
            if (idx.IndexKeyType == IndexKeyType.DriPrimaryKey)
            {
                message = string.Format(" كليد اصلي {0} تكراري است", (idx.Parent as TableViewBase).Name);
                return message;
            }
            if (idx.IsUnique || idx.IndexKeyType == IndexKeyType.DriUniqueKey)
            {
                if (idx.IndexedColumns.Count > 1)
                    message = "تركيب ";
                foreach (IndexedColumn ic in idx.IndexedColumns)
                    message += ic.Name.Replace("Ref", "") + " و ";
                message = message.Remove(message.Length - 3);
                message += " در " + (idx.Parent as TableViewBase).Name + " بايد يكتا باشد";
            }
            return message;
        }

        /// <summary>
        /// Pairs the English message name with the Persian text as its default value.
        /// </summary>
        static string GetIndexExceptionMessage(Index idx)
        {
            return string.Format("\t\t<Message Name=\"{0}\" DefaultValue=\"{1}\" />",
                                   GetIndexMessage(idx),
                                   GetIndexFarsiMessage(idx));
        }

        /// <summary>
        /// Unlike the foreign key blocks, this mapping has only the constraint name as its keyword,
        /// with no operation.
        /// </summary>
        static string[] GetIndexException(Index idx)
        {
            return (new StringCollection
            {
                string.Format("\t<Mapping MessageName=\"{0}\">", GetIndexMessage(idx)),
                "\t\t<Keywords>",
                string.Format("\t\t\t<Keyword Name=\"{0}\"/>", idx.Name), // Name of Constraint
                "\t\t</Keywords>",
                "\t</Mapping>",
            }).Cast<string>().ToArray();
        }
    }
}
