/*
 * Shows whether the online order receiver service is running and lets the user start or stop it.
 * The constructor gets the service from ServiceFactory and draws its current state at once. Each
 * button handler shows a wait panel in the main area, awaits Start or Stop, and then in a finally
 * block closes that panel and redraws the state. GetReceiversStatus is the one place that keeps
 * the images, the status text and the two buttons in line with the service's IsRunning flag.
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
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using RENNOTIA.Controls.SearchControl;
    using Janus.Windows.GridEX.EditControls;
    using Janus.Windows.GridEX;
    using RENNOTIA.Framework.Domain;
    using RENNOTIA.BuyAndSale.InvoiceManagement.Common.OrderManagement;
    using System.IO;

    public class UCOnlineOrderReceiversStatus : SgDefaultThemedBaseShellPanel
    {
        /// <summary>
        /// Assigned once in the constructor. Both click handlers and GetReceiversStatus read it.
        /// </summary>
        ISnappMarketOrderReceiverService SnappMarketOrderReceiverService;

        private System.ComponentModel.IContainer components;
        private SgLabel lblOnlienOrderService;
        private SgPanel sgPanel1;
        private SgPictureBox pbSnappMarket;
        private SgPictureBox pbSnappMarketReceiversStatus;
        private SgLabel lblSnappMarketReceiversStatus;
        private SgButton btnSnappMatketReceiverStop;
        private SgButton btnSnappMatketReceiverStart;

        public UCOnlineOrderReceiversStatus()
        {
            this.InitializeComponent();
            this.Text = SnappMarketUIMessage.OnlienOrderService.Title;
            // This must come before GetReceiversStatus on the next line, which reads IsRunning
            // from this field.
            SnappMarketOrderReceiverService = ServiceFactory.Create<ISnappMarketOrderReceiverService>();
            GetReceiversStatus();
        }

        /// <summary>
        /// An exception from Start is not caught here. The finally block still closes the wait
        /// panel and redraws the state, and then the exception leaves this async void handler.
        /// </summary>
        private async void btnSnappMatketReceiverStart_Click(object sender, EventArgs e)
        {
            //در حال راه‌اندازي سرويس دريافت خودكار سفارش از اسنپ‌ماركت
            UCReceiverStartStopProgress progress = new UCReceiverStartStopProgress(SnappMarketUIMessage.SnappMarket.Title, true);
            // The wait panel is shown before the await, so it is on screen for the whole Start
            // call.
            ServiceManager.ShellService.ShowControlInMainArea(progress, true, false);
            WindowManager.RestorePaintings();

            try
            {
                await SnappMarketOrderReceiverService.Start();
            }
            finally
            {
                // Close on the wait panel sets its own flag first. Without that flag, the panel
                // cancels every request to close it.
                progress.Close();
                // The state is read again from IsRunning rather than assumed from the button
                // pressed, so a failed start still shows the stopped state.
                GetReceiversStatus();
            }
        }

        /// <summary>
        /// Works like the start handler, but awaits Stop and tells the wait panel it is stopping.
        /// </summary>
        private async void btnSnappMatketReceiverStop_Click(object sender, EventArgs e)
        {
            //در حال توقف سرويس دريافت خودكار سفارش از اسنپ‌ماركت
            UCReceiverStartStopProgress progress = new UCReceiverStartStopProgress(SnappMarketUIMessage.SnappMarket.Title, false);
            ServiceManager.ShellService.ShowControlInMainArea(progress, true, false);
            WindowManager.RestorePaintings();

            try
            {
                await SnappMarketOrderReceiverService.Stop();
            }
            finally
            {
                progress.Close();
                GetReceiversStatus();
            }
        }

        /// <summary>
        /// In each state exactly one of the two buttons is enabled, so the user can only ask for
        /// the opposite of the current state. The images and label text switch together with the
        /// buttons.
        /// </summary>
        private void GetReceiversStatus()
        {
            if (SnappMarketOrderReceiverService.IsRunning)
            {
                pbSnappMarket.Image = Resource.SnappMarketStart;
                pbSnappMarketReceiversStatus.Image = Resource.StartwebService;
                lblSnappMarketReceiversStatus.Text = "در حال دريافت سفارش آنلاين";
                btnSnappMatketReceiverStart.Enabled = false;
                btnSnappMatketReceiverStop.Enabled = true;
            }
            else
            {
                pbSnappMarket.Image = Resource.SnappMarketStop;
                pbSnappMarketReceiversStatus.Image = Resource.StopWebService;
                lblSnappMarketReceiversStatus.Text = "توقف دريافت سفارش آنلاين";
                btnSnappMatketReceiverStart.Enabled = true;
                btnSnappMatketReceiverStop.Enabled = false;
            }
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
            this.lblOnlienOrderService = new SgLabel();
            this.sgPanel1 = new SgPanel();
            this.btnSnappMatketReceiverStop = new SgButton();
            this.btnSnappMatketReceiverStart = new SgButton();
            this.pbSnappMarketReceiversStatus = new SgPictureBox();
            this.pbSnappMarket = new SgPictureBox();
            this.lblSnappMarketReceiversStatus = new SgLabel();
            this.sgPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSnappMarketReceiversStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSnappMarket)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOnlienOrderService
            // 
            this.lblOnlienOrderService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOnlienOrderService.AutoHeight = false;
            this.lblOnlienOrderService.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlienOrderService.BackgroundStyle.Class = "";
            this.lblOnlienOrderService.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOnlienOrderService.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblOnlienOrderService.FormatString = null;
            this.lblOnlienOrderService.Location = new System.Drawing.Point(295, 10);
            this.lblOnlienOrderService.Name = "lblOnlienOrderService";
            this.lblOnlienOrderService.PlainText = "سرويس سفارش آنلاين:";
            this.lblOnlienOrderService.Required = false;
            this.lblOnlienOrderService.Size = new System.Drawing.Size(110, 31);
            this.lblOnlienOrderService.TabIndex = 0;
            this.lblOnlienOrderService.Text = "سرويس سفارش آنلاين:";
            // 
            // sgPanel1
            // 
            this.sgPanel1.BackColor1 = System.Drawing.Color.FromArgb(247, 249, 255);
            this.sgPanel1.BackColor2 = System.Drawing.Color.FromArgb(175, 210, 255);
            this.sgPanel1.Controls.Add(this.btnSnappMatketReceiverStop);
            this.sgPanel1.Controls.Add(this.btnSnappMatketReceiverStart);
            this.sgPanel1.Controls.Add(this.pbSnappMarketReceiversStatus);
            this.sgPanel1.Controls.Add(this.pbSnappMarket);
            this.sgPanel1.Controls.Add(this.lblOnlienOrderService);
            this.sgPanel1.Controls.Add(this.lblSnappMarketReceiversStatus);
            this.sgPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sgPanel1.Location = new System.Drawing.Point(0, 0);
            this.sgPanel1.Name = "sgPanel1";
            this.sgPanel1.Size = new System.Drawing.Size(425, 90);
            this.sgPanel1.TabIndex = 1;
            // 
            // btnSnappMatketReceiverStop
            // 
            this.btnSnappMatketReceiverStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSnappMatketReceiverStop.Behavior = RENNOTIA.Controls.ButtonType.Cancel;
            this.btnSnappMatketReceiverStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSnappMatketReceiverStop.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.btnSnappMatketReceiverStop.Location = new System.Drawing.Point(5, 52);
            this.btnSnappMatketReceiverStop.Name = "btnSnappMatketReceiverStop";
            this.btnSnappMatketReceiverStop.Size = new System.Drawing.Size(75, 28);
            this.btnSnappMatketReceiverStop.TabIndex = 5;
            this.btnSnappMatketReceiverStop.Text = "توقف";
            this.btnSnappMatketReceiverStop.Click += new System.EventHandler(this.btnSnappMatketReceiverStop_Click);
            // 
            // btnSnappMatketReceiverStart
            // 
            this.btnSnappMatketReceiverStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSnappMatketReceiverStart.Behavior = RENNOTIA.Controls.ButtonType.Cancel;
            this.btnSnappMatketReceiverStart.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSnappMatketReceiverStart.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.btnSnappMatketReceiverStart.Location = new System.Drawing.Point(82, 52);
            this.btnSnappMatketReceiverStart.Name = "btnSnappMatketReceiverStart";
            this.btnSnappMatketReceiverStart.Size = new System.Drawing.Size(75, 28);
            this.btnSnappMatketReceiverStart.TabIndex = 4;
            this.btnSnappMatketReceiverStart.Text = "شروع";
            this.btnSnappMatketReceiverStart.Click += new System.EventHandler(this.btnSnappMatketReceiverStart_Click);
            // 
            // pbSnappMarketReceiversStatus
            // 
            this.pbSnappMarketReceiversStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSnappMarketReceiversStatus.Image = Resource.StopWebService;
            this.pbSnappMarketReceiversStatus.Location = new System.Drawing.Point(295, 54);
            this.pbSnappMarketReceiversStatus.Name = "pbSnappMarketReceiversStatus";
            this.pbSnappMarketReceiversStatus.Size = new System.Drawing.Size(24, 24);
            this.pbSnappMarketReceiversStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbSnappMarketReceiversStatus.TabIndex = 2;
            this.pbSnappMarketReceiversStatus.TabStop = false;
            // 
            // pbSnappMarket
            // 
            this.pbSnappMarket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSnappMarket.Image = Resource.SnappMarketStop;
            this.pbSnappMarket.Location = new System.Drawing.Point(335, 46);
            this.pbSnappMarket.Name = "pbSnappMarket";
            this.pbSnappMarket.Size = new System.Drawing.Size(70, 40);
            this.pbSnappMarket.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbSnappMarket.TabIndex = 1;
            this.pbSnappMarket.TabStop = false;
            // 
            // lblSnappMarketReceiversStatus
            // 
            this.lblSnappMarketReceiversStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSnappMarketReceiversStatus.AutoHeight = false;
            this.lblSnappMarketReceiversStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblSnappMarketReceiversStatus.BackgroundStyle.Class = "";
            this.lblSnappMarketReceiversStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSnappMarketReceiversStatus.Font = new System.Drawing.Font("IRANSansMonoSpacedNum", 8F);
            this.lblSnappMarketReceiversStatus.FormatString = null;
            this.lblSnappMarketReceiversStatus.Location = new System.Drawing.Point(163, 50);
            this.lblSnappMarketReceiversStatus.Name = "lblSnappMarketReceiversStatus";
            this.lblSnappMarketReceiversStatus.PlainText = "در حال دريافت سفارش آنلاين";
            this.lblSnappMarketReceiversStatus.Required = false;
            this.lblSnappMarketReceiversStatus.Size = new System.Drawing.Size(130, 32);
            this.lblSnappMarketReceiversStatus.TabIndex = 3;
            this.lblSnappMarketReceiversStatus.Text = "در حال دريافت سفارش آنلاين";
            // 
            // UCOnlineOrderReceiversStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sgPanel1);
            this.Name = "UCOnlineOrderReceiversStatus";
            this.Size = new System.Drawing.Size(425, 90);
            this.sgPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSnappMarketReceiversStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSnappMarket)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
