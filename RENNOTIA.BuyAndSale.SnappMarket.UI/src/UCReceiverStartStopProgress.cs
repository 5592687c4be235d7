/*
 * A wait panel shown while an order receiver starts or stops. The user cannot close it; only its
 * owner can. The constructor picks the title and message from isStart and puts providerName into
 * the message. OnPanelClosing cancels every close until Close sets _allowClose. The message label
 * is taken out of the ordinary themed labels and given to a centering theme style instead.
 */
namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    using RENNOTIA.BasicData.SalesBasicData.Common;
    using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
    using RENNOTIA.BuyAndSale.InvoiceManagement.Common.TransferManagement;
    using RENNOTIA.BuyAndSale.SnappMarket.Common;
    using RENNOTIA.Controls;
    using RENNOTIA.Controls.Panels;
    using RENNOTIA.Controls.UI;
    using RENNOTIA.Framework.Service;
    using RENNOTIA.Framework.UI;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using RENNOTIA.Controls.SearchControl;
    using Janus.Windows.GridEX.EditControls;
    using Janus.Windows.GridEX;
    using RENNOTIA.Framework.Domain;
    using RENNOTIA.BuyAndSale.InvoiceManagement.Common.OrderManagement;

    public class UCReceiverStartStopProgress : SgDefaultThemedBaseShellPanel
    {
        /// <summary>
        /// Stays false from construction until Close is called; OnPanelClosing checks it.
        /// </summary>
        private bool _allowClose;

        private System.ComponentModel.IContainer components;
        private SgLabel lblMessage;
        private SgPanel sgPanel1;

        public UCReceiverStartStopProgress(string providerName, bool isStart)
        {
            this.InitializeComponent();

            _allowClose = false;

            // When isStart is true the start texts are used, otherwise the stop texts. A null
            // providerName becomes empty in the string concatenation.
            if (isStart)
            {
                this.Text = "در حال راه\u200Cاندازي دريافت\u200Cكننده";
                lblMessage.Text = "لطفاً منتظر بمانيد، دريافت\u200Cكننده " + providerName + " در حال راه\u200Cاندازي است...";
            }
            else
            {
                this.Text = "در حال توقف دريافت\u200Cكننده";
                lblMessage.Text = "لطفاً منتظر بمانيد، دريافت\u200Cكننده " + providerName + " در حال توقف است...";
            }
        }

        /// <summary>
        /// Takes lblMessage out of the base label list by reference, so it is not themed as an
        /// ordinary label. It is themed through CentersLabels instead.
        /// </summary>
        public override SgLabel[] SgLabels => base.SgLabels.Where(l => !ReferenceEquals(l, lblMessage)).ToArray();

        /// <summary>
        /// The attribute gives this list the "SgLabelTextCenter" theme style, which applies only to
        /// lblMessage.
        /// </summary>
        [RENNOTIA.Framework.UI.Theme.ThemeableAttribute("SgLabelTextCenter")]
        public SgLabel[] CentersLabels => new SgLabel[]
        {
            lblMessage,
        };

        /// <summary>
        /// Any close request while the flag is false is cancelled. The base handler still runs,
        /// with Cancel already set.
        /// </summary>
        public override void OnPanelClosing(CancelEventArgs e)
        {
            if (!_allowClose)
            {
                e.Cancel = true;
            }
            base.OnPanelClosing(e);
        }

        /// <summary>
        /// The flag is set before base.Close, so OnPanelClosing no longer cancels this close.
        /// </summary>
        public override void Close()
        {
            _allowClose = true;
            base.Close();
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
            this.lblMessage = new SgLabel();
            this.sgPanel1 = new SgPanel();
            this.sgPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AutoHeight = false;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.BackgroundStyle.Class = "";
            this.lblMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblMessage.FormatString = null;
            this.lblMessage.Location = new System.Drawing.Point(9, 5);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.PlainText = "لطفا منتظر بمانيد، دريافت\u200Cكننده در حال توقف است...";
            this.lblMessage.Required = false;
            this.lblMessage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblMessage.Size = new System.Drawing.Size(332, 40);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "لطفا منتظر بمانيد، دريافت\u200Cكننده در حال توقف است...";
            this.lblMessage.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // sgPanel1
            // 
            this.sgPanel1.BackColor1 = System.Drawing.Color.FromArgb(247, 249, 255);
            this.sgPanel1.BackColor2 = System.Drawing.Color.FromArgb(175, 210, 255);
            this.sgPanel1.Controls.Add(this.lblMessage);
            this.sgPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sgPanel1.Location = new System.Drawing.Point(0, 0);
            this.sgPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.sgPanel1.Name = "sgPanel1";
            this.sgPanel1.Padding = new System.Windows.Forms.Padding(9, 5, 9, 5);
            this.sgPanel1.Size = new System.Drawing.Size(350, 50);
            this.sgPanel1.TabIndex = 1;
            // 
            // UCReceiverStartStopProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sgPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "UCReceiverStartStopProgress";
            this.Size = new System.Drawing.Size(350, 50);
            this.sgPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
