/*
 * A menu form whose handlers each open one setup form as a modal dialog and dispose it once it
 * closes. InitializeComponent builds the five buttons and binds each Click to its handler and the
 * form's Load to FrmMain_Load. With /Auto on the command line, Load runs the new-company form
 * twice and then closes the menu.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
namespace DatabaseSetup
{
    /// <summary>
    /// The main menu. Each button opens its form modally and returns here when that form closes.
    /// </summary>
    public class FrmMain : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnUpdateCompany;
        private DevComponents.DotNetBar.ButtonX btnNewCompany;
        private DevComponents.DotNetBar.ButtonX btnDeleteCompany;
        private DevComponents.DotNetBar.ButtonX btnRestore;
        private DevComponents.DotNetBar.ButtonX btnBackup;

        public FrmMain()
        {
            this.InitializeComponent();
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnNewCompany_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, so the using block releases it.
            using (FrmNewCompany f = new FrmNewCompany())
                f.ShowDialog();
        }

        private void btnUpdateCompany_Click(object sender, EventArgs e)
        {
            using (FrmUpdateCompany f = new FrmUpdateCompany())
                f.ShowDialog();
           
        }

        private void btnDeleteCompany_Click(object sender, EventArgs e)
        {
            using (FrmRemoveCompany f = new FrmRemoveCompany())
                f.ShowDialog();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            using (FrmBackup f = new FrmBackup())
                f.ShowDialog();
        }
        private void btnRestore_Click(object sender, EventArgs e)
        {
            using (FrmRestore f = new FrmRestore())
                f.ShowDialog();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // With the /Auto argument, the new-company form runs twice, the second time with
            // IsSecond set. This form then closes itself during Load, so the menu is never used.
            if (Environment.GetCommandLineArgs().Contains("/Auto"))
            {
                FrmNewCompany first = new FrmNewCompany();
                first.ShowDialog();
                FrmNewCompany second = new FrmNewCompany();
                // IsSecond must be set before ShowDialog, since ShowDialog returns only after the
                // form has closed.
                second.IsSecond = true;
                second.ShowDialog();
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from the finalizer, so managed objects are
            // left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources reads texts, sizes and positions for the current UI culture. Most icons
        /// come from ResourceFile, but the new-company image comes from this form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.btnUpdateCompany = new DevComponents.DotNetBar.ButtonX();
            this.btnNewCompany = new DevComponents.DotNetBar.ButtonX();
            this.btnDeleteCompany = new DevComponents.DotNetBar.ButtonX();
            this.btnRestore = new DevComponents.DotNetBar.ButtonX();
            this.btnBackup = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // btnUpdateCompany
            // 
            resources.ApplyResources(this.btnUpdateCompany, "btnUpdateCompany");
            this.btnUpdateCompany.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpdateCompany.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnUpdateCompany.Image = ResourceFile.Data_0_Process_2;
            this.btnUpdateCompany.Name = "btnUpdateCompany";
            this.btnUpdateCompany.Click += new System.EventHandler(this.btnUpdateCompany_Click);
            // 
            // btnNewCompany
            // 
            resources.ApplyResources(this.btnNewCompany, "btnNewCompany");
            this.btnNewCompany.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewCompany.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNewCompany.Image = ((System.Drawing.Image)(resources.GetObject("btnNewCompany.Image")));
            this.btnNewCompany.Name = "btnNewCompany";
            this.btnNewCompany.Click += new System.EventHandler(this.btnNewCompany_Click);
            // 
            // btnDeleteCompany
            // 
            resources.ApplyResources(this.btnDeleteCompany, "btnDeleteCompany");
            this.btnDeleteCompany.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDeleteCompany.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDeleteCompany.Image = ResourceFile.Data_0_Delete;
            this.btnDeleteCompany.Name = "btnDeleteCompany";
            this.btnDeleteCompany.Click += new System.EventHandler(this.btnDeleteCompany_Click);
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRestore.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRestore.Image = ResourceFile.Backup_Restore1;
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnBackup
            // 
            resources.ApplyResources(this.btnBackup, "btnBackup");
            this.btnBackup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBackup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBackup.Image = ResourceFile.Backup1;
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.btnNewCompany);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnDeleteCompany);
            this.Controls.Add(this.btnUpdateCompany);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
        }
    }
}
