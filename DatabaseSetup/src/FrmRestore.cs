/*
 * Restores a SQL Server backup file either over an existing company database picked from a list or
 * into a new database whose name is proposed from the existing ones. The constructor runs the
 * radio-button handler once to set which inputs are enabled, then fills the company list. The two
 * browse buttons share one SgSQLFileBrowser with the session credentials to pick the backup file
 * and the folder for the data files. The restore click checks the inputs, restores through SMO
 * with every file moved to that folder, brings the database online and then writes the company
 * title.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.SqlServer.Management.Common;
using SgSQLFileBrowser;

namespace DatabaseSetup
{
    public partial class FrmRestore : Office2007Form
    {
        public FrmRestore()
        {
            InitializeComponent();
            // Called with a null sender so the enabled states match the designer's initial choice,
            // where rbCompany is checked and only the company list is enabled.
            this.rbCompany_CheckedChanged(null, EventArgs.Empty);

            // The list holds SgDatabaseInfo items; cbCompanies_SelectedValueChanged and
            // btnRestore_Click cast SelectedItem back to that type.
            var dbs = UpdateInstallerHelper.GetSgDatabases(true);
            cbCompanies.Items.Clear();
            dbs.ForEach(i => cbCompanies.Items.Add(i));
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch raises it twice; it reads the
        /// Checked values rather than the sender, so either call gives the same state.
        /// </summary>
        private void rbCompany_CheckedChanged(object sender, EventArgs e)
        {
            cbCompanies.Enabled = this.rbCompany.Checked;
            txtDbName.Enabled = rbNewDb.Checked;
            if (rbNewDb.Checked)
            {
                // Names are sorted as strings, descending. The first one whose suffix after
                // "Nornevel" parses to a positive number gives the next name, e.g. Nornevel01 and
                // Nornevel02 give Nornevel03. If no suffix parses, the text is left as it was.
                var dbs = UpdateInstallerHelper.GetSgDatabases(true).Where(i => i.Name.StartsWith("Nornevel", StringComparison.OrdinalIgnoreCase)).OrderByDescending(i => i.Name).ToList();
                // With no database under that prefix the first name offered is Nornevel01.
                if (dbs.Count == 0)
                {
                    txtDbName.Text = "Nornevel01";
                    return;
                }
                foreach (var db in dbs)
                {
                    int n = 0;
                    // Replace is case-sensitive while the filter above ignores case, so a
                    // lower-case prefix leaves text that does not parse, n stays 0 and that name
                    // is passed over.
                    int.TryParse(db.Name.Replace("Nornevel", ""), out n);
                    if (n > 0)
                    {
                        n++;
                        // The "00" format pads to at least two digits: a highest suffix of 9 gives
                        // Nornevel10, 99 gives Nornevel100.
                        txtDbName.Text = "Nornevel" + n.ToString("00");
                        return;
                    }
                }
            }
        }

        private void btnBrowsePath_Click(object sender, EventArgs e)
        {
            sqlBrowser.BrowseMode = BrowseMode.OpenFile;
            sqlBrowser.Server = Session.Server;
            sqlBrowser.Password = Session.Password;
            sqlBrowser.UserName = Session.User;
            if (sqlBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtPath.Text = sqlBrowser.FileName;
                // Choosing a backup also sets the data-file folder to the backup's own directory;
                // buttonX1 can change it afterwards.
                txtDBPath.Text = System.IO.Path.GetDirectoryName(txtPath.Text);
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, with the message in the session
            // language; the DbNameIsvalid step returns with no message of its own here.
            if (rbNewDb.Checked && string.IsNullOrEmpty(txtDbName.Text))
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "نام بانك اطلاعاتي را وارد كنيد" : "Enter database name");
                return;
            }

            if (rbNewDb.Checked && !Helper.DbNameIsvalid(txtDbName.Text))
                return;

            var selectedDb = cbCompanies.SelectedItem as SgDatabaseInfo;
            if (rbCompany.Checked && selectedDb == null)
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "شركت را انتخاب كنيد" : "Choose a company");
                return;
            }
            if (string.IsNullOrEmpty(txtCompanyName.Text))
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "نام شركت را وارد كنيد" : "Enter company name");
                return;
            }
            if (string.IsNullOrEmpty(txtPath.Text))
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "فايل پشتيبان را انتخاب كنيد" : "Choose backup file");
                return;
            }
            if (string.IsNullOrEmpty(txtDBPath.Text))
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "مسير قرار گرفتن فايلها را انتخاب كنيد" : "Choose database files path");
                return;
            }

            var sqlServer = new Microsoft.SqlServer.Management.Smo.Server(new ServerConnection(Session.Server, Session.User, Session.Password));
            string databaseName = "";
            if (rbCompany.Checked)
            {
                databaseName = selectedDb.Name;
            }
            else if (rbNewDb.Checked)
            {
                databaseName = txtDbName.Text;
                // For a new database an empty one is created in the chosen folder first; the
                // restore below then replaces it.
                Helper.CreateDatabase(databaseName, txtDBPath.Text);
            }

            var restore = new Microsoft.SqlServer.Management.Smo.Restore();
            try
            {
                restore.Database = databaseName;

                // Other connections to the target are ended so the replacing restore can take it;
                // this is skipped when the server has no database of that name.
                if (sqlServer.Databases[databaseName] != null)
                    sqlServer.KillAllProcesses(databaseName);

                restore.ReplaceDatabase = true;

                Microsoft.SqlServer.Management.Smo.BackupDeviceItem bdi = new Microsoft.SqlServer.Management.Smo.BackupDeviceItem(txtPath.Text, Microsoft.SqlServer.Management.Smo.DeviceType.File);
                restore.Devices.AddDevice(bdi.Name,bdi.DeviceType);
                // ReadFileList gives one row per file in the backup, with the logical name in
                // column 0 and the physical path in column 1. Each file keeps its file name but
                // moves to the chosen folder, e.g. D:\Old\a.mdf with folder E:\Data becomes
                // E:\Data\a.mdf.
                foreach (DataRow row in restore.ReadFileList(sqlServer).Rows)
                {
                    restore.RelocateFiles.Add(new Microsoft.SqlServer.Management.Smo.RelocateFile(row[0].ToString(),
                        Path.Combine(txtDBPath.Text, System.IO.Path.GetFileName(row[1].ToString()))));
                }

                restore.ReplaceDatabase = true;
                // Sets the step, in percent, at which SMO raises its progress event.
                restore.PercentCompleteNotification = 10;
                restore.SqlRestore(sqlServer);
                sqlServer.Databases[databaseName].SetOnline();
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown with the full exception text, except the SQL
                // Server message about WITH MOVE, raised when files clash in the target folder,
                // which becomes a note to choose another folder. Returning here means no title is
                // written.
                SMO.LogService.Log(ex);
                var message = ex.ToString();
                if (ex.ToString().Contains("Use WITH MOVE to identify a valid location for the file"))
                {
                    if (Session.Language == Language.Farsi)
                    {
                        message = "مسير انتخاب شده حاوي فايلهايي همنام با فايلهاي موجود در فايل پشتيبان است. لطفا يك مسير ديگر را انتخاب كنيد";
                    }
                    else
                    {
                        message = "File already exists in selected path, please choose a different path";
                    }
                }
                SgMessageBox.Show((Session.Language == Language.Farsi ? "خطا در انجام عمليات" : "Error in operation") + "\r\n" + message);
                return;
            }

            if (!string.IsNullOrEmpty(this.txtCompanyName.Text))
            {
                // SetDatabaseTitle returns null or empty on success, otherwise an error text that
                // is shown.
                string error = Helper.SetDatabaseTitle(databaseName, this.txtCompanyName.Text);
                if (string.IsNullOrEmpty(error))
                {
                    SgMessageBox.ShowOperationIsDone();
                }
                else
                {
                    SgMessageBox.Show((Session.Language == Language.Farsi ? "خطا در انجام عمليات" : "Error in operation") + "\r\n" + error);
                }
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Folder mode; the folder chosen here overrides the one taken from the backup path.
            sqlBrowser.BrowseMode = BrowseMode.OpenFolder;
            sqlBrowser.Server = Session.Server;
            sqlBrowser.Password = Session.Password;
            sqlBrowser.UserName = Session.User;
            if (sqlBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtDBPath.Text = sqlBrowser.FileName;
            }
        }

        private void cbCompanies_SelectedValueChanged(object sender, EventArgs e)
        {
            var db = cbCompanies.SelectedItem as SgDatabaseInfo;
            if (db != null)
            {
                // The company-name box is filled with the Persian title, which the restore later
                // writes back as the database title.
                toolTip1.SetToolTip(cbCompanies, db.Name);
                txtCompanyName.Text = db.PersianTitle;
            }
        }

        private void txtDbName_Enter(object sender, EventArgs e)
        {
            // Switches the input language to English for typing a database name.
            Helper.SetLanguageToEnglish();
        }

        private void txtCompanyName_Enter(object sender, EventArgs e)
        {
            // Switches the input language to Farsi for typing the company name.
            Helper.SetLanguageToFarsi();
        }
    }
}
