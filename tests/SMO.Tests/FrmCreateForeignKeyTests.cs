/*
 * Drives FrmCreateForeignKey on in-memory SMO objects. It reads and sets the form's private
 * controls by reflection and clicks Create. It then checks the dialog result and the ALTER TABLE
 * script that SMO recorded instead of sending to a server.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SMO.Tests
{
    public class FrmCreateForeignKeyTests
    {
        /// <summary>
        /// Reads a private instance field of the form by name. If a designer field is renamed,
        /// GetField returns null and the test fails with a NullReferenceException.
        /// </summary>
        static T Field<T>(FrmCreateForeignKey frm, string name) => (T)typeof(FrmCreateForeignKey).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);

        [Fact]
        public void CreatesTheKeyOfTheSelectedColumnUnderItsStandardName()
        {
            var db = OfflineServer.NewDatabase();
            var order = OfflineServer.NewTable(db, "Order", "SGTran_Data", "Id", "CustomerRef");
            var customer = OfflineServer.NewTable(db, "Customer", "SGBase_Data", "Id", "Name");
            using (var frm = new FrmCreateForeignKey(db, order, order.Columns["CustomerRef"]))
            {
                // Show raises the form's Load event, so whatever the form fills in on load is
                // present before the controls are read.
                frm.Show();
                // The proposed name is FK_, then the schema, table and column joined by
                // underscores: dbo, Order and CustomerRef give FK_dbo_Order_CustomerRef.
                Assert.Equal("FK_dbo_Order_CustomerRef", Field<TextBox>(frm, "tbName").Text);
                var refTable = Field<ComboBox>(frm, "cbRefTable");
                refTable.SelectedItem = customer;
                Field<ComboBox>(frm, "cbRefColumn").SelectedItem = customer.Columns["Id"];

                // Capture begins only after setup, so only the statements produced by the click
                // are recorded.
                OfflineServer.StartCapture(db);
                Field<Button>(frm, "btnCreate").PerformClick();

                Assert.Equal(DialogResult.OK, frm.DialogResult);
                // The double space in "ADD  CONSTRAINT" is part of the SMO script text and is
                // matched literally.
                Assert.Contains("ADD  CONSTRAINT [FK_dbo_Order_CustomerRef] FOREIGN KEY([CustomerRef])", OfflineServer.CapturedSql(db));
                Assert.Contains("REFERENCES [dbo].[Customer] ([Id])", OfflineServer.CapturedSql(db));
            }
        }
    }
}
