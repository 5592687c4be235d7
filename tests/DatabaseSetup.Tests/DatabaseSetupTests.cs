/*
 * Tests the database setup tool through its static Session, the file system and its forms' private
 * controls: the language taken from the arguments, the database-name check, unpacking of
 * scripts.dat, the backup form's default file name and label, and the update control's run over a
 * folder of scripts. Any message box the code under test opens is closed by a WinForms timer and
 * its caption recorded, so a test can count boxes instead of blocking on them. Tests that use the
 * session call SetSession first, which points every connection at a server where nothing listens,
 * so database calls end in an error that is shown or logged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DatabaseSetup;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DatabaseSetup.Tests
{
    // One class, so the tests that set the static Session run one after another.
    public class DatabaseSetupTests
    {
        /// <summary>
        /// Runs the action while a timer closes each message box it opens; returns their texts.
        /// </summary>
        static List<string> ClosingMessageBoxes(Action action)
        {
            // The timer only ticks while a message loop runs; a message box's own modal loop pumps
            // it, so a box opened inside action is found within about 100 ms and closed, and
            // action can go on.
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms before any is closed, because closing one
                    // changes Application.OpenForms during the loop; Text is the box's caption,
                    // not its message.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        shown.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// Session is static and shared by every test here, so each test sets language, messages
        /// and connection again rather than relying on what an earlier test left.
        /// </summary>
        static void SetSession(params string[] args)
        {
            UpdateInstallerHelper.SetLangauge(args);
            UpdateInstallerHelper.RegisterMessages();
            // Nothing listens there, so lists of companies come back empty after their error.
            Session.Server = "localhost,1";
            Session.User = "sa";
            Session.Password = "";
        }

        /// <summary>
        /// No arguments give Farsi and the fa-IR UI culture; "en" (here beside "/Auto") gives
        /// English and en-US, and the current thread's UI culture is checked as well as
        /// Session.Language.
        /// </summary>
        [Theory]
        [InlineData(new string[0], Language.Farsi)]
        [InlineData(new[] { "en", "/Auto" }, Language.English)]
        public void LanguageIsChosenFromTheArguments(string[] args, Language expected)
        {
            UpdateInstallerHelper.SetLangauge(args);
            Assert.Equal(expected, Session.Language);
            Assert.Equal(expected == Language.Farsi ? "fa-IR" : "en-US", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// A valid name returns true with no box; an all-digit name and a name with a hyphen each
        /// return false with exactly one message box.
        /// </summary>
        [Fact]
        public void DbNameIsvalidTakesLatinLettersDigitsAndUnderscoreButNoNumber()
        {
            SetSession("en");
            bool result = true;
            Assert.Empty(ClosingMessageBoxes(() => result = Helper.DbNameIsvalid("Acme_2024")));
            Assert.True(result);
            var shown = ClosingMessageBoxes(() => result = Helper.DbNameIsvalid("2024"));
            Assert.False(result);
            Assert.Single(shown);
            shown = ClosingMessageBoxes(() => result = Helper.DbNameIsvalid("Acme-2024"));
            Assert.False(result);
            Assert.Single(shown);
        }

        /// <summary>
        /// Writes a zip named scripts.dat beside the assembly that holds Helper, one entry per
        /// path, each containing "select 1"; File.Create overwrites it, so each call replaces the
        /// whole archive.
        /// </summary>
        static string MakeDat(params string[] entries)
        {
            var dat = Path.Combine(Path.GetDirectoryName(typeof(Helper).Assembly.Location), "scripts.dat");
            using (var zip = new ZipOutputStream(File.Create(dat)))
                foreach (var entry in entries)
                {
                    zip.PutNextEntry(new ZipEntry(entry));
                    var bytes = System.Text.Encoding.UTF8.GetBytes("select 1");
                    zip.Write(bytes, 0, bytes.Length);
                }
            return dat;
        }

        /// <summary>
        /// The archive is rebuilt three times: with DBObjects entries, with only an Other entry
        /// (still found under the returned folder), and with no .sql entry, which throws; once the
        /// file is deleted, a different error is thrown.
        /// </summary>
        [Fact]
        public void ExtractScriptsUnpacksTheDatFileNextToTheProgram()
        {
            SetSession("en");
            var dat = MakeDat("DBObjects/Tables/01_Table.sql", "DBObjects/Procs/02_Proc.sql");
            try
            {
                var folder = Helper.ExtractScripts();
                Assert.Equal("DBObjects", Path.GetFileName(folder));
                Assert.True(File.Exists(Path.Combine(folder, "Tables", "01_Table.sql")));
                Assert.True(File.Exists(Path.Combine(folder, "Procs", "02_Proc.sql")));

                MakeDat("Other/01.sql");
                folder = Helper.ExtractScripts();
                Assert.True(File.Exists(Path.Combine(folder, "Other", "01.sql")));

                MakeDat("readme.txt");
                Assert.Equal("No files found for update", Assert.Throws<Exception>(() => Helper.ExtractScripts()).Message);
            }
            finally
            {
                File.Delete(dat);
            }
            Assert.Equal("Error finding database update file", Assert.Throws<Exception>(() => Helper.ExtractScripts()).Message);
        }

        /// <summary>
        /// Reads a private instance field by name, to reach designer controls the forms do not
        /// expose; a missing name makes GetField return null and GetValue throw.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Constructing FrmBackup lists the companies, which fails against the session's server, so
        /// exactly one box is expected. Selecting the added company fills both text boxes: the file
        /// name uses Name with its space replaced by "_", then year, month and day of the session's
        /// calendar with month and day padded by {1:00} (month 3 gives "03"), then the hour. The
        /// label uses PersianTitle for fa and EnglishTitle for en, with the date slashed.
        /// </summary>
        [Theory]
        [InlineData("fa")]
        [InlineData("en")]
        public void BackupFileNameAndLabelFollowTheSessionCalendar(string language)
        {
            SetSession(language);
            FrmBackup form = null;
            var shown = ClosingMessageBoxes(() => form = new FrmBackup());
            Assert.Single(shown); // the failed connection while listing the companies
            using (form)
            {
                var companies = Field<ComboBox>(form, "cbCompanies");
                Calendar calendar = language == "fa" ? new PersianCalendar() : (Calendar)new GregorianCalendar();
                var now = DateTime.Now;
                companies.Items.Add(new SgDatabaseInfo { Name = "My Company", PersianTitle = "شركت من", EnglishTitle = "My company" });
                companies.SelectedIndex = 0;
                string date = string.Format("{0}{1:00}{2:00}", calendar.GetYear(now), calendar.GetMonth(now), calendar.GetDayOfMonth(now));
                Assert.StartsWith("Backup_My_Company_" + date + "_" + now.ToString("HH"), Field<TextBox>(form, "txtFileName").Text);
                Assert.EndsWith(".bak", Field<TextBox>(form, "txtFileName").Text);
                string label = Field<TextBox>(form, "txtLabel").Text;
                string slashed = string.Format("{0}/{1:00}/{2:00}", calendar.GetYear(now), calendar.GetMonth(now), calendar.GetDayOfMonth(now));
                if (language == "fa")
                    Assert.StartsWith("نسخه پشتيبان شركت من تاريخ " + slashed, label);
                else
                    Assert.StartsWith("Backup My company Date " + slashed, label);
            }
        }
    
        /// <summary>
        /// Two .sql files, one in a subfolder, plus readme.txt: only the two scripts are run, each
        /// logging a line that starts with its file name, and the progress bar's maximum is the
        /// script count, 2, reached at the end.
        /// </summary>
        [Fact]
        public void UpdateRunsEveryScriptBelowTheFolderAndLogsItsErrors()
        {
            SetSession("en");
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "Tables"));
            File.WriteAllText(Path.Combine(folder, "Tables", "01_Table.sql"), "create table T (a int)");
            File.WriteAllText(Path.Combine(folder, "02_View.sql"), "select 1");
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "not a script");
            using (var updater = new uscUpdateDatabase { OnlyShowError = true })
            {
                updater.Update("Acme", false, "Acme Co", folder);
                var log = Field<ListBox>(updater, "lstLog").Items.Cast<string>().ToList();
                // Nothing listens at the session's server: each script's connection error is logged.
                Assert.Equal(2, log.Count);
                Assert.Contains(log, l => l.StartsWith("01_Table.sql"));
                Assert.Contains(log, l => l.StartsWith("02_View.sql"));
                var progress = Field<ProgressBar>(updater, "pbScripts");
                Assert.Equal(progress.Maximum, progress.Value);
                Assert.Equal(2, progress.Maximum);
            }
            Directory.Delete(folder, true);
        }
    }
}
