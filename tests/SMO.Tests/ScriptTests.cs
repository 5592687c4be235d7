/*
 * Tests three Table extensions on in-memory tables, with SMO recording the SQL instead of sending
 * it. FixFileGroup moves a PRIMARY table by recreating its clustered primary key on the target
 * file group and rebuilding the nonclustered indexes on SGIndex_Data. CorrectIndexNames and
 * CorrectFKNames drop and recreate only the indexes and keys whose names differ from the form
 * prefix_dbo_Table_Columns. Correctly named objects appear nowhere in the SQL.
 */
using Microsoft.SqlServer.Management.Smo;
using Xunit;

namespace SMO.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void FixFileGroupMovesTheClusteredIndexAndRebuildsTheOthersOnTheIndexFileGroup()
        {
            var db = OfflineServer.NewDatabase();
            // The table starts on PRIMARY, the case the file-group move is for.
            var t = OfflineServer.NewTable(db, "Order", "PRIMARY", "Id", "No", "Date");
            OfflineServer.AddIndex(t, "PK_dbo_Order", IndexKeyType.DriPrimaryKey, true, true, "Id");
            var byDate = OfflineServer.AddIndex(t, "IX_dbo_Order_Date", IndexKeyType.None, false, false, "Date");
            // A descending key and an included column check that both survive the rebuild, as
            // "[Date] DESC" and "Include ([No])".
            byDate.IndexedColumns["Date"].Descending = true;
            byDate.IndexedColumns.Add(new IndexedColumn(byDate, "No", false) { IsIncluded = true });
            OfflineServer.AddIndex(t, "UIX_dbo_Order_No", IndexKeyType.None, true, false, "No");

            OfflineServer.StartCapture(db);
            // The returned text is empty for this table, and the work shows up only in the
            // captured SQL.
            Assert.Equal("", t.FixFileGroup("SGTran_Data"));

            var sql = OfflineServer.CapturedSql(db);
            // CapturedSql joins statements with "\n". The first is USE [Shop], and the rebuilds
            // follow as one text with each statement led by "\r". The expected order is the Date
            // index, then the primary key dropped and re-added on SGTran_Data, then the unique No
            // index. Double spaces are part of the expected text.
            Assert.Equal("USE [Shop]\n" +
                "\rCreate  NonClustered  Index [IX_dbo_Order_Date] On [dbo].[Order]([Date] DESC) Include ([No]) With Drop_Existing On [SGIndex_Data]" +
                "\rALTER TABLE [dbo].[Order] DROP CONSTRAINT [PK_dbo_Order]" +
                "\rALTER TABLE [dbo].[Order] ADD CONSTRAINT [PK_dbo_Order] PRIMARY KEY CLUSTERED ([Id]) ON [SGTran_Data]" +
                "\rCreate  Unique  NonClustered  Index [UIX_dbo_Order_No] On [dbo].[Order]([No]) With Drop_Existing On [SGIndex_Data]", sql);
        }

        [Fact]
        public void CorrectIndexNamesRenamesOnlyWronglyNamedIndexes()
        {
            var db = OfflineServer.NewDatabase();
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id", "No", "CustomerRef");
            // Both of the first two index names already follow the pattern for their columns, so
            // neither name appears in the SQL.
            OfflineServer.AddIndex(t, "IX_dbo_Order_CustomerRef", IndexKeyType.None, false, false, "CustomerRef");
            OfflineServer.AddIndex(t, "UIX_dbo_Order_No", IndexKeyType.DriUniqueKey, true, false, "No");
            // IX_Order_1 lacks the schema and column parts. Its expected name lists the key column
            // then the included column: Id and No give IX_dbo_Order_Id_No.
            var byId = OfflineServer.AddIndex(t, "IX_Order_1", IndexKeyType.None, false, false, "Id");
            byId.IndexedColumns.Add(new IndexedColumn(byId, "No", false) { IsIncluded = true });

            OfflineServer.StartCapture(db);
            t.CorrectIndexNames();

            var sql = OfflineServer.CapturedSql(db);
            Assert.DoesNotContain("IX_dbo_Order_CustomerRef", sql);
            Assert.DoesNotContain("UIX_dbo_Order_No", sql);
            // A rename is done as a drop followed by a create that keeps the INCLUDE list.
            Assert.Contains("DROP INDEX [IX_Order_1] ON [dbo].[Order]", sql);
            Assert.Contains("CREATE NONCLUSTERED INDEX [IX_dbo_Order_Id_No] ON [dbo].[Order]", sql);
            Assert.Contains("INCLUDE([No])", sql);
        }

        [Fact]
        public void CorrectFKNamesRecreatesKeysUnderTheirColumnName()
        {
            var db = OfflineServer.NewDatabase();
            var t = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id", "CustomerRef", "SellerRef");
            // The expected key name uses the column, not the referenced table: CustomerRef gives
            // FK_dbo_Order_CustomerRef rather than FK_Order_Customer.
            OfflineServer.AddForeignKey(t, "FK_Order_Customer", "CustomerRef", "Customer");
            OfflineServer.AddForeignKey(t, "FK_dbo_Order_SellerRef", "SellerRef", "Person");

            OfflineServer.StartCapture(db);
            t.CorrectFKNames();

            var sql = OfflineServer.CapturedSql(db);
            Assert.Contains("ALTER TABLE [dbo].[Order] DROP CONSTRAINT [FK_Order_Customer]", sql);
            // Every CRLF is turned into LF and then every LF into CRLF, so the match holds
            // whichever line ending the script uses. ON UPDATE CASCADE comes from the UpdateAction
            // that AddForeignKey sets.
            Assert.Contains("ADD  CONSTRAINT [FK_dbo_Order_CustomerRef] FOREIGN KEY([CustomerRef])\r\nREFERENCES [dbo].[Customer] ([Id])\r\nON UPDATE CASCADE", sql.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            // SellerRef's key is already named FK_dbo_Order_SellerRef, so nothing about it is
            // scripted.
            Assert.DoesNotContain("SellerRef", sql);
        }
    }
}
