namespace SMO
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnGenerateScript = new DevComponents.DotNetBar.ButtonItem();
            this.btRunScript = new DevComponents.DotNetBar.ButtonItem();
            this.btOpenFile = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.pnlWait = new DevComponents.DotNetBar.PanelEx();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.grd = new Janus.Windows.GridEX.GridEX();
            this.sgPanel1 = new DevComponents.DotNetBar.PanelEx();
            this.tvItems = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateException = new System.Windows.Forms.ToolStripMenuItem();
            this.messagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exceptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.baseDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tranDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorrectNames = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFkAndIndexNames = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorrectFkNames = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorrectIndexNames = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCreateIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateFK = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sgPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.tbError = new System.Windows.Forms.TextBox();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.tbPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnConnet = new DevComponents.DotNetBar.ButtonX();
            this.tbServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.odlgFiles = new System.Windows.Forms.OpenFileDialog();
            this.fdlgFiles = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.pnlWait.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.sgPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGenerateScript,
            this.btRunScript,
            this.buttonItem1});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(703, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // btnGenerateScript
            // 
            this.btnGenerateScript.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnGenerateScript.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerateScript.Image")));
            this.btnGenerateScript.ImagePaddingHorizontal = 8;
            this.btnGenerateScript.Name = "btnGenerateScript";
            this.btnGenerateScript.Text = "Generate Scripts";
            this.btnGenerateScript.Click += new System.EventHandler(this.btnGenerateScript_Click);
            // 
            // btRunScript
            // 
            this.btRunScript.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btRunScript.Image = ((System.Drawing.Image)(resources.GetObject("btRunScript.Image")));
            this.btRunScript.ImagePaddingHorizontal = 8;
            this.btRunScript.Name = "btRunScript";
            this.btRunScript.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btOpenFile});
            this.btRunScript.Text = "Run Scripts";
            this.btRunScript.Click += new System.EventHandler(this.btRunScript_Click);
            // 
            // btOpenFile
            // 
            this.btOpenFile.ImagePaddingHorizontal = 8;
            this.btOpenFile.Name = "btOpenFile";
            this.btOpenFile.Text = "Open File";
            this.btOpenFile.Click += new System.EventHandler(this.btOpenFile_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.Black;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.pnlWait);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 25);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(703, 512);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // pnlWait
            // 
            this.pnlWait.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWait.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlWait.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlWait.Controls.Add(this.pb);
            this.pnlWait.Location = new System.Drawing.Point(226, 203);
            this.pnlWait.Name = "pnlWait";
            this.pnlWait.Size = new System.Drawing.Size(190, 71);
            this.pnlWait.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlWait.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlWait.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlWait.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlWait.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlWait.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlWait.Style.GradientAngle = 90;
            this.pnlWait.TabIndex = 8;
            this.pnlWait.Text = "Please Wait....";
            this.pnlWait.Visible = false;
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pb.Location = new System.Drawing.Point(0, 54);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(190, 17);
            this.pb.TabIndex = 8;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Controls.Add(this.grd);
            this.panelEx3.Controls.Add(this.sgPanel1);
            this.panelEx3.Controls.Add(this.tbError);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 36);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(703, 476);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 2;
            this.panelEx3.Text = "panelEx3";
            // 
            // grd
            // 
            this.grd.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.grd.AlternatingColors = true;
            this.grd.ColumnAutoResize = true;
            this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grd.Location = new System.Drawing.Point(320, 0);
            this.grd.Name = "grd";
            this.grd.Size = new System.Drawing.Size(383, 384);
            this.grd.TabIndex = 3;
            this.grd.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // sgPanel1
            // 
            this.sgPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.sgPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.sgPanel1.Controls.Add(this.tvItems);
            this.sgPanel1.Controls.Add(this.sgPanel2);
            this.sgPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.sgPanel1.Location = new System.Drawing.Point(0, 0);
            this.sgPanel1.Name = "sgPanel1";
            this.sgPanel1.Size = new System.Drawing.Size(320, 384);
            this.sgPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sgPanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sgPanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.sgPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sgPanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sgPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sgPanel1.Style.GradientAngle = 90;
            this.sgPanel1.TabIndex = 4;
            // 
            // tvItems
            // 
            this.tvItems.ContextMenuStrip = this.contextMenuStrip1;
            this.tvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItems.HideSelection = false;
            this.tvItems.ImageIndex = 0;
            this.tvItems.ImageList = this.imageList1;
            this.tvItems.Location = new System.Drawing.Point(0, 28);
            this.tvItems.Name = "tvItems";
            this.tvItems.SelectedImageIndex = 0;
            this.tvItems.ShowNodeToolTips = true;
            this.tvItems.Size = new System.Drawing.Size(320, 356);
            this.tvItems.TabIndex = 3;
            this.tvItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvItems_AfterSelect);
            this.tvItems.DoubleClick += new System.EventHandler(this.tvItems_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefresh,
            this.generateToolStripMenuItem,
            this.mnuGenerateException,
            this.toolStripMenuItem1,
            this.mnuFileGroup,
            this.mnuCorrectNames,
            this.toolStripMenuItem2,
            this.mnuCreateIndex,
            this.mnuCreateFK});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(258, 192);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Image = ((System.Drawing.Image)(resources.GetObject("mnuRefresh.Image")));
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuRefresh.Size = new System.Drawing.Size(257, 22);
            this.mnuRefresh.Text = "Referesh";
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateToolStripMenuItem.Image")));
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.generateToolStripMenuItem.Text = "Generate Script";
            this.generateToolStripMenuItem.Click += new System.EventHandler(this.generateToolStripMenuItem_Click);
            // 
            // mnuGenerateException
            // 
            this.mnuGenerateException.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.messagesToolStripMenuItem,
            this.exceptionsToolStripMenuItem});
            this.mnuGenerateException.Name = "mnuGenerateException";
            this.mnuGenerateException.Size = new System.Drawing.Size(257, 22);
            this.mnuGenerateException.Text = "Generate Exception Message Mapping";
            this.mnuGenerateException.Click += new System.EventHandler(this.mnuGenerateException_Click);
            // 
            // messagesToolStripMenuItem
            // 
            this.messagesToolStripMenuItem.Name = "messagesToolStripMenuItem";
            this.messagesToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.messagesToolStripMenuItem.Text = "Messages (to ClipBoard)";
            this.messagesToolStripMenuItem.Click += new System.EventHandler(this.messagesToolStripMenuItem_Click);
            // 
            // exceptionsToolStripMenuItem
            // 
            this.exceptionsToolStripMenuItem.Name = "exceptionsToolStripMenuItem";
            this.exceptionsToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.exceptionsToolStripMenuItem.Text = "Exceptions (to ClipBoard)";
            this.exceptionsToolStripMenuItem.Click += new System.EventHandler(this.exceptionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(254, 6);
            // 
            // mnuFileGroup
            // 
            this.mnuFileGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.baseDataToolStripMenuItem,
            this.tranDataToolStripMenuItem,
            this.tempDataToolStripMenuItem});
            this.mnuFileGroup.Name = "mnuFileGroup";
            this.mnuFileGroup.Size = new System.Drawing.Size(257, 22);
            this.mnuFileGroup.Text = "Fix File Groups";
            // 
            // baseDataToolStripMenuItem
            // 
            this.baseDataToolStripMenuItem.Name = "baseDataToolStripMenuItem";
            this.baseDataToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.baseDataToolStripMenuItem.Tag = "SGBase_Data";
            this.baseDataToolStripMenuItem.Text = "Basic Data";
            this.baseDataToolStripMenuItem.Click += new System.EventHandler(this.baseDataToolStripMenuItem_Click);
            // 
            // tranDataToolStripMenuItem
            // 
            this.tranDataToolStripMenuItem.Name = "tranDataToolStripMenuItem";
            this.tranDataToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.tranDataToolStripMenuItem.Tag = "SGTran_Data";
            this.tranDataToolStripMenuItem.Text = "Transactional Data";
            this.tranDataToolStripMenuItem.Click += new System.EventHandler(this.baseDataToolStripMenuItem_Click);
            // 
            // tempDataToolStripMenuItem
            // 
            this.tempDataToolStripMenuItem.Name = "tempDataToolStripMenuItem";
            this.tempDataToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.tempDataToolStripMenuItem.Tag = "SGTemp_Data";
            this.tempDataToolStripMenuItem.Text = "Temporary Data";
            this.tempDataToolStripMenuItem.Click += new System.EventHandler(this.baseDataToolStripMenuItem_Click);
            // 
            // mnuCorrectNames
            // 
            this.mnuCorrectNames.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFkAndIndexNames,
            this.mnuCorrectFkNames,
            this.mnuCorrectIndexNames});
            this.mnuCorrectNames.Name = "mnuCorrectNames";
            this.mnuCorrectNames.Size = new System.Drawing.Size(257, 22);
            this.mnuCorrectNames.Text = "Correct Names";
            // 
            // mnuFkAndIndexNames
            // 
            this.mnuFkAndIndexNames.Name = "mnuFkAndIndexNames";
            this.mnuFkAndIndexNames.Size = new System.Drawing.Size(200, 22);
            this.mnuFkAndIndexNames.Text = "Foreign Keys And Indexes";
            this.mnuFkAndIndexNames.Click += new System.EventHandler(this.mnuFkAndIndexNames_Click);
            // 
            // mnuCorrectFkNames
            // 
            this.mnuCorrectFkNames.Name = "mnuCorrectFkNames";
            this.mnuCorrectFkNames.Size = new System.Drawing.Size(200, 22);
            this.mnuCorrectFkNames.Text = "Foreign Key Names";
            this.mnuCorrectFkNames.Click += new System.EventHandler(this.mnuCorrectFkNames_Click);
            // 
            // mnuCorrectIndexNames
            // 
            this.mnuCorrectIndexNames.Name = "mnuCorrectIndexNames";
            this.mnuCorrectIndexNames.Size = new System.Drawing.Size(200, 22);
            this.mnuCorrectIndexNames.Text = "Index Names";
            this.mnuCorrectIndexNames.Click += new System.EventHandler(this.mnuCorrectIndexNames_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(254, 6);
            // 
            // mnuCreateIndex
            // 
            this.mnuCreateIndex.Name = "mnuCreateIndex";
            this.mnuCreateIndex.Size = new System.Drawing.Size(257, 22);
            this.mnuCreateIndex.Text = "Create Index on this Column";
            this.mnuCreateIndex.Click += new System.EventHandler(this.createIndexOnThisColumnToolStripMenuItem_Click);
            // 
            // mnuCreateFK
            // 
            this.mnuCreateFK.Name = "mnuCreateFK";
            this.mnuCreateFK.Size = new System.Drawing.Size(257, 22);
            this.mnuCreateFK.Text = "Create ForeignKey";
            this.mnuCreateFK.Click += new System.EventHandler(this.mnuCreateFK_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "database.ico");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "Index2.ico");
            this.imageList1.Images.SetKeyName(4, "PK.ico");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "trigger.ico");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "Fk.ico");
            this.imageList1.Images.SetKeyName(10, "Function.ico");
            this.imageList1.Images.SetKeyName(11, "Param.ico");
            this.imageList1.Images.SetKeyName(12, "Schema.ico");
            this.imageList1.Images.SetKeyName(13, "index.ico");
            // 
            // sgPanel2
            // 
            this.sgPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.sgPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.sgPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sgPanel2.Location = new System.Drawing.Point(0, 0);
            this.sgPanel2.Name = "sgPanel2";
            this.sgPanel2.Size = new System.Drawing.Size(320, 28);
            this.sgPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sgPanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sgPanel2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.sgPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sgPanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sgPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sgPanel2.Style.GradientAngle = 90;
            this.sgPanel2.TabIndex = 4;
            this.sgPanel2.Visible = false;
            // 
            // tbError
            // 
            this.tbError.BackColor = System.Drawing.SystemColors.Info;
            this.tbError.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbError.Location = new System.Drawing.Point(0, 384);
            this.tbError.Multiline = true;
            this.tbError.Name = "tbError";
            this.tbError.ReadOnly = true;
            this.tbError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbError.Size = new System.Drawing.Size(703, 92);
            this.tbError.TabIndex = 8;
            this.tbError.Visible = false;
            this.tbError.WordWrap = false;
            this.tbError.TextChanged += new System.EventHandler(this.tbError_TextChanged);
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.tbPassword);
            this.panelEx2.Controls.Add(this.tbUser);
            this.panelEx2.Controls.Add(this.labelX1);
            this.panelEx2.Controls.Add(this.btnConnet);
            this.panelEx2.Controls.Add(this.tbServer);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(703, 36);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            // 
            // tbPassword
            // 
            // 
            // 
            // 
            this.tbPassword.Border.Class = "TextBoxBorder";
            this.tbPassword.Location = new System.Drawing.Point(257, 10);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(74, 20);
            this.tbPassword.TabIndex = 4;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // tbUser
            // 
            // 
            // 
            // 
            this.tbUser.Border.Class = "TextBoxBorder";
            this.tbUser.Location = new System.Drawing.Point(177, 10);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(74, 20);
            this.tbUser.TabIndex = 3;
            this.tbUser.Text = "sa";
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(13, 10);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(44, 19);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Server :";
            // 
            // btnConnet
            // 
            this.btnConnet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnConnet.Image = ((System.Drawing.Image)(resources.GetObject("btnConnet.Image")));
            this.btnConnet.Location = new System.Drawing.Point(337, 10);
            this.btnConnet.Name = "btnConnet";
            this.btnConnet.Size = new System.Drawing.Size(75, 20);
            this.btnConnet.TabIndex = 1;
            this.btnConnet.Text = "Connect";
            this.btnConnet.Click += new System.EventHandler(this.btnConnet_Click);
            // 
            // tbServer
            // 
            // 
            // 
            // 
            this.tbServer.Border.Class = "TextBoxBorder";
            this.tbServer.Location = new System.Drawing.Point(63, 10);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(108, 20);
            this.tbServer.TabIndex = 0;
            this.tbServer.Text = "dbserver.example\\Sql2005";
            // 
            // odlgFiles
            // 
            this.odlgFiles.Filter = "Script Files (*.sql)|*.sql|All files (*.*)|*.*";
            this.odlgFiles.Multiselect = true;
            this.odlgFiles.RestoreDirectory = true;
            this.odlgFiles.Title = "Openning Scripts to Run";
            // 
            // fdlgFiles
            // 
            this.fdlgFiles.Description = "Runnig all sql file from subdirectories";
            this.fdlgFiles.ShowNewFolderButton = false;
            // 
            // buttonItem1
            // 
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.ImagePaddingHorizontal = 8;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "buttonItem1";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 537);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bar1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "Script Generator";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.pnlWait.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.sgPanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX btnConnet;
        private DevComponents.DotNetBar.Controls.TextBoxX tbServer;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private Janus.Windows.GridEX.GridEX grd;
        private DevComponents.DotNetBar.PanelEx sgPanel1;
        private System.Windows.Forms.TreeView tvItems;
        private DevComponents.DotNetBar.PanelEx sgPanel2;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonItem btnGenerateScript;
        private DevComponents.DotNetBar.Controls.TextBoxX tbPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX tbUser;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem generateToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonItem btRunScript;
        private System.Windows.Forms.OpenFileDialog odlgFiles;
        private DevComponents.DotNetBar.ButtonItem btOpenFile;
        private System.Windows.Forms.FolderBrowserDialog fdlgFiles;
        private System.Windows.Forms.TextBox tbError;
        public DevComponents.DotNetBar.PanelEx pnlWait;
        private System.Windows.Forms.ToolStripMenuItem mnuFileGroup;
        private System.Windows.Forms.ToolStripMenuItem baseDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tranDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tempDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateIndex;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateFK;
        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.ToolStripMenuItem mnuCorrectNames;
        private System.Windows.Forms.ToolStripMenuItem mnuCorrectFkNames;
        private System.Windows.Forms.ToolStripMenuItem mnuCorrectIndexNames;
        private System.Windows.Forms.ToolStripMenuItem mnuFkAndIndexNames;
        private System.Windows.Forms.ToolStripMenuItem mnuGenerateException;
        private System.Windows.Forms.ToolStripMenuItem exceptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuRefresh;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    }
}
