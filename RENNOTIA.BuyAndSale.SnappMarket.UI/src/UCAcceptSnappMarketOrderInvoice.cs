/*
 * Shows one order fetched by id in a small dialog and lets the user confirm preparation and
 * courier-arrival minutes before accepting it through a management service. The constructor loads
 * the data set, takes its single row and decides from the order state whether it is read-only;
 * Init then enables the controls and pre-fills the preparation time. The two numeric boxes bind
 * through bsHeader, then SnappMarketOrderInvoiceBindingSource, then bindingSource, down to the
 * data set. Send commits those bindings and passes the whole data set to AcceptOrder; the dialog
 * closes only after a successful accept or on cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Controls;
using RENNOTIA.Controls.Panels;
using RENNOTIA.Controls.UI;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Service;
using Binding = System.Windows.Forms.Binding;
using CheckBox = System.Windows.Forms.CheckBox;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
  public class UCAcceptSnappMarketOrderInvoice : SgDefaultThemedBaseShellPanel, IShellDefaultButtonProvider
  {
    /// <summary>
    /// Root data source for all three binding sources and the object handed to AcceptOrder.
    /// </summary>
    private readonly DsSnappMarketOrderInvoice DsOrder;
    /// <summary>
    /// The only row of DsOrder; Init reads its state, expedition type and items and writes
    /// RiderPickupTime into it.
    /// </summary>
    private readonly SnappMarketOrderInvoiceRow Order;
    /// <summary>
    /// Set once in the constructor; when true, both numeric boxes and the send button are disabled.
    /// </summary>
    private readonly bool Readonly;
    public UCAcceptSnappMarketOrderInvoice(Int32 id)
    {
      this.InitializeComponent();
      this.Text = "تاييد سفارش";
      ISnappMarketOrderInvoiceBusiness bl = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>();
      // A null result is turned into the same IDNotFound error as a wrong row count by the check
      // below.
      this.DsOrder = bl.FetchByID(id, true);
      // Exactly one order row must come back for the id.
      if(this.DsOrder == null || this.DsOrder.SnappMarketOrderInvoice.Count != 1)
        throw new SgException(FrameworkMessages.IDNotFound);
      // Replaces the design-time type placeholder with the live data set, so the chained sources
      // resolve to its SnappMarketOrderInvoice table.
      this.bindingSource.DataSource = this.DsOrder;
      this.Order = this.DsOrder.SnappMarketOrderInvoice[0];
      // The order can be edited and sent only in the AckReceived, Pack, FinalPicked and Picked states.
      this.Readonly = this.Order.State != SnappMarketOrderInvoiceState.AckReceived && this.Order.State != SnappMarketOrderInvoiceState.Pack &&
        this.Order.State != SnappMarketOrderInvoiceState.FinalPicked && this.Order.State != SnappMarketOrderInvoiceState.Picked;

      // Must run last because Init reads both Order and Readonly.
      this.Init();
    }

    public Button AcceptButton => this.btnSend;

    public Button CancelButton => this.btnCancel;

    private void Init()
    {
      this.numRiderPickupTime.Enabled = !this.Readonly;
      // Courier arrival time is editable only for orders of the DELIVERY expedition type.
      this.numDeliveryTime.Enabled = this.Readonly == false && this.Order.ExpeditionType == SnappMarketOrderInvoiceExpeditionType.DELIVERY;
      this.btnSend.Enabled = this.Readonly == false;
      if(this.Readonly == false)
      {
        Int32 cnt = this.Order.SnappMarketOrderInvoiceItems.Length;
        // Estimates preparation time at 1.5 minutes per item, rounded up: 3 items give 4.5, shown
        // as 5; no items give 0. It replaces any stored value each time an editable order is
        // opened.
        this.Order.RiderPickupTime = (Int32?)Math.Ceiling(cnt * 1.5);
      }
    }

    private void btnSend_Click(System.Object sender, EventArgs e)
    {
      // Commits pending edits from the bound fields into the data set so that the last typed
      // values are sent.
      this.BindingSourceEndEdit();
      // On failure the dialog stays open so the user can retry.
      if(ServiceFactory.Create<ISnappMarketOrderManagementService>().AcceptOrder(this.DsOrder, out SgMessage message) == false)
        return;
      // Falls back to the default success text when the service returns no message.
      SgMessageBox.Show(message ?? SnappMarketUIMessage.OrderAcceptedSuccessfully);
      this.Close();
    }

    private void BindingSourceEndEdit()
    {
      // Commits from the innermost source outward, starting with bsHeader, which the numeric boxes
      // bind to.
      this.bsHeader.EndEdit();
      this.SnappMarketOrderInvoiceBindingSource.EndEdit();
      this.bindingSource.EndEdit();
    }

    private void btnCancel_Click(System.Object sender, EventArgs e)
    {
      // Closes without calling the service.
      this.Close();
    }

    /// <summary>
    /// The components container owns the three binding sources, so disposing it releases them too.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (this.components != null))
        this.components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private SgPanel sgPanel1;
    private SgPanel pnlButton;
    private SgButton btnSend;
    private SgButton btnCancel;
    private SgLabel lblRiderPickupTime;
    private SgLabel lblDeliveryTime;
    private BindingSource bindingSource;
    private BindingSource SnappMarketOrderInvoiceBindingSource;
    /// <summary>
    /// Both numeric boxes bind to this source; it reads from SnappMarketOrderInvoiceBindingSource,
    /// which selects the SnappMarketOrderInvoice table of bindingSource.
    /// </summary>
    private SgBindingSource bsHeader;
    /// <summary>
    /// Bound to AcceptDeliveryTime and accepts digits only, as a 32-bit integer.
    /// </summary>
    private SgNumericTextbox numDeliveryTime;
    /// <summary>
    /// Bound to RiderPickupTime, so it shows the value Init pre-fills.
    /// </summary>
    private SgNumericTextbox numRiderPickupTime;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.sgPanel1 = new RENNOTIA.Controls.SgPanel();
      this.numDeliveryTime = new RENNOTIA.Controls.SgNumericTextbox();
      this.bsHeader = new RENNOTIA.Controls.SgBindingSource(this.components);
      this.SnappMarketOrderInvoiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.numRiderPickupTime = new RENNOTIA.Controls.SgNumericTextbox();
      this.lblRiderPickupTime = new RENNOTIA.Controls.SgLabel();
      this.lblDeliveryTime = new RENNOTIA.Controls.SgLabel();
      this.pnlButton = new RENNOTIA.Controls.SgPanel();
      this.btnSend = new RENNOTIA.Controls.SgButton();
      this.btnCancel = new RENNOTIA.Controls.SgButton();
      this.sgPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bsHeader)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SnappMarketOrderInvoiceBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      this.pnlButton.SuspendLayout();
      this.SuspendLayout();
      // 
      // sgPanel1
      // 
      this.sgPanel1.BackColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
      this.sgPanel1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
      this.sgPanel1.Controls.Add(this.numDeliveryTime);
      this.sgPanel1.Controls.Add(this.numRiderPickupTime);
      this.sgPanel1.Controls.Add(this.lblRiderPickupTime);
      this.sgPanel1.Controls.Add(this.lblDeliveryTime);
      this.sgPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sgPanel1.Location = new System.Drawing.Point(0, 0);
      this.sgPanel1.Name = "sgPanel1";
      this.sgPanel1.Size = new System.Drawing.Size(241, 123);
      this.sgPanel1.TabIndex = 0;
      // 
      // numDeliveryTime
      // 
      this.numDeliveryTime.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsHeader, "AcceptDeliveryTime", true));
      this.numDeliveryTime.FormatString = "#,0.";
      this.numDeliveryTime.Location = new System.Drawing.Point(8, 46);
      this.numDeliveryTime.Name = "numDeliveryTime";
      this.numDeliveryTime.Size = new System.Drawing.Size(75, 31);
      this.numDeliveryTime.TabIndex = 13;
      this.numDeliveryTime.Text = "0";
      this.numDeliveryTime.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
      this.numDeliveryTime.ValidChars = "0123456789";
      this.numDeliveryTime.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
      // 
      // bsHeader
      // 
      this.bsHeader.DataSource = this.SnappMarketOrderInvoiceBindingSource;
      // 
      // SnappMarketOrderInvoiceBindingSource
      // 
      this.SnappMarketOrderInvoiceBindingSource.DataMember = "SnappMarketOrderInvoice";
      this.SnappMarketOrderInvoiceBindingSource.DataSource = this.bindingSource;
      // 
      // bindingSource
      // 
      this.bindingSource.DataSource = typeof(RENNOTIA.BuyAndSale.SnappMarket.Common.DsSnappMarketOrderInvoice);
      this.bindingSource.Position = 0;
      // 
      // numRiderPickupTime
      // 
      this.numRiderPickupTime.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsHeader, "RiderPickupTime", true));
      this.numRiderPickupTime.FormatString = "#,0.";
      this.numRiderPickupTime.Location = new System.Drawing.Point(7, 9);
      this.numRiderPickupTime.Name = "numRiderPickupTime";
      this.numRiderPickupTime.Size = new System.Drawing.Size(75, 31);
      this.numRiderPickupTime.TabIndex = 12;
      this.numRiderPickupTime.Text = "0";
      this.numRiderPickupTime.ValidChars = "0123456789";
      this.numRiderPickupTime.ValueType = Janus.Windows.GridEX.NumericEditValueType.Int32;
      // 
      // lblRiderPickupTime
      // 
      this.lblRiderPickupTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblRiderPickupTime.AutoHeight = false;
      this.lblRiderPickupTime.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.lblRiderPickupTime.BackgroundStyle.Class = "";
      this.lblRiderPickupTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblRiderPickupTime.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
      this.lblRiderPickupTime.FormatString = null;
      this.lblRiderPickupTime.Location = new System.Drawing.Point(89, 9);
      this.lblRiderPickupTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.lblRiderPickupTime.Name = "lblRiderPickupTime";
      this.lblRiderPickupTime.PlainText = "زمان آماده\u200Cسازي سفارش (دقيقه):";
      this.lblRiderPickupTime.Required = false;
      this.lblRiderPickupTime.Size = new System.Drawing.Size(141, 31);
      this.lblRiderPickupTime.TabIndex = 8;
      this.lblRiderPickupTime.Text = "زمان آماده\u200Cسازي سفارش (دقيقه):";
      // 
      // lblDeliveryTime
      // 
      this.lblDeliveryTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lblDeliveryTime.AutoHeight = false;
      this.lblDeliveryTime.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.lblDeliveryTime.BackgroundStyle.Class = "";
      this.lblDeliveryTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lblDeliveryTime.CausesValidation = false;
      this.lblDeliveryTime.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
      this.lblDeliveryTime.FormatString = null;
      this.lblDeliveryTime.Location = new System.Drawing.Point(89, 46);
      this.lblDeliveryTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.lblDeliveryTime.Name = "lblDeliveryTime";
      this.lblDeliveryTime.PaddingBottom = 1;
      this.lblDeliveryTime.PaddingLeft = 1;
      this.lblDeliveryTime.PaddingRight = 1;
      this.lblDeliveryTime.PaddingTop = 1;
      this.lblDeliveryTime.PlainText = "زمان رسيدن پيك (دقيقه):";
      this.lblDeliveryTime.Required = false;
      this.lblDeliveryTime.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.lblDeliveryTime.Size = new System.Drawing.Size(141, 31);
      this.lblDeliveryTime.TabIndex = 9;
      this.lblDeliveryTime.Text = "زمان رسيدن پيك (دقيقه):";
      // 
      // pnlButton
      // 
      this.pnlButton.BackColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
      this.pnlButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
      this.pnlButton.Controls.Add(this.btnSend);
      this.pnlButton.Controls.Add(this.btnCancel);
      this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlButton.Location = new System.Drawing.Point(0, 83);
      this.pnlButton.Name = "pnlButton";
      this.pnlButton.Size = new System.Drawing.Size(241, 40);
      this.pnlButton.TabIndex = 3;
      // 
      // btnSend
      // 
      this.btnSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnSend.Behavior = RENNOTIA.Controls.ButtonType.Submit;
      this.btnSend.Location = new System.Drawing.Point(89, 6);
      this.btnSend.Name = "btnSend";
      this.btnSend.Size = new System.Drawing.Size(75, 28);
      this.btnSend.TabIndex = 0;
      this.btnSend.Text = "ارسال";
      this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnCancel.Behavior = RENNOTIA.Controls.ButtonType.Cancel;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(7, 6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 28);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "انصراف";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // UCAcceptSnappMarketOrderInvoice
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 24F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlButton);
      this.Controls.Add(this.sgPanel1);
      this.Name = "UCAcceptSnappMarketOrderInvoice";
      this.Size = new System.Drawing.Size(241, 123);
      this.sgPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bsHeader)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SnappMarketOrderInvoiceBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      this.pnlButton.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
