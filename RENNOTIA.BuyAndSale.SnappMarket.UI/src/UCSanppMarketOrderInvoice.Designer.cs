namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    partial class UCSanppMarketOrderInvoice
    {
        private System.ComponentModel.IContainer components;
        private RENNOTIA.Controls.SgPanel pnlOrderHeader;
        private RENNOTIA.Controls.SgGrid grdSnappInvoiceOrderItem;
        private RENNOTIA.Controls.SgBindingSource HeaderBindingSource;
        private RENNOTIA.Controls.SgBindingSource DetailBindingSource;
        private System.Windows.Forms.BindingSource BindingSource;
        private RENNOTIA.Controls.SgLabel lblOrderState;
        private RENNOTIA.Controls.SgLabel lblCustomer;
        private RENNOTIA.Controls.SgLabel lblCustomerValue;
        private RENNOTIA.Controls.SgLabel lblPhone;
        private RENNOTIA.Controls.SgLabel lblCodeOrderValue;
        private RENNOTIA.Controls.SgLabel lblCodeOrder;
        private RENNOTIA.Controls.SgLabel lblPhoneValue;
        private RENNOTIA.Controls.SgLabel lblTimeValue;
        private RENNOTIA.Controls.SgLabel lblTime;
        private System.Windows.Forms.BindingSource snappMarketOrderInvoiceItemBindingSource;
        private System.Windows.Forms.BindingSource snappMarketOrderInvoiceBindingSource;
        private RENNOTIA.Controls.SgLabel lblOrderStateValue;
        private RENNOTIA.Controls.SgLabel lblCommentValue;
        private RENNOTIA.Controls.SgLabel lblAddressValue;
        private RENNOTIA.Controls.SgLabel lblComment;
        private RENNOTIA.Controls.SgLabel lblAddress;
        private RENNOTIA.Controls.SgTableLayoutPanel tpnMid;
        private RENNOTIA.Controls.SgLabel lblNumberOrder;
        private RENNOTIA.Controls.SgLabel lblPackingPrice;
        private RENNOTIA.Controls.SgLabel lblPackingPriceValue;
        private RENNOTIA.Controls.SgLabel lblNumberOrderValue;
        private RENNOTIA.Controls.SgLabel lblDeliveryPrice;
        private RENNOTIA.Controls.SgLabel lblDeliveryPriceValue;
        private RENNOTIA.Controls.SgLabel lblProductsTotalPriceRial;
        private RENNOTIA.Controls.SgLabel lblProductsTotalPriceRialValue;
        private RENNOTIA.Controls.SgLabel lblTotalPriceRial;
        private RENNOTIA.Controls.SgLabel lblTotalPriceRialValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout grdSnappInvoiceOrderItem_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSanppMarketOrderInvoice));
            this.grdSnappInvoiceOrderItem = new RENNOTIA.Controls.SgGrid();
            this.DetailBindingSource = new RENNOTIA.Controls.SgBindingSource(this.components);
            this.snappMarketOrderInvoiceItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlOrderHeader = new RENNOTIA.Controls.SgPanel();
            this.tpnMid = new RENNOTIA.Controls.SgTableLayoutPanel();
            this.lblCommentValue = new RENNOTIA.Controls.SgLabel();
            this.HeaderBindingSource = new RENNOTIA.Controls.SgBindingSource(this.components);
            this.snappMarketOrderInvoiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblAddressValue = new RENNOTIA.Controls.SgLabel();
            this.lblAddress = new RENNOTIA.Controls.SgLabel();
            this.lblComment = new RENNOTIA.Controls.SgLabel();
            this.lblPhone = new RENNOTIA.Controls.SgLabel();
            this.lblPhoneValue = new RENNOTIA.Controls.SgLabel();
            this.lblCustomer = new RENNOTIA.Controls.SgLabel();
            this.lblCustomerValue = new RENNOTIA.Controls.SgLabel();
            this.lblOrderState = new RENNOTIA.Controls.SgLabel();
            this.lblOrderStateValue = new RENNOTIA.Controls.SgLabel();
            this.lblCodeOrder = new RENNOTIA.Controls.SgLabel();
            this.lblCodeOrderValue = new RENNOTIA.Controls.SgLabel();
            this.lblNumberOrder = new RENNOTIA.Controls.SgLabel();
            this.lblPackingPrice = new RENNOTIA.Controls.SgLabel();
            this.lblPackingPriceValue = new RENNOTIA.Controls.SgLabel();
            this.lblNumberOrderValue = new RENNOTIA.Controls.SgLabel();
            this.lblDeliveryPrice = new RENNOTIA.Controls.SgLabel();
            this.lblDeliveryPriceValue = new RENNOTIA.Controls.SgLabel();
            this.lblProductsTotalPriceRial = new RENNOTIA.Controls.SgLabel();
            this.lblProductsTotalPriceRialValue = new RENNOTIA.Controls.SgLabel();
            this.lblTimeValue = new RENNOTIA.Controls.SgLabel();
            this.lblTime = new RENNOTIA.Controls.SgLabel();
            this.lblTotalPriceRial = new RENNOTIA.Controls.SgLabel();
            this.lblTotalPriceRialValue = new RENNOTIA.Controls.SgLabel();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sgToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSnappInvoiceOrderItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snappMarketOrderInvoiceItemBindingSource)).BeginInit();
            this.pnlOrderHeader.SuspendLayout();
            this.tpnMid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snappMarketOrderInvoiceBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdSnappInvoiceOrderItem);
            this.pnlMain.Controls.Add(this.pnlOrderHeader);
            this.pnlMain.Size = new System.Drawing.Size(1264, 630);
            // 
            // mainTabControl
            // 
            this.mainTabControl.Size = new System.Drawing.Size(1300, 659);
            // 
            // sgToolBar1
            // 
            this.sgToolBar1.Location = new System.Drawing.Point(1, 631);
            this.sgToolBar1.Size = new System.Drawing.Size(1264, 27);
            // 
            // grdSnappInvoiceOrderItem
            // 
            this.grdSnappInvoiceOrderItem.AlternatingColors = true;
            this.grdSnappInvoiceOrderItem.BlendColor = System.Drawing.Color.DarkGray;
            this.grdSnappInvoiceOrderItem.DataSource = this.DetailBindingSource;
            this.grdSnappInvoiceOrderItem.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            grdSnappInvoiceOrderItem_DesignTimeLayout.LayoutString = resources.GetString("grdSnappInvoiceOrderItem_DesignTimeLayout.LayoutString");
            this.grdSnappInvoiceOrderItem.DesignTimeLayout = grdSnappInvoiceOrderItem_DesignTimeLayout;
            this.grdSnappInvoiceOrderItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSnappInvoiceOrderItem.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.grdSnappInvoiceOrderItem.FilterRowButtonStyle = Janus.Windows.GridEX.FilterRowButtonStyle.ConditionOperatorDropDown;
            this.grdSnappInvoiceOrderItem.FilterRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(254)))), ((int)(((byte)(216)))), ((int)(((byte)(254)))));
            this.grdSnappInvoiceOrderItem.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.grdSnappInvoiceOrderItem.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.grdSnappInvoiceOrderItem.HighlightCheckedRow = false;
            this.grdSnappInvoiceOrderItem.Location = new System.Drawing.Point(0, 130);
            this.grdSnappInvoiceOrderItem.Name = "grdSnappInvoiceOrderItem";
            this.grdSnappInvoiceOrderItem.OwnerDrawnAreas = Janus.Windows.GridEX.GridEXOwnerDrawnArea.Cells | Janus.Windows.GridEX.GridEXOwnerDrawnArea.RowHeaders;
            this.grdSnappInvoiceOrderItem.PreventFormattingRow = false;
            this.grdSnappInvoiceOrderItem.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grdSnappInvoiceOrderItem.ScrollBarWidth = 31;
            this.grdSnappInvoiceOrderItem.Size = new System.Drawing.Size(1264, 500);
            this.grdSnappInvoiceOrderItem.TabIndex = 0;
            this.grdSnappInvoiceOrderItem.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            // 
            // DetailBindingSource
            // 
            this.DetailBindingSource.DataSource = this.snappMarketOrderInvoiceItemBindingSource;
            // 
            // snappMarketOrderInvoiceItemBindingSource
            // 
            this.snappMarketOrderInvoiceItemBindingSource.DataMember = "SnappMarketOrderInvoiceItem";
            this.snappMarketOrderInvoiceItemBindingSource.DataSource = this.bindingSource;
            // 
            // pnlOrderHeader
            // 
            this.pnlOrderHeader.BackColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.pnlOrderHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.pnlOrderHeader.Controls.Add(this.tpnMid);
            this.pnlOrderHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOrderHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderHeader.Name = "pnlOrderHeader";
            this.pnlOrderHeader.Size = new System.Drawing.Size(1264, 130);
            this.pnlOrderHeader.TabIndex = 1;
            // 
            // tpnMid
            // 
            this.tpnMid.ColumnCount = 17;
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpnMid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tpnMid.Controls.Add(this.lblCommentValue, 15, 1);
            this.tpnMid.Controls.Add(this.lblAddressValue, 15, 2);
            this.tpnMid.Controls.Add(this.lblAddress, 13, 2);
            this.tpnMid.Controls.Add(this.lblComment, 13, 1);
            this.tpnMid.Controls.Add(this.lblPhone, 9, 2);
            this.tpnMid.Controls.Add(this.lblPhoneValue, 11, 2);
            this.tpnMid.Controls.Add(this.lblCustomer, 5, 2);
            this.tpnMid.Controls.Add(this.lblCustomerValue, 7, 2);
            this.tpnMid.Controls.Add(this.lblOrderState, 9, 1);
            this.tpnMid.Controls.Add(this.lblOrderStateValue, 11, 1);
            this.tpnMid.Controls.Add(this.lblCodeOrder, 1, 2);
            this.tpnMid.Controls.Add(this.lblCodeOrderValue, 3, 2);
            this.tpnMid.Controls.Add(this.lblNumberOrder, 1, 1);
            this.tpnMid.Controls.Add(this.lblPackingPrice, 1, 3);
            this.tpnMid.Controls.Add(this.lblPackingPriceValue, 3, 3);
            this.tpnMid.Controls.Add(this.lblNumberOrderValue, 3, 1);
            this.tpnMid.Controls.Add(this.lblDeliveryPrice, 5, 3);
            this.tpnMid.Controls.Add(this.lblDeliveryPriceValue, 7, 3);
            this.tpnMid.Controls.Add(this.lblProductsTotalPriceRial, 9, 3);
            this.tpnMid.Controls.Add(this.lblProductsTotalPriceRialValue, 11, 3);
            this.tpnMid.Controls.Add(this.lblTimeValue, 7, 1);
            this.tpnMid.Controls.Add(this.lblTime, 5, 1);
            this.tpnMid.Controls.Add(this.lblTotalPriceRial, 13, 3);
            this.tpnMid.Controls.Add(this.lblTotalPriceRialValue, 15, 3);
            this.tpnMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpnMid.Location = new System.Drawing.Point(0, 0);
            this.tpnMid.Margin = new System.Windows.Forms.Padding(0);
            this.tpnMid.Name = "tpnMid";
            this.tpnMid.RowCount = 5;
            this.tpnMid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tpnMid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tpnMid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tpnMid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.tpnMid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tpnMid.Size = new System.Drawing.Size(1264, 130);
            this.tpnMid.TabIndex = 14;
            // 
            // lblCommentValue
            // 
            this.lblCommentValue.AutoHeight = false;
            this.lblCommentValue.BackColor = System.Drawing.Color.Transparent;
            this.lblCommentValue.BackgroundStyle.Class = "";
            this.lblCommentValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCommentValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "Comment", true));
            this.lblCommentValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCommentValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblCommentValue.FormatString = null;
            this.lblCommentValue.Location = new System.Drawing.Point(7, 5);
            this.lblCommentValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblCommentValue.Name = "lblCommentValue";
            this.lblCommentValue.PlainText = "توضيحات:";
            this.lblCommentValue.Required = false;
            this.lblCommentValue.Size = new System.Drawing.Size(417, 39);
            this.lblCommentValue.TabIndex = 21;
            this.lblCommentValue.Text = "توضيحات:";
            // 
            // HeaderBindingSource
            // 
            this.HeaderBindingSource.DataSource = this.snappMarketOrderInvoiceBindingSource;
            // 
            // snappMarketOrderInvoiceBindingSource
            // 
            this.snappMarketOrderInvoiceBindingSource.DataMember = "SnappMarketOrderInvoice";
            this.snappMarketOrderInvoiceBindingSource.DataSource = this.bindingSource;
            // 
            // lblAddressValue
            // 
            this.lblAddressValue.AutoHeight = false;
            this.lblAddressValue.BackColor = System.Drawing.Color.Transparent;
            this.lblAddressValue.BackgroundStyle.Class = "";
            this.lblAddressValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAddressValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "DeliverAddress", true));
            this.lblAddressValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddressValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblAddressValue.FormatString = null;
            this.lblAddressValue.Location = new System.Drawing.Point(7, 44);
            this.lblAddressValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblAddressValue.Name = "lblAddressValue";
            this.lblAddressValue.PlainText = "نشاني:";
            this.lblAddressValue.Required = false;
            this.lblAddressValue.Size = new System.Drawing.Size(417, 39);
            this.lblAddressValue.TabIndex = 23;
            this.lblAddressValue.Text = "نشاني:";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoHeight = false;
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.BackgroundStyle.Class = "";
            this.lblAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAddress.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblAddress.FormatString = null;
            this.lblAddress.Location = new System.Drawing.Point(434, 44);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.PlainText = "نشاني:";
            this.lblAddress.Required = false;
            this.lblAddress.Size = new System.Drawing.Size(139, 39);
            this.lblAddress.TabIndex = 22;
            this.lblAddress.Text = "نشاني:";
            // 
            // lblComment
            // 
            this.lblComment.AutoHeight = false;
            this.lblComment.BackColor = System.Drawing.Color.Transparent;
            this.lblComment.BackgroundStyle.Class = "";
            this.lblComment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblComment.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblComment.FormatString = null;
            this.lblComment.Location = new System.Drawing.Point(434, 5);
            this.lblComment.Margin = new System.Windows.Forms.Padding(0);
            this.lblComment.Name = "lblComment";
            this.lblComment.PlainText = "توضيحات:";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(139, 39);
            this.lblComment.TabIndex = 24;
            this.lblComment.Text = "توضيحات:";
            // 
            // lblPhone
            // 
            this.lblPhone.AutoHeight = false;
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.BackgroundStyle.Class = "";
            this.lblPhone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblPhone.FormatString = null;
            this.lblPhone.Location = new System.Drawing.Point(703, 44);
            this.lblPhone.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.PlainText = "تلفن:";
            this.lblPhone.Required = false;
            this.lblPhone.Size = new System.Drawing.Size(44, 39);
            this.lblPhone.TabIndex = 12;
            this.lblPhone.Text = "تلفن:";
            // 
            // lblPhoneValue
            // 
            this.lblPhoneValue.AutoHeight = false;
            this.lblPhoneValue.BackColor = System.Drawing.Color.Transparent;
            this.lblPhoneValue.BackgroundStyle.Class = "";
            this.lblPhoneValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPhoneValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "PartyPhone", true));
            this.lblPhoneValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhoneValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblPhoneValue.FormatString = null;
            this.lblPhoneValue.Location = new System.Drawing.Point(608, 44);
            this.lblPhoneValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhoneValue.Name = "lblPhoneValue";
            this.lblPhoneValue.PlainText = "تلفن:";
            this.lblPhoneValue.Required = false;
            this.lblPhoneValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPhoneValue.Size = new System.Drawing.Size(85, 39);
            this.lblPhoneValue.TabIndex = 13;
            this.lblPhoneValue.Text = "تلفن:";
            this.lblPhoneValue.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoHeight = false;
            this.lblCustomer.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomer.BackgroundStyle.Class = "";
            this.lblCustomer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCustomer.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblCustomer.FormatString = null;
            this.lblCustomer.Location = new System.Drawing.Point(992, 44);
            this.lblCustomer.Margin = new System.Windows.Forms.Padding(0);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.PlainText = "سفارش دهنده:";
            this.lblCustomer.Required = false;
            this.lblCustomer.Size = new System.Drawing.Size(78, 39);
            this.lblCustomer.TabIndex = 10;
            this.lblCustomer.Text = "سفارش دهنده:";
            // 
            // lblCustomerValue
            // 
            this.lblCustomerValue.AutoHeight = false;
            this.lblCustomerValue.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomerValue.BackgroundStyle.Class = "";
            this.lblCustomerValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCustomerValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "FullName", true));
            this.lblCustomerValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCustomerValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblCustomerValue.FormatString = null;
            this.lblCustomerValue.Location = new System.Drawing.Point(782, 44);
            this.lblCustomerValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblCustomerValue.Name = "lblCustomerValue";
            this.lblCustomerValue.PlainText = "سفارش دهنده:";
            this.lblCustomerValue.Required = false;
            this.lblCustomerValue.Size = new System.Drawing.Size(200, 39);
            this.lblCustomerValue.TabIndex = 11;
            this.lblCustomerValue.Text = "سفارش دهنده:";
            // 
            // lblOrderState
            // 
            this.lblOrderState.AutoHeight = false;
            this.lblOrderState.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderState.BackgroundStyle.Class = "";
            this.lblOrderState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrderState.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblOrderState.FormatString = null;
            this.lblOrderState.Location = new System.Drawing.Point(703, 5);
            this.lblOrderState.Margin = new System.Windows.Forms.Padding(0);
            this.lblOrderState.Name = "lblOrderState";
            this.lblOrderState.PlainText = "وضعيت:";
            this.lblOrderState.Required = false;
            this.lblOrderState.Size = new System.Drawing.Size(44, 39);
            this.lblOrderState.TabIndex = 0;
            this.lblOrderState.Text = "وضعيت:";
            // 
            // lblOrderStateValue
            // 
            this.lblOrderStateValue.AutoHeight = false;
            this.lblOrderStateValue.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderStateValue.BackgroundStyle.Class = "";
            this.lblOrderStateValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOrderStateValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "StateTitle", true));
            this.lblOrderStateValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrderStateValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblOrderStateValue.FormatString = null;
            this.lblOrderStateValue.Location = new System.Drawing.Point(608, 5);
            this.lblOrderStateValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblOrderStateValue.Name = "lblOrderStateValue";
            this.lblOrderStateValue.PlainText = "وضعيت سفارش";
            this.lblOrderStateValue.Required = false;
            this.lblOrderStateValue.Size = new System.Drawing.Size(85, 39);
            this.lblOrderStateValue.TabIndex = 14;
            this.lblOrderStateValue.Text = "وضعيت سفارش";
            // 
            // lblCodeOrder
            // 
            this.lblCodeOrder.AutoHeight = false;
            this.lblCodeOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblCodeOrder.BackgroundStyle.Class = "";
            this.lblCodeOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCodeOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodeOrder.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblCodeOrder.FormatString = null;
            this.lblCodeOrder.Location = new System.Drawing.Point(1185, 44);
            this.lblCodeOrder.Margin = new System.Windows.Forms.Padding(0);
            this.lblCodeOrder.Name = "lblCodeOrder";
            this.lblCodeOrder.PlainText = "كد:";
            this.lblCodeOrder.Required = false;
            this.lblCodeOrder.Size = new System.Drawing.Size(72, 39);
            this.lblCodeOrder.TabIndex = 14;
            this.lblCodeOrder.Text = "كد:";
            // 
            // lblCodeOrderValue
            // 
            this.lblCodeOrderValue.AutoHeight = false;
            this.lblCodeOrderValue.BackColor = System.Drawing.Color.Transparent;
            this.lblCodeOrderValue.BackgroundStyle.Class = "";
            this.lblCodeOrderValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCodeOrderValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "Code", true));
            this.lblCodeOrderValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCodeOrderValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblCodeOrderValue.FormatString = null;
            this.lblCodeOrderValue.Location = new System.Drawing.Point(1105, 44);
            this.lblCodeOrderValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblCodeOrderValue.Name = "lblCodeOrderValue";
            this.lblCodeOrderValue.PlainText = "كد سفارش:";
            this.lblCodeOrderValue.Required = false;
            this.lblCodeOrderValue.Size = new System.Drawing.Size(70, 39);
            this.lblCodeOrderValue.TabIndex = 15;
            this.lblCodeOrderValue.Text = "كد سفارش:";
            // 
            // lblNumberOrder
            // 
            this.lblNumberOrder.AutoHeight = false;
            this.lblNumberOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblNumberOrder.BackgroundStyle.Class = "";
            this.lblNumberOrder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNumberOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumberOrder.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblNumberOrder.FormatString = null;
            this.lblNumberOrder.Location = new System.Drawing.Point(1185, 5);
            this.lblNumberOrder.Margin = new System.Windows.Forms.Padding(0);
            this.lblNumberOrder.Name = "lblNumberOrder";
            this.lblNumberOrder.PlainText = "شماره:";
            this.lblNumberOrder.Required = false;
            this.lblNumberOrder.Size = new System.Drawing.Size(72, 39);
            this.lblNumberOrder.TabIndex = 25;
            this.lblNumberOrder.Text = "شماره:";
            // 
            // lblPackingPrice
            // 
            this.lblPackingPrice.AutoHeight = false;
            this.lblPackingPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPackingPrice.BackgroundStyle.Class = "";
            this.lblPackingPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackingPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPackingPrice.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblPackingPrice.FormatString = null;
            this.lblPackingPrice.Location = new System.Drawing.Point(1185, 83);
            this.lblPackingPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblPackingPrice.Name = "lblPackingPrice";
            this.lblPackingPrice.PlainText = "هزينه بسته\u200Cبندي:";
            this.lblPackingPrice.Required = false;
            this.lblPackingPrice.Size = new System.Drawing.Size(72, 40);
            this.lblPackingPrice.TabIndex = 26;
            this.lblPackingPrice.Text = "هزينه بسته\u200Cبندي:";
            // 
            // lblPackingPriceValue
            // 
            this.lblPackingPriceValue.AutoHeight = false;
            this.lblPackingPriceValue.BackColor = System.Drawing.Color.Transparent;
            this.lblPackingPriceValue.BackgroundStyle.Class = "";
            this.lblPackingPriceValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPackingPriceValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.HeaderBindingSource, "PackingPriceRial", true));
            this.lblPackingPriceValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPackingPriceValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblPackingPriceValue.FormatString = "N0";
            this.lblPackingPriceValue.Location = new System.Drawing.Point(1105, 83);
            this.lblPackingPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblPackingPriceValue.Name = "lblPackingPriceValue";
            this.lblPackingPriceValue.PlainText = " بسته\u200Cبندي";
            this.lblPackingPriceValue.Required = false;
            this.lblPackingPriceValue.Size = new System.Drawing.Size(70, 40);
            this.lblPackingPriceValue.TabIndex = 27;
            this.lblPackingPriceValue.Text = " بسته\u200Cبندي";
            // 
            // lblNumberOrderValue
            // 
            this.lblNumberOrderValue.AutoHeight = false;
            this.lblNumberOrderValue.BackColor = System.Drawing.Color.Transparent;
            this.lblNumberOrderValue.BackgroundStyle.Class = "";
            this.lblNumberOrderValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNumberOrderValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.HeaderBindingSource, "Number", true));
            this.lblNumberOrderValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumberOrderValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblNumberOrderValue.FormatString = null;
            this.lblNumberOrderValue.Location = new System.Drawing.Point(1105, 5);
            this.lblNumberOrderValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblNumberOrderValue.Name = "lblNumberOrderValue";
            this.lblNumberOrderValue.PlainText = "شماره:";
            this.lblNumberOrderValue.Required = false;
            this.lblNumberOrderValue.Size = new System.Drawing.Size(70, 39);
            this.lblNumberOrderValue.TabIndex = 28;
            this.lblNumberOrderValue.Text = "شماره:";
            // 
            // lblDeliveryPrice
            // 
            this.lblDeliveryPrice.AutoHeight = false;
            this.lblDeliveryPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblDeliveryPrice.BackgroundStyle.Class = "";
            this.lblDeliveryPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDeliveryPrice.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblDeliveryPrice.FormatString = null;
            this.lblDeliveryPrice.Location = new System.Drawing.Point(992, 83);
            this.lblDeliveryPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeliveryPrice.Name = "lblDeliveryPrice";
            this.lblDeliveryPrice.PlainText = " هزينه ارسال:";
            this.lblDeliveryPrice.Required = false;
            this.lblDeliveryPrice.Size = new System.Drawing.Size(78, 40);
            this.lblDeliveryPrice.TabIndex = 29;
            this.lblDeliveryPrice.Text = " هزينه ارسال:";
            // 
            // lblDeliveryPriceValue
            // 
            this.lblDeliveryPriceValue.AutoHeight = false;
            this.lblDeliveryPriceValue.BackColor = System.Drawing.Color.Transparent;
            this.lblDeliveryPriceValue.BackgroundStyle.Class = "";
            this.lblDeliveryPriceValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDeliveryPriceValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.HeaderBindingSource, "DeliveryPriceRial", true));
            this.lblDeliveryPriceValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDeliveryPriceValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblDeliveryPriceValue.FormatString = "N0";
            this.lblDeliveryPriceValue.Location = new System.Drawing.Point(782, 83);
            this.lblDeliveryPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeliveryPriceValue.Name = "lblDeliveryPriceValue";
            this.lblDeliveryPriceValue.PlainText = "هزينه ارسال";
            this.lblDeliveryPriceValue.Required = false;
            this.lblDeliveryPriceValue.Size = new System.Drawing.Size(200, 40);
            this.lblDeliveryPriceValue.TabIndex = 30;
            this.lblDeliveryPriceValue.Text = "هزينه ارسال";
            // 
            // lblProductsTotalPriceRial
            // 
            this.lblProductsTotalPriceRial.AutoHeight = false;
            this.lblProductsTotalPriceRial.BackColor = System.Drawing.Color.Transparent;
            this.lblProductsTotalPriceRial.BackgroundStyle.Class = "";
            this.lblProductsTotalPriceRial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductsTotalPriceRial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductsTotalPriceRial.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblProductsTotalPriceRial.FormatString = null;
            this.lblProductsTotalPriceRial.Location = new System.Drawing.Point(703, 83);
            this.lblProductsTotalPriceRial.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductsTotalPriceRial.Name = "lblProductsTotalPriceRial";
            this.lblProductsTotalPriceRial.PlainText = "جمع مبلغ:";
            this.lblProductsTotalPriceRial.Required = false;
            this.lblProductsTotalPriceRial.Size = new System.Drawing.Size(44, 40);
            this.lblProductsTotalPriceRial.TabIndex = 31;
            this.lblProductsTotalPriceRial.Text = "جمع مبلغ:";
            // 
            // lblProductsTotalPriceRialValue
            // 
            this.lblProductsTotalPriceRialValue.AutoHeight = false;
            this.lblProductsTotalPriceRialValue.BackColor = System.Drawing.Color.Transparent;
            this.lblProductsTotalPriceRialValue.BackgroundStyle.Class = "";
            this.lblProductsTotalPriceRialValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProductsTotalPriceRialValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.HeaderBindingSource, "ProductsTotalPriceRial", true));
            this.lblProductsTotalPriceRialValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductsTotalPriceRialValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblProductsTotalPriceRialValue.FormatString = "N0";
            this.lblProductsTotalPriceRialValue.Location = new System.Drawing.Point(608, 83);
            this.lblProductsTotalPriceRialValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblProductsTotalPriceRialValue.Name = "lblProductsTotalPriceRialValue";
            this.lblProductsTotalPriceRialValue.PlainText = "جمع مبلغ";
            this.lblProductsTotalPriceRialValue.Required = false;
            this.lblProductsTotalPriceRialValue.Size = new System.Drawing.Size(85, 40);
            this.lblProductsTotalPriceRialValue.TabIndex = 32;
            this.lblProductsTotalPriceRialValue.Text = "جمع مبلغ";
            // 
            // lblTimeValue
            // 
            this.lblTimeValue.AutoHeight = false;
            this.lblTimeValue.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeValue.BackgroundStyle.Class = "";
            this.lblTimeValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTimeValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.HeaderBindingSource, "OrderDate", true));
            this.lblTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTimeValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblTimeValue.FormatString = "yyyy/MM/dd HH:mm";
            this.lblTimeValue.Location = new System.Drawing.Point(782, 5);
            this.lblTimeValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTimeValue.Name = "lblTimeValue";
            this.lblTimeValue.PlainText = "زمان ثبت سفارش:";
            this.lblTimeValue.Required = false;
            this.lblTimeValue.Size = new System.Drawing.Size(200, 39);
            this.lblTimeValue.TabIndex = 13;
            this.lblTimeValue.Text = "زمان ثبت سفارش:";
            // 
            // lblTime
            // 
            this.lblTime.AutoHeight = false;
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.BackgroundStyle.Class = "";
            this.lblTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTime.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblTime.FormatString = null;
            this.lblTime.Location = new System.Drawing.Point(992, 5);
            this.lblTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime.Name = "lblTime";
            this.lblTime.PlainText = "زمان ثبت سفارش:";
            this.lblTime.Required = false;
            this.lblTime.Size = new System.Drawing.Size(78, 39);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "زمان ثبت سفارش:";
            // 
            // lblTotalPriceRial
            // 
            this.lblTotalPriceRial.AutoHeight = false;
            this.lblTotalPriceRial.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPriceRial.BackgroundStyle.Class = "";
            this.lblTotalPriceRial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalPriceRial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalPriceRial.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblTotalPriceRial.FormatString = null;
            this.lblTotalPriceRial.Location = new System.Drawing.Point(437, 86);
            this.lblTotalPriceRial.Name = "lblTotalPriceRial";
            this.lblTotalPriceRial.PlainText = "جمع مبلغ با بسته\u200Cبندي و ارسال:";
            this.lblTotalPriceRial.Required = false;
            this.lblTotalPriceRial.Size = new System.Drawing.Size(133, 34);
            this.lblTotalPriceRial.TabIndex = 33;
            this.lblTotalPriceRial.Text = "جمع مبلغ با بسته\u200Cبندي و ارسال:";
            // 
            // lblTotalPriceRialValue
            // 
            this.lblTotalPriceRialValue.AutoHeight = false;
            this.lblTotalPriceRialValue.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPriceRialValue.BackgroundStyle.Class = "";
            this.lblTotalPriceRialValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblTotalPriceRialValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.HeaderBindingSource, "TotalPriceRial", true));
            this.lblTotalPriceRialValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTotalPriceRialValue.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblTotalPriceRialValue.FormatString = "N0";
            this.lblTotalPriceRialValue.Location = new System.Drawing.Point(10, 86);
            this.lblTotalPriceRialValue.Name = "lblTotalPriceRialValue";
            this.lblTotalPriceRialValue.PlainText = "جمع مبلغ با بسته\u200Cبندي و ارسال";
            this.lblTotalPriceRialValue.Required = false;
            this.lblTotalPriceRialValue.Size = new System.Drawing.Size(411, 34);
            this.lblTotalPriceRialValue.TabIndex = 34;
            this.lblTotalPriceRialValue.Text = "جمع مبلغ با بسته\u200Cبندي و ارسال";
            // 
            // UCSanppMarketOrderInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "UCSanppMarketOrderInvoice";
            this.Size = new System.Drawing.Size(1300, 700);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sgToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSnappInvoiceOrderItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snappMarketOrderInvoiceItemBindingSource)).EndInit();
            this.pnlOrderHeader.ResumeLayout(false);
            this.tpnMid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HeaderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snappMarketOrderInvoiceBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
