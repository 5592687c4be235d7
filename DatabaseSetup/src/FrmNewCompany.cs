/*
 * Browsing fills the read-only path box with a folder picked on the server. The create click
 * checks the name, path and title in order and stops at the first one that fails. It then unpacks
 * the scripts, creates the database, runs the scripts through the embedded uscUpdateDatabase, and
 * stores the company title. The error strings, empty on success, choose between the done message
 * and the error message. Entering the database-name box switches the keyboard to English, and
 * entering the company-name box switches it to Farsi.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DatabaseSetup
{
    /// <summary>
    /// Creates a company: a new database in a folder on the server, the update scripts of the
    /// *.dat file run on it, and its title stored in it.
    /// </summary>
    public class FrmNewCompany : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDbName;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPath;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCompanyName;
        private DevComponents.DotNetBar.ButtonX btnBrowsePath;
        private DevComponents.DotNetBar.ButtonX btnCreate;
        private uscUpdateDatabase databaseUpdater;
        private SgSQLFileBrowser.SgSQLFileBrowser sqlBrowser;

        public FrmNewCompany()
        {
            this.InitializeComponent();
        }

        public bool IsSecond { get; set; }

        private void btnBrowsePath_Click(object sender, EventArgs e)
        {
            // The database files are made by the server, so the folder is one on the server.
            sqlBrowser.BrowseMode = SgSQLFileBrowser.BrowseMode.OpenFolder;
            // The browser opens its own connection to master, so it gets the login that FrmLogin
            // kept in Session.
            sqlBrowser.Server = Session.Server;
            sqlBrowser.Password = Session.Password;
            sqlBrowser.UserName = Session.User;
            if (sqlBrowser.ShowDialog() == DialogResult.OK)
                txtPath.Text = sqlBrowser.FileName;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            bool farsi = Session.Language == Language.Farsi;
            if (string.IsNullOrEmpty(txtDbName.Text))
            {
                SgMessageBox.Show(farsi ? "نام بانك اطلاعاتي را وارد كنيد" : "Enter database name");
                return;
            }
            // On false this method returns without a message of its own; Helper.DbNameIsvalid
            // alone decides what is valid.
            if (!Helper.DbNameIsvalid(txtDbName.Text))
                return;
            if (string.IsNullOrEmpty(txtPath.Text))
            {
                SgMessageBox.Show(farsi ? "مسير قرار گرفتن فايلها را انتخاب كنيد" : "Choose database files path");
                return;
            }
            if (string.IsNullOrEmpty(txtCompanyName.Text))
            {
                SgMessageBox.Show(farsi ? "نام شركت را وارد كنيد" : "Enter company name");
                return;
            }
            // The scripts are found first, so no empty database is left when they are missing.
            string scriptFolderPath = Helper.ExtractScripts();
            // An empty or null result means the database was created; any text is the error shown
            // at the end.
            string error = Helper.CreateDatabase(txtDbName.Text, txtPath.Text);
            if (string.IsNullOrEmpty(error))
            {
                // The flag is reset before each run because the control keeps it from earlier
                // runs; its cancel button is disabled in InitializeComponent.
                databaseUpdater.Canceled = false;
                databaseUpdater.ClearLog();
                // With showResult false the control shows no message box; script errors go to its
                // log and do not enter error.
                databaseUpdater.Update(txtDbName.Text, false, txtCompanyName.Text, scriptFolderPath);
                // This runs after the scripts, so the title goes into the database they just
                // updated; its result replaces the empty creation error.
                error = Helper.SetDatabaseTitle(txtDbName.Text, txtCompanyName.Text);
            }
            if (string.IsNullOrEmpty(error))
                SgMessageBox.ShowOperationIsDone();
            else
                SgMessageBox.Show((farsi ? "خطا در انجام عمليات" : "Error in operation") + "\r\n" + error);
        }

        private void txtDbName_Enter(object sender, EventArgs e)
        {
            // Database names are typed in English.
            Helper.SetLanguageToEnglish();
        }

        private void txtCompanyName_Enter(object sender, EventArgs e)
        {
            // Company titles are typed in Farsi.
            Helper.SetLanguageToFarsi();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewCompany));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.txtDbName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtCompanyName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBrowsePath = new DevComponents.DotNetBar.ButtonX();
            this.btnCreate = new DevComponents.DotNetBar.ButtonX();
            this.databaseUpdater = new uscUpdateDatabase();
            this.sqlBrowser = new SgSQLFileBrowser.SgSQLFileBrowser();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelX1);
            this.panel1.Controls.Add(this.txtDbName);
            this.panel1.Controls.Add(this.labelX2);
            this.panel1.Controls.Add(this.txtPath);
            this.panel1.Controls.Add(this.btnBrowsePath);
            this.panel1.Controls.Add(this.labelX3);
            this.panel1.Controls.Add(this.txtCompanyName);
            this.panel1.Controls.Add(this.btnCreate);
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            resources.ApplyResources(this.txtDbName, "txtDbName");
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Enter += new System.EventHandler(this.txtDbName_Enter);
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Enter += new System.EventHandler(this.txtCompanyName_Enter);
            resources.ApplyResources(this.btnBrowsePath, "btnBrowsePath");
            this.btnBrowsePath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowsePath.Image = ResourceFile.tbtnOpen_Image;
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.btnBrowsePath.Click += new System.EventHandler(this.btnBrowsePath_Click);
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCreate.Image = ResourceFile.Data_0_Add_16;
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            resources.ApplyResources(this.databaseUpdater, "databaseUpdater");
            this.databaseUpdater.IsCancelEnabled = false;
            this.databaseUpdater.Name = "databaseUpdater";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.databaseUpdater);
            this.Controls.Add(this.panel1);
            this.Icon = ResourceFile.Data_0_Add1;
            this.Name = "FrmNewCompany";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
