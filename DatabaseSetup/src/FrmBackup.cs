/*
 * A dialog that fills a list of databases, builds a default backup file name and label for the one
 * chosen, and runs the backup on the server. The constructor loads the list and restores the last
 * folder from the registry. Picking a database writes the file name and label text boxes, the
 * browse button writes the folder box, and the backup button reads all three, so the name and
 * label can be edited in between. Server, user and password always come from Session, both for
 * browsing and for the backup connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Globalization;
using System.IO;
namespace DatabaseSetup
{
    /// <summary>
    /// Backs up the selected company database to a .bak file with a T-SQL BACKUP statement run on
    /// the server.
    /// </summary>
    public class FrmBackup : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// Read-only, so the folder is set only by the browse dialog or restored from the registry.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtPath;
        private DevComponents.DotNetBar.ButtonX btnBackup;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX btnBrowsePath;
        private DevComponents.DotNetBar.Controls.TextBoxX txtFileName;
        /// <summary>
        /// Set to folder mode with no credentials. The Session credentials are copied in on each
        /// browse.
        /// </summary>
        private SgSQLFileBrowser.SgSQLFileBrowser sqlBrowser;
        private System.Windows.Forms.ComboBox cbCompanies;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLabel;

        public FrmBackup()
        {
            // Must run first, because the lines below use the controls it creates.
            this.InitializeComponent();
            // This is null until a folder has first been chosen with the browse button.
            this.txtPath.Text = this.LastPath;
            var itemes = UpdateInstallerHelper.GetSgDatabases(true);
            cbCompanies.Items.Clear();
            // Selecting an item later raises SelectedValueChanged, which reads it back as
            // SgDatabaseInfo.
            itemes.ForEach(i => cbCompanies.Items.Add(i));
         
        }

        private void btnBrowsePath_Click(object sender, EventArgs e)
        {
            // The browser uses the session's connection, so it lists folders on the SQL Server
            // machine. BACKUP TO DISK writes the file there.
            this.sqlBrowser.Server = Session.Server;
            this.sqlBrowser.Password = Session.Password;
            this.sqlBrowser.UserName = Session.User;

            // Cancelling the dialog leaves both the saved folder and the text box unchanged.
            if (this.sqlBrowser.ShowDialog() == DialogResult.OK)
            {
                // The folder is saved to the registry so the next backup starts in it.
                this.LastPath = this.sqlBrowser.FileName;
                this.txtPath.Text = this.LastPath;
            }
        }

        /// <summary>
        /// Reads and writes the "DBPath" value of the helper's registry key on every access, with
        /// no field caching it.
        /// </summary>
        public string LastPath
        {
            get
            {
                // The 'as string' cast yields null when the value is missing or is not a string.
                return UpdateInstallerHelper.RegisteryKey.GetValue("DBPath") as string;
            }
            set
            {
                UpdateInstallerHelper.RegisteryKey.SetValue("DBPath", value);
            }
        }

        /// <summary>
        /// Worked example in the Gregorian case, for a database "My Co" at month 3, day 5, 9:07:
        /// the file name ends "My_Co_" plus the year, then "0305_0907.bak", and the label shows
        /// year/03/05 and time 09:07.
        /// </summary>
        private void cbCompanies_SelectedValueChanged(object sender, EventArgs e)
        {

            // The calendar changes only the year, month and day. Hour and minute always come from
            // DateTime.Now. Month, day, hour and minute are padded to two digits (3 becomes "03"),
            // but the year is not.
            Calendar calender;
            if (Session.Language == Language.Farsi)
                calender = new PersianCalendar();
            else
                calender = new GregorianCalendar();
            // With no selection, or an item that is not an SgDatabaseInfo, this is null and both
            // text boxes keep their old text.
            var dbInfo = cbCompanies.SelectedItem as SgDatabaseInfo;
            if (dbInfo != null)
            {               
                // The tooltip shows the full database name, which the combo box may cut off.
                this.toolTip1.SetToolTip(cbCompanies, dbInfo.Name);
                // Produces Backup_<name>_<year><MM><dd>_<HH><mm>.bak, with spaces in the name
                // turned into underscores.
                this.txtFileName.Text = string.Format("Backup_{0}_{1}{2}{3}_{4}{5}.bak", dbInfo.Name.Replace(" ", "_"),
                    calender.GetYear(DateTime.Now).ToString(),
                    calender.GetMonth(DateTime.Now).ToString("00"),
                    calender.GetDayOfMonth(DateTime.Now).ToString("00"),
                    DateTime.Now.Hour.ToString("00"),
                    DateTime.Now.Minute.ToString("00")
                    );
                // The Farsi label uses the Persian title. In the else branch the language is not
                // Farsi, so the conditional always picks the English title.
                if (Session.Language == Language.Farsi)
                    this.txtLabel.Text = string.Format("نسخه پشتيبان {5} تاريخ {0}/{1}/{2} ساعت {3}:{4}",
                     calender.GetYear(DateTime.Now).ToString(),
                        calender.GetMonth(DateTime.Now).ToString("00"),
                        calender.GetDayOfMonth(DateTime.Now).ToString("00"),
                        DateTime.Now.Hour.ToString("00"),
                        DateTime.Now.Minute.ToString("00"), dbInfo.PersianTitle);
                else
                    this.txtLabel.Text = string.Format("Backup {5} Date {0}/{1}/{2} Time {3}:{4}",
                    calender.GetYear(DateTime.Now).ToString(),
                       calender.GetMonth(DateTime.Now).ToString("00"),
                       calender.GetDayOfMonth(DateTime.Now).ToString("00"),
                       DateTime.Now.Hour.ToString("00"),
                       DateTime.Now.Minute.ToString("00"),
                       Session.Language == Language.Farsi ? dbInfo.PersianTitle : dbInfo.EnglishTitle);
                        
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // Without a selected database the button does nothing and shows no message.
            var dbInfo = cbCompanies.SelectedItem as SgDatabaseInfo;
            if (dbInfo == null)
                return;
           
            // Doubling ']' keeps the name inside the identifier brackets. Doubling quotes keeps
            // the path and label inside their string literals. WITH INIT overwrites any backup
            // sets already in the file.
            string BackupScript = string.Format("Backup Database [{0}] To Disk='{1}' with Init ,name ='{2}'", dbInfo.Name.Replace("]", "]]"),
                System.IO.Path.Combine(this.txtPath.Text, this.txtFileName.Text.Replace(" ", "_")).Replace("'", "''"), (txtLabel.Text ?? "").Replace("'", "''"));
            // This connects to master, so the statement does not depend on the target database
            // being open.
            SMO.ScriptEngine sc = new SMO.ScriptEngine(Session.Server, "master", Session.User
             , Session.Password, UpdateInstallerHelper.ApplicationName);
            // The script runs on the server, so the folder and file name are resolved on the
            // server machine. Spaces typed into the file name box are replaced again, because that
            // box can be edited after it was filled.
            sc.RunScript(BackupScript);
            string errors="";
            // RunScript collects errors instead of throwing. All of them are shown together, and
            // success is reported only when there are none.
            if (sc.ExceptionMessages.Count > 0)
            {
                foreach (var item in sc.ExceptionMessages)
                {
                    // Each message is followed by a CRLF, so each one appears on its own line.
                    errors+=item + "\r\n";
                }

                SgMessageBox.Show(errors);
                return;
            }
            SgMessageBox.ShowOperationIsDone();

        }

        private void txtFileName_Enter(object sender, EventArgs e)
        {
            // File names are typed with the English input language, and the label with Farsi.
            Helper.SetLanguageToEnglish();
        }

        private void txtLabel_Enter(object sender, EventArgs e)
        {
            Helper.SetLanguageToFarsi();
        }

        /// <summary>
        /// The components container owns toolTip1, because the tooltip was created with it. The
        /// controls themselves are disposed by the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources through ApplyResources. The
        /// code here wires the Enter, Click and SelectedValueChanged handlers and marks the path
        /// box read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBackup));
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.txtLabel = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cbCompanies = new System.Windows.Forms.ComboBox();
            this.btnBrowsePath = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txtPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtFileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBackup = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.sqlBrowser = new SgSQLFileBrowser.SgSQLFileBrowser();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.AliceBlue;
            this.panel4.Controls.Add(this.labelX4);
            this.panel4.Controls.Add(this.txtLabel);
            this.panel4.Controls.Add(this.cbCompanies);
            this.panel4.Controls.Add(this.btnBrowsePath);
            this.panel4.Controls.Add(this.labelX3);
            this.panel4.Controls.Add(this.labelX2);
            this.panel4.Controls.Add(this.txtPath);
            this.panel4.Controls.Add(this.txtFileName);
            this.panel4.Controls.Add(this.btnBackup);
            this.panel4.Controls.Add(this.labelX1);
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Name = "labelX4";
            this.toolTip1.SetToolTip(this.labelX4, resources.GetString("labelX4.ToolTip"));
            // 
            // txtLabel
            // 
            resources.ApplyResources(this.txtLabel, "txtLabel");
            this.txtLabel.Border.Class = "TextBoxBorder";
            this.txtLabel.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLabel.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("txtLabel.ButtonCustom.DisplayPosition")));
            this.txtLabel.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtLabel.ButtonCustom.Image")));
            this.txtLabel.ButtonCustom.Text = resources.GetString("txtLabel.ButtonCustom.Text");
            this.txtLabel.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("txtLabel.ButtonCustom2.DisplayPosition")));
            this.txtLabel.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtLabel.ButtonCustom2.Image")));
            this.txtLabel.ButtonCustom2.Text = resources.GetString("txtLabel.ButtonCustom2.Text");
            this.txtLabel.Name = "txtLabel";
            this.toolTip1.SetToolTip(this.txtLabel, resources.GetString("txtLabel.ToolTip"));
            this.txtLabel.Enter += new System.EventHandler(this.txtLabel_Enter);
            // 
            // cbCompanies
            // 
            resources.ApplyResources(this.cbCompanies, "cbCompanies");
            this.cbCompanies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompanies.FormattingEnabled = true;
            this.cbCompanies.Name = "cbCompanies";
            this.toolTip1.SetToolTip(this.cbCompanies, resources.GetString("cbCompanies.ToolTip"));
            this.cbCompanies.SelectedValueChanged += new System.EventHandler(this.cbCompanies_SelectedValueChanged);
            // 
            // btnBrowsePath
            // 
            resources.ApplyResources(this.btnBrowsePath, "btnBrowsePath");
            this.btnBrowsePath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowsePath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowsePath.Image = ResourceFile.tbtnOpen_Image;
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.toolTip1.SetToolTip(this.btnBrowsePath, resources.GetString("btnBrowsePath.ToolTip"));
            this.btnBrowsePath.Click += new System.EventHandler(this.btnBrowsePath_Click);
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Name = "labelX3";
            this.toolTip1.SetToolTip(this.labelX3, resources.GetString("labelX3.ToolTip"));
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            this.toolTip1.SetToolTip(this.labelX2, resources.GetString("labelX2.ToolTip"));
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Border.Class = "TextBoxBorder";
            this.txtPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtPath.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("txtPath.ButtonCustom.DisplayPosition")));
            this.txtPath.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtPath.ButtonCustom.Image")));
            this.txtPath.ButtonCustom.Text = resources.GetString("txtPath.ButtonCustom.Text");
            this.txtPath.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("txtPath.ButtonCustom2.DisplayPosition")));
            this.txtPath.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtPath.ButtonCustom2.Image")));
            this.txtPath.ButtonCustom2.Text = resources.GetString("txtPath.ButtonCustom2.Text");
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtPath, resources.GetString("txtPath.ToolTip"));
            // 
            // txtFileName
            // 
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.Border.Class = "TextBoxBorder";
            this.txtFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFileName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("txtFileName.ButtonCustom.DisplayPosition")));
            this.txtFileName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtFileName.ButtonCustom.Image")));
            this.txtFileName.ButtonCustom.Text = resources.GetString("txtFileName.ButtonCustom.Text");
            this.txtFileName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("txtFileName.ButtonCustom2.DisplayPosition")));
            this.txtFileName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtFileName.ButtonCustom2.Image")));
            this.txtFileName.ButtonCustom2.Text = resources.GetString("txtFileName.ButtonCustom2.Text");
            this.txtFileName.Name = "txtFileName";
            this.toolTip1.SetToolTip(this.txtFileName, resources.GetString("txtFileName.ToolTip"));
            this.txtFileName.Enter += new System.EventHandler(this.txtFileName_Enter);
            // 
            // btnBackup
            // 
            resources.ApplyResources(this.btnBackup, "btnBackup");
            this.btnBackup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBackup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBackup.Image = ResourceFile.Backup;
            this.btnBackup.Name = "btnBackup";
            this.toolTip1.SetToolTip(this.btnBackup, resources.GetString("btnBackup.ToolTip"));
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            this.toolTip1.SetToolTip(this.labelX1, resources.GetString("labelX1.ToolTip"));
            // 
            // sqlBrowser
            // 
            this.sqlBrowser.BrowseMode = SgSQLFileBrowser.BrowseMode.Folder;
            this.sqlBrowser.Password = null;
            this.sqlBrowser.Server = null;
            this.sqlBrowser.UserName = null;
            // 
            // FrmBackup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.DoubleBuffered = true;
            this.Name = "FrmBackup";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
