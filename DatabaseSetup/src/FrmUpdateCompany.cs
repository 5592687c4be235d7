/*
 * Runs the update scripts against a chosen set of company databases. The constructor lists every
 * database from UpdateInstallerHelper, each checked at first. After confirmation, the scripts are
 * extracted once to a folder and each checked database is passed in list order to the
 * uscUpdateDatabase control, while the status bar shows its title in the session language.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace DatabaseSetup
{
    public partial class FrmUpdateCompany : Office2007Form
    {
        public FrmUpdateCompany()
        {
            InitializeComponent();
            var dbs = UpdateInstallerHelper.GetSgDatabases(true);
            clbDatabases.Items.Clear();
            dbs.ForEach(i => clbDatabases.Items.Add(i, true));
        }

        private void btnUpdateDatabase_Click(object sender, EventArgs e)
        {
            if (SgMessageBox.Confirm(Session.Language == Language.Farsi ? "شركتهاي انتخاب شده بروز شوند؟" : "Update seletced companies?",
                Session.Language == Language.Farsi ? "تاييد" : "Confirm"))
            {
                // Reset so a cancel from an earlier run does not stop this one.
                databaseUpdater.Canceled = false;
                databaseUpdater.ClearLog();
                string scriptFolderPath = Helper.ExtractScripts();
                foreach (SgDatabaseInfo companyInfo in clbDatabases.CheckedItems)
                {
                    if (Session.Language == Language.Farsi)
                    {
                        lblDB.Text = string.Format("در حال بروزرساني {0}", companyInfo.PersianTitle);
                    }
                    else
                    {
                        lblDB.Text = string.Format("Updating {0}", companyInfo.EnglishTitle);
                    }

                    this.databaseUpdater.Update(companyInfo.Name, false,
                        Session.Language == Language.Farsi ? companyInfo.PersianTitle : companyInfo.EnglishTitle,
                        scriptFolderPath);
                    // Lets the form handle pending input, such as the control's cancel, between
                    // databases; a cancel takes effect after the current database finishes.
                    Application.DoEvents();
                    if (databaseUpdater.Canceled)
                    {
                        break;
                    }
                }
                // Shown after a cancel as well.
                SgMessageBox.ShowOperationIsDone();
            }
            lblDB.Text = "";
        }
    }
}
