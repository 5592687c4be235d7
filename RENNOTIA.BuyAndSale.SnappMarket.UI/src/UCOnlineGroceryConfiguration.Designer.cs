using System;
using RENNOTIA.Controls;
using RENNOTIA.Controls.List;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    partial class UCOnlineGroceryConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region controles
        private SgGroupBox grpSnappMarket;
        private SgTransparentPanel pnlSnappMarket;
        SgSelector sltSnappMarketStock;
        SgSelector sltSnappParty;
        SgTextBox txbSnappMarketClientSecret;
        SgTextBox txbSnappMarketVendorCode;
		SgComboBox cmbSnapMarketSalesType;
        private SgLabel lblSnappParty;
        private SgLabel lblVendorCode;
        private SgLabel lblSnapMarketSalesType;
        private SgLabel lblClientSecret;
        private SgLabel lblSnappStock;
        private SgButton btnTestSnappMarketConnection;
        private SgLabel lblReceiveSnapOrdersComputerName;
        private SgTextBox txtSnappMarketOrderReceiverHost;
        private SgButton btnInsertComputerNameButton;
        SgSelector sltPackingService;
        private SgLabel lblPackingService;
        SgSelector sltDeliveryService;
        private SgLabel lblDeliveryService;
        #endregion controles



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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSnappMarket = new RENNOTIA.Controls.SgGroupBox();
            this.pnlSnappMarket = new RENNOTIA.Controls.SgTransparentPanel();
            this.sltPackingService = new RENNOTIA.Controls.List.SgSelector();
            this.lblPackingService = new RENNOTIA.Controls.SgLabel();
            this.sltDeliveryService = new RENNOTIA.Controls.List.SgSelector();
            this.lblDeliveryService = new RENNOTIA.Controls.SgLabel();
            this.btnInsertComputerNameButton = new RENNOTIA.Controls.SgButton();
            this.lblReceiveSnapOrdersComputerName = new RENNOTIA.Controls.SgLabel();
            this.txtSnappMarketOrderReceiverHost = new RENNOTIA.Controls.SgTextBox();
            this.sltSnappMarketStock = new RENNOTIA.Controls.List.SgSelector();
            this.sltSnappParty = new RENNOTIA.Controls.List.SgSelector();
            this.txbSnappMarketClientSecret = new RENNOTIA.Controls.SgTextBox();
            this.txbSnappMarketVendorCode = new RENNOTIA.Controls.SgTextBox();
            this.cmbSnapMarketSalesType = new RENNOTIA.Controls.SgComboBox();
            this.lblSnappParty = new RENNOTIA.Controls.SgLabel();
            this.lblVendorCode = new RENNOTIA.Controls.SgLabel();
            this.lblSnapMarketSalesType = new RENNOTIA.Controls.SgLabel();
            this.lblClientSecret = new RENNOTIA.Controls.SgLabel();
            this.lblSnappStock = new RENNOTIA.Controls.SgLabel();
            this.btnTestSnappMarketConnection = new RENNOTIA.Controls.SgButton();
            this.grpSnappMarket.SuspendLayout();
            this.pnlSnappMarket.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSnappMarket
            // 
            this.grpSnappMarket.Controls.Add(this.pnlSnappMarket);
            this.grpSnappMarket.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSnappMarket.Location = new System.Drawing.Point(0, 0);
            this.grpSnappMarket.Name = "grpSnappMarket";
            this.grpSnappMarket.Size = new System.Drawing.Size(480, 331);
            this.grpSnappMarket.TabIndex = 3;
            this.grpSnappMarket.Text = "اسنپ‌ماركت";
            // 
            // pnlSnappMarket
            // 
            this.pnlSnappMarket.BackColor = System.Drawing.Color.Transparent;
            this.pnlSnappMarket.Controls.Add(this.sltPackingService);
            this.pnlSnappMarket.Controls.Add(this.lblPackingService);
            this.pnlSnappMarket.Controls.Add(this.sltDeliveryService);
            this.pnlSnappMarket.Controls.Add(this.lblDeliveryService);
            this.pnlSnappMarket.Controls.Add(this.btnInsertComputerNameButton);
            this.pnlSnappMarket.Controls.Add(this.lblReceiveSnapOrdersComputerName);
            this.pnlSnappMarket.Controls.Add(this.txtSnappMarketOrderReceiverHost);
            this.pnlSnappMarket.Controls.Add(this.sltSnappMarketStock);
            this.pnlSnappMarket.Controls.Add(this.sltSnappParty);
            this.pnlSnappMarket.Controls.Add(this.txbSnappMarketClientSecret);
            this.pnlSnappMarket.Controls.Add(this.txbSnappMarketVendorCode);
            this.pnlSnappMarket.Controls.Add(this.cmbSnapMarketSalesType);
            this.pnlSnappMarket.Controls.Add(this.lblSnappParty);
            this.pnlSnappMarket.Controls.Add(this.lblVendorCode);
            this.pnlSnappMarket.Controls.Add(this.lblSnapMarketSalesType);
            this.pnlSnappMarket.Controls.Add(this.lblClientSecret);
            this.pnlSnappMarket.Controls.Add(this.lblSnappStock);
            this.pnlSnappMarket.Controls.Add(this.btnTestSnappMarketConnection);
            this.pnlSnappMarket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSnappMarket.Location = new System.Drawing.Point(0, 0);
            this.pnlSnappMarket.Name = "pnlSnappMarket";
            this.pnlSnappMarket.Size = new System.Drawing.Size(474, 310);
            this.pnlSnappMarket.TabIndex = 1;
            // 
            // sltPackingService
            // 
            this.sltPackingService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sltPackingService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sltPackingService.EntityType = null;
            this.sltPackingService.Font = new System.Drawing.Font("Traffic", 9.75F, System.Drawing.FontStyle.Bold);
            this.sltPackingService.FormSize = new System.Drawing.Size(420, 240);
            this.sltPackingService.LargeFont = null;
            this.sltPackingService.Location = new System.Drawing.Point(8, 267);
            this.sltPackingService.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.sltPackingService.Name = "sltPackingService";
            this.sltPackingService.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sltPackingService.Size = new System.Drawing.Size(303, 32);
            this.sltPackingService.TabIndex = 35;
            // 
            // lblPackingService
            // 
            this.lblPackingService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPackingService.AutoHeight = false;
            this.lblPackingService.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblPackingService.BackgroundStyle.Class = "";
            this.lblPackingService.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackingService.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblPackingService.FormatString = null;
            this.lblPackingService.Location = new System.Drawing.Point(317, 267);
            this.lblPackingService.Name = "lblPackingService";
            this.lblPackingService.PlainText = "خدمت بسته بندي سفارش:";
            this.lblPackingService.Required = false;
            this.lblPackingService.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPackingService.Size = new System.Drawing.Size(150, 32);
            this.lblPackingService.TabIndex = 34;
            this.lblPackingService.Text = "خدمت بسته بندي سفارش:";
            // 
            // sltDeliveryService
            // 
            this.sltDeliveryService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sltDeliveryService.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sltDeliveryService.EntityType = null;
            this.sltDeliveryService.Font = new System.Drawing.Font("Traffic", 9.75F, System.Drawing.FontStyle.Bold);
            this.sltDeliveryService.FormSize = new System.Drawing.Size(420, 240);
            this.sltDeliveryService.LargeFont = null;
            this.sltDeliveryService.Location = new System.Drawing.Point(8, 229);
            this.sltDeliveryService.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.sltDeliveryService.Name = "sltDeliveryService";
            this.sltDeliveryService.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sltDeliveryService.Size = new System.Drawing.Size(303, 32);
            this.sltDeliveryService.TabIndex = 33;
            // 
            // lblDeliveryService
            // 
            this.lblDeliveryService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeliveryService.AutoHeight = false;
            this.lblDeliveryService.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblDeliveryService.BackgroundStyle.Class = "";
            this.lblDeliveryService.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryService.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblDeliveryService.FormatString = null;
            this.lblDeliveryService.Location = new System.Drawing.Point(317, 229);
            this.lblDeliveryService.Name = "lblDeliveryService";
            this.lblDeliveryService.PlainText = "خدمت پيك سفارش:";
            this.lblDeliveryService.Required = false;
            this.lblDeliveryService.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblDeliveryService.Size = new System.Drawing.Size(150, 32);
            this.lblDeliveryService.TabIndex = 32;
            this.lblDeliveryService.Text = "خدمت پيك سفارش:";
            // 
            // btnInsertComputerNameButton
            // 
            this.btnInsertComputerNameButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInsertComputerNameButton.Location = new System.Drawing.Point(8, 10);
            this.btnInsertComputerNameButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnInsertComputerNameButton.Name = "btnInsertComputerNameButton";
            this.btnInsertComputerNameButton.Size = new System.Drawing.Size(100, 31);
            this.btnInsertComputerNameButton.TabIndex = 31;
            this.btnInsertComputerNameButton.Text = "همين كامپيوتر";
            this.btnInsertComputerNameButton.Click += new System.EventHandler(this.btnInsertComputerNameButton_Click);
            // 
            // lblReceiveSnapOrdersComputerName
            // 
            this.lblReceiveSnapOrdersComputerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReceiveSnapOrdersComputerName.AutoHeight = false;
            this.lblReceiveSnapOrdersComputerName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblReceiveSnapOrdersComputerName.BackgroundStyle.Class = "";
            this.lblReceiveSnapOrdersComputerName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReceiveSnapOrdersComputerName.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblReceiveSnapOrdersComputerName.FormatString = null;
            this.lblReceiveSnapOrdersComputerName.Location = new System.Drawing.Point(317, 10);
            this.lblReceiveSnapOrdersComputerName.Name = "lblReceiveSnapOrdersComputerName";
            this.lblReceiveSnapOrdersComputerName.PlainText = "نام كامپيوتر دريافت‌كننده سفارش:";
            this.lblReceiveSnapOrdersComputerName.Required = false;
            this.lblReceiveSnapOrdersComputerName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblReceiveSnapOrdersComputerName.Size = new System.Drawing.Size(150, 29);
            this.lblReceiveSnapOrdersComputerName.TabIndex = 30;
            this.lblReceiveSnapOrdersComputerName.Text = "نام كامپيوتر دريافت‌كننده سفارش:";
            // 
            // txtSnappMarketOrderReceiverHost
            // 
            this.txtSnappMarketOrderReceiverHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtSnappMarketOrderReceiverHost.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txtSnappMarketOrderReceiverHost.Border.Class = "TextBoxBorder";
            this.txtSnappMarketOrderReceiverHost.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSnappMarketOrderReceiverHost.Enabled = false;
            this.txtSnappMarketOrderReceiverHost.Font = new System.Drawing.Font("Traffic", 9F, System.Drawing.FontStyle.Bold);
            this.txtSnappMarketOrderReceiverHost.Location = new System.Drawing.Point(111, 10);
            this.txtSnappMarketOrderReceiverHost.Name = "txtSnappMarketOrderReceiverHost";
            this.txtSnappMarketOrderReceiverHost.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtSnappMarketOrderReceiverHost.Size = new System.Drawing.Size(200, 29);
            this.txtSnappMarketOrderReceiverHost.TabIndex = 29;
            this.txtSnappMarketOrderReceiverHost.TransparentReadOnly = false;
            this.txtSnappMarketOrderReceiverHost.ValidChars = null;
            // 
            // sltSnappMarketStock
            // 
            this.sltSnappMarketStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sltSnappMarketStock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sltSnappMarketStock.EntityType = null;
            this.sltSnappMarketStock.Font = new System.Drawing.Font("Traffic", 9.75F, System.Drawing.FontStyle.Bold);
            this.sltSnappMarketStock.FormSize = new System.Drawing.Size(420, 240);
            this.sltSnappMarketStock.LargeFont = null;
            this.sltSnappMarketStock.Location = new System.Drawing.Point(8, 153);
            this.sltSnappMarketStock.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.sltSnappMarketStock.Name = "sltSnappMarketStock";
            this.sltSnappMarketStock.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sltSnappMarketStock.Size = new System.Drawing.Size(303, 32);
            this.sltSnappMarketStock.TabIndex = 27;
            // 
            // sltSnappParty
            // 
            this.sltSnappParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sltSnappParty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sltSnappParty.EntityType = null;
            this.sltSnappParty.Font = new System.Drawing.Font("Traffic", 9.75F, System.Drawing.FontStyle.Bold);
            this.sltSnappParty.FormSize = new System.Drawing.Size(420, 240);
            this.sltSnappParty.LargeFont = null;
            this.sltSnappParty.Location = new System.Drawing.Point(8, 115);
            this.sltSnappParty.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.sltSnappParty.Name = "sltSnappParty";
            this.sltSnappParty.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.sltSnappParty.Size = new System.Drawing.Size(303, 32);
            this.sltSnappParty.TabIndex = 26;
            // 
            // txbSnappMarketClientSecret
            // 
            this.txbSnappMarketClientSecret.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txbSnappMarketClientSecret.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txbSnappMarketClientSecret.Border.Class = "TextBoxBorder";
            this.txbSnappMarketClientSecret.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txbSnappMarketClientSecret.Font = new System.Drawing.Font("Traffic", 9F, System.Drawing.FontStyle.Bold);
            this.txbSnappMarketClientSecret.Location = new System.Drawing.Point(73, 80);
            this.txbSnappMarketClientSecret.Name = "txbSnappMarketClientSecret";
            this.txbSnappMarketClientSecret.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txbSnappMarketClientSecret.Size = new System.Drawing.Size(238, 29);
            this.txbSnappMarketClientSecret.TabIndex = 25;
            this.txbSnappMarketClientSecret.TransparentReadOnly = false;
            this.txbSnappMarketClientSecret.ValidChars = null;
            // 
            // txbSnappMarketVendorCode
            // 
            this.txbSnappMarketVendorCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txbSnappMarketVendorCode.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.txbSnappMarketVendorCode.Border.Class = "TextBoxBorder";
            this.txbSnappMarketVendorCode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txbSnappMarketVendorCode.Font = new System.Drawing.Font("Traffic", 9F, System.Drawing.FontStyle.Bold);
            this.txbSnappMarketVendorCode.Location = new System.Drawing.Point(73, 45);
            this.txbSnappMarketVendorCode.Name = "txbSnappMarketVendorCode";
            this.txbSnappMarketVendorCode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txbSnappMarketVendorCode.Size = new System.Drawing.Size(238, 29);
            this.txbSnappMarketVendorCode.TabIndex = 24;
            this.txbSnappMarketVendorCode.TransparentReadOnly = false;
            this.txbSnappMarketVendorCode.ValidChars = null;
            // 
            // cmbSnapMarketSalesType
            // 
            this.cmbSnapMarketSalesType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cmbSnapMarketSalesType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSnapMarketSalesType.Font = new System.Drawing.Font("Traffic", 9.75F, System.Drawing.FontStyle.Bold);
            this.cmbSnapMarketSalesType.Location = new System.Drawing.Point(8, 191);
            this.cmbSnapMarketSalesType.Name = "cmbSnapMarketSalesType";
            this.cmbSnapMarketSalesType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbSnapMarketSalesType.Size = new System.Drawing.Size(303, 32);
            this.cmbSnapMarketSalesType.TabIndex = 23;
            // 
            // lblSnappParty
            // 
            this.lblSnappParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSnappParty.AutoHeight = false;
            this.lblSnappParty.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSnappParty.BackgroundStyle.Class = "";
            this.lblSnappParty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSnappParty.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblSnappParty.FormatString = null;
            this.lblSnappParty.Location = new System.Drawing.Point(317, 120);
            this.lblSnappParty.Name = "lblSnappParty";
            this.lblSnappParty.PlainText = "طرف حساب فروش اسنپ‌ماركت:";
            this.lblSnappParty.Required = false;
            this.lblSnappParty.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblSnappParty.Size = new System.Drawing.Size(150, 28);
            this.lblSnappParty.TabIndex = 22;
            this.lblSnappParty.Text = "طرف حساب فروش اسنپ‌ماركت:";
            // 
            // lblVendorCode
            // 
            this.lblVendorCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVendorCode.AutoHeight = false;
            this.lblVendorCode.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblVendorCode.BackgroundStyle.Class = "";
            this.lblVendorCode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVendorCode.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblVendorCode.FormatString = null;
            this.lblVendorCode.Location = new System.Drawing.Point(317, 45);
            this.lblVendorCode.Name = "lblVendorCode";
            this.lblVendorCode.PlainText = " كد فروشگاه اسنپ‌ماركت:";
            this.lblVendorCode.Required = false;
            this.lblVendorCode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblVendorCode.Size = new System.Drawing.Size(150, 29);
            this.lblVendorCode.TabIndex = 21;
            this.lblVendorCode.Text = " كد فروشگاه اسنپ‌ماركت:";
            // 
            // lblSnapMarketSalesType
            // 
            this.lblSnapMarketSalesType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSnapMarketSalesType.AutoHeight = false;
            this.lblSnapMarketSalesType.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSnapMarketSalesType.BackgroundStyle.Class = "";
            this.lblSnapMarketSalesType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSnapMarketSalesType.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblSnapMarketSalesType.FormatString = null;
            this.lblSnapMarketSalesType.Location = new System.Drawing.Point(317, 191);
            this.lblSnapMarketSalesType.Name = "lblSnapMarketSalesType";
            this.lblSnapMarketSalesType.PlainText = "نوع فروش به اسنپ‌ماركت:";
            this.lblSnapMarketSalesType.Required = false;
            this.lblSnapMarketSalesType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblSnapMarketSalesType.Size = new System.Drawing.Size(150, 32);
            this.lblSnapMarketSalesType.TabIndex = 17;
            this.lblSnapMarketSalesType.Text = "نوع فروش به اسنپ‌ماركت:";
            // 
            // lblClientSecret
            // 
            this.lblClientSecret.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClientSecret.AutoHeight = false;
            this.lblClientSecret.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblClientSecret.BackgroundStyle.Class = "";
            this.lblClientSecret.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblClientSecret.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblClientSecret.FormatString = null;
            this.lblClientSecret.Location = new System.Drawing.Point(317, 80);
            this.lblClientSecret.Name = "lblClientSecret";
            this.lblClientSecret.PlainText = "كليد محرمانه اسنپ‌ماركت:";
            this.lblClientSecret.Required = false;
            this.lblClientSecret.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblClientSecret.Size = new System.Drawing.Size(150, 31);
            this.lblClientSecret.TabIndex = 18;
            this.lblClientSecret.Text = "كليد محرمانه اسنپ‌ماركت:";
            // 
            // lblSnappStock
            // 
            this.lblSnappStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSnappStock.AutoHeight = false;
            this.lblSnappStock.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSnappStock.BackgroundStyle.Class = "";
            this.lblSnappStock.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSnappStock.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblSnappStock.FormatString = null;
            this.lblSnappStock.Location = new System.Drawing.Point(317, 153);
            this.lblSnappStock.Name = "lblSnappStock";
            this.lblSnappStock.PlainText = "انبار فروش به اسنپ‌ماركت:";
            this.lblSnappStock.Required = false;
            this.lblSnappStock.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblSnappStock.Size = new System.Drawing.Size(150, 32);
            this.lblSnappStock.TabIndex = 19;
            this.lblSnappStock.Text = "انبار فروش به اسنپ‌ماركت:";
            // 
            // btnTestSnappMarketConnection
            // 
            this.btnTestSnappMarketConnection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTestSnappMarketConnection.Location = new System.Drawing.Point(8, 45);
            this.btnTestSnappMarketConnection.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.btnTestSnappMarketConnection.Name = "btnTestSnappMarketConnection";
            this.btnTestSnappMarketConnection.Size = new System.Drawing.Size(62, 64);
            this.btnTestSnappMarketConnection.TabIndex = 20;
            this.btnTestSnappMarketConnection.Text = "تست ارتباط";
            this.btnTestSnappMarketConnection.Click += new System.EventHandler(this.btnTestSnappMarketConnection_Click);
            // 
            // UCOnlineGroceryConfiguration
            // 
            this.Controls.Add(this.grpSnappMarket);
            this.Name = "UCOnlineGroceryConfiguration";
            this.Size = new System.Drawing.Size(480, 348);
            this.grpSnappMarket.ResumeLayout(false);
            this.pnlSnappMarket.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
