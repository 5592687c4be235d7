namespace DatabaseSetup
{
    partial class FrmRestore
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRestore));
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.txtCompanyName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.txtDBPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.rbNewDb = new System.Windows.Forms.RadioButton();
            this.rbCompany = new System.Windows.Forms.RadioButton();
            this.cbCompanies = new System.Windows.Forms.ComboBox();
            this.btnBrowsePath = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.txtPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnRestore = new DevComponents.DotNetBar.ButtonX();
            this.txtDbName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.sqlBrowser = new SgSQLFileBrowser.SgSQLFileBrowser();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.AliceBlue;
            this.panel4.Controls.Add(this.labelX2);
            this.panel4.Controls.Add(this.txtCompanyName);
            this.panel4.Controls.Add(this.buttonX1);
            this.panel4.Controls.Add(this.labelX1);
            this.panel4.Controls.Add(this.txtDBPath);
            this.panel4.Controls.Add(this.rbNewDb);
            this.panel4.Controls.Add(this.rbCompany);
            this.panel4.Controls.Add(this.cbCompanies);
            this.panel4.Controls.Add(this.btnBrowsePath);
            this.panel4.Controls.Add(this.labelX3);
            this.panel4.Controls.Add(this.txtPath);
            this.panel4.Controls.Add(this.btnRestore);
            this.panel4.Controls.Add(this.txtDbName);
            this.panel4.Name = "panel4";
            this.toolTip1.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Name = "labelX2";
            this.toolTip1.SetToolTip(this.labelX2, resources.GetString("labelX2.ToolTip"));
            // 
            // txtCompanyName
            // 
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.Border.Class = "TextBoxBorder";
            this.txtCompanyName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtCompanyName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("txtCompanyName.ButtonCustom.DisplayPosition")));
            this.txtCompanyName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtCompanyName.ButtonCustom.Image")));
            this.txtCompanyName.ButtonCustom.Text = resources.GetString("txtCompanyName.ButtonCustom.Text");
            this.txtCompanyName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("txtCompanyName.ButtonCustom2.DisplayPosition")));
            this.txtCompanyName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtCompanyName.ButtonCustom2.Image")));
            this.txtCompanyName.ButtonCustom2.Text = resources.GetString("txtCompanyName.ButtonCustom2.Text");
            this.txtCompanyName.Name = "txtCompanyName";
            this.toolTip1.SetToolTip(this.txtCompanyName, resources.GetString("txtCompanyName.ToolTip"));
            this.txtCompanyName.Enter += new System.EventHandler(this.txtCompanyName_Enter);
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Image = ResourceFile.tbtnOpen_Image;
            this.buttonX1.Name = "buttonX1";
            this.toolTip1.SetToolTip(this.buttonX1, resources.GetString("buttonX1.ToolTip"));
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            this.toolTip1.SetToolTip(this.labelX1, resources.GetString("labelX1.ToolTip"));
            // 
            // txtDBPath
            // 
            resources.ApplyResources(this.txtDBPath, "txtDBPath");
            this.txtDBPath.Border.Class = "TextBoxBorder";
            this.txtDBPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDBPath.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("txtDBPath.ButtonCustom.DisplayPosition")));
            this.txtDBPath.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtDBPath.ButtonCustom.Image")));
            this.txtDBPath.ButtonCustom.Text = resources.GetString("txtDBPath.ButtonCustom.Text");
            this.txtDBPath.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("txtDBPath.ButtonCustom2.DisplayPosition")));
            this.txtDBPath.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtDBPath.ButtonCustom2.Image")));
            this.txtDBPath.ButtonCustom2.Text = resources.GetString("txtDBPath.ButtonCustom2.Text");
            this.txtDBPath.Name = "txtDBPath";
            this.txtDBPath.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtDBPath, resources.GetString("txtDBPath.ToolTip"));
            // 
            // rbNewDb
            // 
            resources.ApplyResources(this.rbNewDb, "rbNewDb");
            this.rbNewDb.Name = "rbNewDb";
            this.toolTip1.SetToolTip(this.rbNewDb, resources.GetString("rbNewDb.ToolTip"));
            this.rbNewDb.UseVisualStyleBackColor = true;
            this.rbNewDb.CheckedChanged += new System.EventHandler(this.rbCompany_CheckedChanged);
            // 
            // rbCompany
            // 
            resources.ApplyResources(this.rbCompany, "rbCompany");
            this.rbCompany.Checked = true;
            this.rbCompany.Name = "rbCompany";
            this.rbCompany.TabStop = true;
            this.toolTip1.SetToolTip(this.rbCompany, resources.GetString("rbCompany.ToolTip"));
            this.rbCompany.UseVisualStyleBackColor = true;
            this.rbCompany.CheckedChanged += new System.EventHandler(this.rbCompany_CheckedChanged);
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
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRestore.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRestore.Image = ResourceFile.Backup_Restore;
            this.btnRestore.Name = "btnRestore";
            this.toolTip1.SetToolTip(this.btnRestore, resources.GetString("btnRestore.ToolTip"));
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // txtDbName
            // 
            resources.ApplyResources(this.txtDbName, "txtDbName");
            this.txtDbName.Border.Class = "TextBoxBorder";
            this.txtDbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDbName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("txtDbName.ButtonCustom.DisplayPosition")));
            this.txtDbName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtDbName.ButtonCustom.Image")));
            this.txtDbName.ButtonCustom.Text = resources.GetString("txtDbName.ButtonCustom.Text");
            this.txtDbName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("txtDbName.ButtonCustom2.DisplayPosition")));
            this.txtDbName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtDbName.ButtonCustom2.Image")));
            this.txtDbName.ButtonCustom2.Text = resources.GetString("txtDbName.ButtonCustom2.Text");
            this.txtDbName.Name = "txtDbName";
            this.toolTip1.SetToolTip(this.txtDbName, resources.GetString("txtDbName.ToolTip"));
            this.txtDbName.Enter += new System.EventHandler(this.txtDbName_Enter);
            // 
            // sqlBrowser
            // 
            this.sqlBrowser.Password = null;
            this.sqlBrowser.Server = null;
            this.sqlBrowser.UserName = null;
            // 
            // FrmRestore
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.DoubleBuffered = true;
            this.Name = "FrmRestore";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbNewDb;
        private System.Windows.Forms.RadioButton rbCompany;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDbName;
        private System.Windows.Forms.ComboBox cbCompanies;
        private DevComponents.DotNetBar.ButtonX btnBrowsePath;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPath;
        private DevComponents.DotNetBar.ButtonX btnRestore;
        private SgSQLFileBrowser.SgSQLFileBrowser sqlBrowser;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDBPath;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX txtCompanyName;
    }
}
