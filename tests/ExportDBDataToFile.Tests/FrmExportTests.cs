/*
 * Tests the export tool's FrmExport and FrmCompany through their controls, found by name and
 * driven with PerformClick. Dialogs.Run answers from a timer the modal dialogs a click opens, so
 * the test never blocks, and returns what was shown as strings that the tests compare with the
 * exact messages. Every test class derives from InTempFolder, whose fresh working folder means the
 * program's companies XML file starts absent and is removed afterwards. The tests cover a company
 * surviving a restart, the refusals in FrmCompany, and the connection errors shown while listing
 * databases and exporting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENNOTIA.ExportDBDataToFile;
using RENNOTIA.ExportDBDataToFile.Common;
using Xunit;

namespace ExportDBDataToFile.Tests
{
    /// <summary>Runs an action on the UI and answers the dialogs it opens: message boxes are
    /// recorded (caption|text) and closed; a FrmCompany is handed to the answer once; any other
    /// modal form is recorded by its type and closed.</summary>
    internal static class Dialogs
    {
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            var shown = new List<string>();
            // A form stays in OpenForms until its close is processed, and a FrmCompany stays open
            // while its answer runs; this set makes each form be dealt with once per Run instead
            // of on every tick.
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Visible forms that match no branch below, such as the non-modal FrmExport
                    // itself, are added to the set and left alone.
                    if (!form.Visible || !handled.Add(form))
                        continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // The message text is read from the box form's private field by
                        // reflection; when the field is not there the value is null and the entry
                        // ends at "|". An empty caption gives entries that start with "|", as the
                        // tests expect.
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                        shown.Add(form.Text + "|" + text);
                        form.Close();
                    }
                    else if (form is FrmCompany && answer != null)
                    {
                        // Later, so this tick ends and the timer can answer the message boxes it opens.
                        form.BeginInvoke(answer, form);
                    }
                    else if (form.Modal)
                    {
                        // An unexpected modal dialog is recorded by its type name, so it shows up
                        // in the returned list rather than hanging the test.
                        shown.Add(form.GetType().Name);
                        form.Close();
                    }
                }
            };
            timer.Start();
            // The timer is stopped even when the action throws, so it cannot go on closing forms
            // in later tests.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant; Single throws when no control, or more than one, has the
            // name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Fills FrmCompany's fields and presses its Save button.</summary>
        public static void FillCompany(Form form, string company, string item, string file, string script)
        {
            // FillCompany runs through BeginInvoke from Run's timer, so a refusal box that Save
            // opens is answered by that timer; pressing Exit afterwards ends the modal dialog, so
            // the PerformClick given to Run can return.
            Find<TextBox>(form, "txtCompanyName").Text = company;
            Find<TextBox>(form, "txtExportItemName").Text = item;
            Find<TextBox>(form, "txtExportFileName").Text = file;
            Find<TextBox>(form, "txtExportSqlScript").Text = script;
            Find<Button>(form, "btnSave").PerformClick();
            // A refused input leaves the form open.
            if (form.Visible)
                Find<Button>(form, "btnExit").PerformClick();
        }
    }

    /// <summary>Each test works in a folder of its own, where the program keeps its XML file.</summary>
    public abstract class InTempFolder : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the working directory, so Dispose can restore
        /// it; the GUID keeps each test's folder apart.
        /// </summary>
        private readonly string _previous = Environment.CurrentDirectory;
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "export-tests-" + Guid.NewGuid().ToString("N"));

        protected InTempFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previous;
            Directory.Delete(Folder, true);
        }

        protected static List<string> CompanyNames(FrmExport frm)
        {
            return Dialogs.Find<ComboBox>(frm, "cmbCompany").Items.Cast<ICompany>().Select(c => c.Name).ToList();
        }

        protected static List<string> ItemNames(FrmExport frm, string company)
        {
            // Selecting a company refills cmbExportItem, so the list read next belongs to that
            // company; Last takes the latest entry with the name.
            var cmbCompany = Dialogs.Find<ComboBox>(frm, "cmbCompany");
            cmbCompany.SelectedItem = cmbCompany.Items.Cast<ICompany>().Last(c => c.Name == company);
            return Dialogs.Find<ComboBox>(frm, "cmbExportItem").Items.Cast<ExportItem>().Select(i => i.Name).ToList();
        }
    }

    public class FrmExportTests : InTempFolder
    {
        [Fact]
        public void NewCompanyIsSavedAndOfferedAfterARestart()
        {
            // Adding the same company twice with different items gives one company with both
            // items. After reopening, Helper.Companies holds only the saved company, not the
            // built-in ones, and "Sales", typed without an extension, is stored as "Sales.xls",
            // while "Buy.csv" is kept as typed.
            using (var frm = new FrmExport())
            {
                frm.Show();
                // Without the file only the built-in companies are offered.
                Assert.Equal(new[] { "هلو", "دارا الكتريك" }, CompanyNames(frm));
                var newButton = Dialogs.Find<Button>(frm, "btnNew");
                Dialogs.Run(newButton.PerformClick, f => Dialogs.FillCompany(f, "شركت نمونه", "فروش", "Sales", "SELECT 1 A"));
                // The same company with another item takes the item into the existing company.
                Dialogs.Run(newButton.PerformClick, f => Dialogs.FillCompany(f, "شركت نمونه", "خريد", "Buy.csv", "SELECT 2 B"));
                Assert.Equal(new[] { "فروش", "خريد" }, ItemNames(frm, "شركت نمونه"));
            }

            Assert.True(File.Exists(Path.Combine(Folder, Helper.CompaniesXmlFileName)));
            using (var frm = new FrmExport())
            {
                frm.Show();
                Assert.Equal(new[] { "هلو", "دارا الكتريك", "شركت نمونه" }, CompanyNames(frm));
                var items = Helper.Companies.Company.Single().ExportItems;
                Assert.Equal(new[] { "Sales.xls", "Buy.csv" }, items.Select(i => i.ExportFileName));
                Assert.Equal("SELECT 2 B", items[1].ExportSqlScript);
            }
        }

        [Fact]
        public void FrmCompanyRefusesMissingFieldsAndDuplicates()
        {
            // Four empty fields give one box with no caption and one line per missing field, each
            // ending in "\n"; the same company and item again gives the duplicate message, and the
            // saved item is left as it was.
            using (var frm = new FrmExport())
            {
                frm.Show();
                var newButton = Dialogs.Find<Button>(frm, "btnNew");
                var empty = Dialogs.Run(newButton.PerformClick, f => Dialogs.FillCompany(f, "", "", "", ""));
                Assert.Equal("|نام شركت وارد نشده است\nنام نوع خروجي وارد نشده است\nنام فايل خروجي وارد نشده است\nاسكريپت وارد نشده است\n", Assert.Single(empty));

                Dialogs.Run(newButton.PerformClick, f => Dialogs.FillCompany(f, "شركت نمونه", "فروش", "Sales", "SELECT 1"));
                var duplicate = Dialogs.Run(newButton.PerformClick, f => Dialogs.FillCompany(f, "شركت نمونه", "فروش", "Other", "SELECT 2"));
                Assert.Equal("|شركت تكراري است", Assert.Single(duplicate));
                // Cancel adds nothing.
                Dialogs.Run(newButton.PerformClick, f => Dialogs.Find<Button>(f, "btnExit").PerformClick());
                Assert.Equal("Sales.xls", Helper.Companies.Company.Single().ExportItems.Single().ExportFileName);
            }
        }

        [Fact]
        public void ListingDatabasesAndExportingShowTheConnectionError()
        {
            using (var frm = new FrmExport())
            {
                frm.Show();
                // Port 1 on the local host, so the master database cannot be read. Export with
                // nothing chosen is refused first; once a database name is typed, it fails while
                // creating HolooItem.xls and leaves no file behind.
                Dialogs.Find<TextBox>(frm, "txtServer").Text = "127.0.0.1,1";
                Dialogs.Find<TextBox>(frm, "txtUserName").Text = "sa";
                Dialogs.Find<TextBox>(frm, "txtPassword").Text = "x";

                var listing = Dialogs.Run(Dialogs.Find<Button>(frm, "btnDatabases").PerformClick);
                Assert.StartsWith("خطا|خطا در خواندن بانك اطلاعاتي master:", Assert.Single(listing));

                var export = Dialogs.Find<Button>(frm, "btnExport");
                Assert.Equal("|بانك اطلاعاتي و نوع خروجي را انتخاب كنيد", Assert.Single(Dialogs.Run(export.PerformClick)));

                Dialogs.Find<ComboBox>(frm, "cmbDatabase").Text = "Holoo1";
                var exporting = Dialogs.Run(export.PerformClick);
                Assert.StartsWith("خطا|خطا در ايجاد فايل HolooItem.xls:", Assert.Single(exporting));
                Assert.False(File.Exists("HolooItem.xls"));
            }
        }
    }
}
