/*
 * Tests for the export program. The first test finds the program's non-public static Main by
 * reflection and runs it on an STA thread of its own inside Dialogs.Run, which collects the
 * dialogs shown. It then checks that the licence check refused with one message and that no
 * FrmExport was left open. The second test writes a DataTable with FrmExport.SaveToXls to a
 * relative path and reads the file back with NPOI's HSSFWorkbook. It checks the header row and the
 * type of each cell.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using RENNOTIA.ExportDBDataToFile;
using Xunit;

namespace ExportDBDataToFile.Tests
{
    public class ProgramTests : InTempFolder
    {
        [Fact]
        public void TheLicenceGateRefusesAndOpensNoForm()
        {
            // Main is not public, so it is looked up by name with Static | NonPublic. If the type
            // name is wrong, GetType returns null and the chained GetMethod call throws, failing
            // the test.
            var main = typeof(FrmExport).Assembly.GetType("RENNOTIA.ExportDBDataToFile.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            string[] shown = null;
            // Main on a thread of its own, so its Application.Exit touches no other test's windows.
            var thread = new Thread(() => shown = Dialogs.Run(() => main.Invoke(null, null)).ToArray());
            // Windows Forms expects its windows and dialogs on a single-threaded apartment, and
            // the apartment must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The 60-second limit on Join turns a dialog that never closes into a failed assertion
            // instead of a hung test run.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)));

            // Exactly one dialog is expected. Its recorded string has nothing before the '|'
            // separator, followed by the refusal text.
            Assert.Equal(new[] { "|امكان استفاده از اين برنامه در قفل شما وجود ندارد" }, shown);
            // This is checked after the thread has ended, so any FrmExport that Main had opened
            // would still be listed here.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FrmExport);
        }

        [Fact]
        public void SaveToXlsWritesHeaderAndTypedCells()
        {
            var table = new DataTable();
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Type", typeof(int));
            table.Columns.Add("IsSeller", typeof(bool));
            table.Columns.Add("Price", typeof(decimal));
            table.Rows.Add("كالا ۱", 2, true, 12.5m);
            // The second row puts DBNull in the string and decimal columns, to show how empty
            // values are written.
            table.Rows.Add(DBNull.Value, 1, false, DBNull.Value);

            FrmExport.SaveToXls(table, "Item.xls");

            using (var stream = File.OpenRead("Item.xls"))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal(new[] { "Code", "Type", "IsSeller", "Price" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                var first = sheet.GetRow(1);
                Assert.Equal("كالا ۱", first.GetCell(0).StringCellValue);
                // Int and decimal columns are read back as numeric doubles: 2 becomes 2.0, and
                // 12.5m becomes 12.5.
                Assert.Equal(2, first.GetCell(1).NumericCellValue);
                Assert.True(first.GetCell(2).BooleanCellValue);
                Assert.Equal(12.5, first.GetCell(3).NumericCellValue);
                var second = sheet.GetRow(2);
                // A DBNull value creates no cell at all, so GetCell returns null rather than an
                // empty string cell.
                Assert.Null(second.GetCell(0));
                Assert.False(second.GetCell(2).BooleanCellValue);
                Assert.Null(second.GetCell(3));
                // LastRowNum is zero-based: the header plus two data rows gives 2.
                Assert.Equal(2, sheet.LastRowNum);
            }
        }
    }
}
