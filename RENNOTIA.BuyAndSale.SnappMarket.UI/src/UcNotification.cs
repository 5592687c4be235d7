/*
 * A small notification panel: a message label with a clickable show link below it, and a narrow
 * right strip with a close mark and an icon. The host sets the text and image, hides the link with
 * SetShowVisible, and listens to ShowClicked and CloseClicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RENNOTIA.Controls;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{

    public class UcNotification : UserControl
    {
        private IContainer components;
        private SgPanel pnlMain;
        private SgLabel lblMessage;
        private SgLabel lblShow;
        private SgPanel pnlRight;
        private SgLabel lblClose;
        private SgPictureBox pbSnappIcon;

        public UcNotification()
        {
            InitializeComponent();
        }

        public void SetMessage(string text)
        {
            lblMessage.Text = text;
        }

        /// <summary>
        /// Both events carry no arguments and fire only when subscribed, so a handler shared by
        /// several notifications must capture its instance to tell them apart.
        /// </summary>
        public event Action ShowClicked;
        public event Action CloseClicked;

        private void lblShow_Click(object sender, EventArgs e)
        {
            ShowClicked?.Invoke();
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            CloseClicked?.Invoke();
        }

        public void SetImage(Image image)
        {
            pbSnappIcon.Image = image;
        }

        public void SetShowVisible(bool visible)
        {
            lblShow.Visible = visible;
        }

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
            this.pnlMain = new SgPanel();
            this.lblMessage = new SgLabel();
            this.lblShow = new SgLabel();
            this.pnlRight = new SgPanel();
            this.lblClose = new SgLabel();
            this.pbSnappIcon = new SgPictureBox();
            this.pnlMain.SuspendLayout();
            this.pnlRight.SuspendLayout();
            ((ISupportInitialize)(this.pbSnappIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.FromArgb(240, 240, 240);
            this.pnlMain.BackColor1 = Color.FromArgb(247, 249, 255);
            this.pnlMain.BackColor2 = Color.FromArgb(175, 210, 255);
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.lblShow);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.GradientBackground = false;
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Margin = new Padding(4, 2, 4, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(340, 78);
            this.pnlMain.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoHeight = false;
            this.lblMessage.BackColor = Color.Transparent;
            this.lblMessage.BackgroundStyle.BackColor = Color.FromArgb(240, 240, 240);
            this.lblMessage.BackgroundStyle.BackColor2 = Color.FromArgb(240, 240, 240);
            this.lblMessage.BackgroundStyle.Class = "";
            this.lblMessage.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Font = new Font("IRANSansMonoSpacedNum UltraLi", 8F);
            this.lblMessage.ForeColor = Color.FromArgb(40, 62, 74);
            this.lblMessage.FormatString = null;
            this.lblMessage.Location = new Point(0, 0);
            this.lblMessage.Margin = new Padding(4, 2, 4, 2);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.PlainText = "يك سفارش جديد از اسنپ ماركت دريافت شد";
            this.lblMessage.Required = false;
            this.lblMessage.RightToLeft = RightToLeft.Yes;
            this.lblMessage.Size = new Size(340, 49);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "يك سفارش جديد از اسنپ ماركت دريافت شد";
            // 
            // lblShow
            // 
            this.lblShow.AutoHeight = false;
            this.lblShow.BackColor = Color.Transparent;
            this.lblShow.BackgroundStyle.BackColor = Color.FromArgb(240, 240, 240);
            this.lblShow.BackgroundStyle.BackColor2 = Color.FromArgb(240, 240, 240);
            this.lblShow.BackgroundStyle.Class = "";
            this.lblShow.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblShow.Cursor = Cursors.Hand;
            this.lblShow.Dock = DockStyle.Bottom;
            this.lblShow.Font = new Font("IRANSansMonoSpacedNum UltraLi", 7.5F, FontStyle.Underline);
            this.lblShow.ForeColor = Color.FromArgb(0, 120, 215);
            this.lblShow.FormatString = null;
            this.lblShow.Location = new Point(0, 45);
            this.lblShow.Margin = new Padding(4, 2, 4, 2);
            this.lblShow.Name = "lblShow";
            this.lblShow.PlainText = "نمايش";
            this.lblShow.Required = false;
            this.lblShow.RightToLeft = RightToLeft.Yes;
            this.lblShow.Size = new Size(340, 33);
            this.lblShow.TabIndex = 1;
            this.lblShow.Text = "نمايش";
            this.lblShow.TextAlignment = StringAlignment.Far;
            this.lblShow.Click += new EventHandler(this.lblShow_Click);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = Color.FromArgb(240, 240, 240);
            this.pnlRight.BackColor1 = Color.FromArgb(247, 249, 255);
            this.pnlRight.BackColor2 = Color.FromArgb(175, 210, 255);
            this.pnlRight.Controls.Add(this.lblClose);
            this.pnlRight.Controls.Add(this.pbSnappIcon);
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.GradientBackground = false;
            this.pnlRight.Location = new Point(340, 0);
            this.pnlRight.Margin = new Padding(4, 2, 4, 2);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new Size(28, 78);
            this.pnlRight.TabIndex = 1;
            // 
            // lblClose
            // 
            this.lblClose.AutoHeight = false;
            this.lblClose.BackColor = Color.Transparent;
            this.lblClose.BackgroundStyle.BackColor = Color.FromArgb(240, 240, 240);
            this.lblClose.BackgroundStyle.BackColor2 = Color.FromArgb(240, 240, 240);
            this.lblClose.BackgroundStyle.Class = "";
            this.lblClose.BackgroundStyle.CornerType = eCornerType.Square;
            this.lblClose.Cursor = Cursors.Hand;
            this.lblClose.Dock = DockStyle.Top;
            this.lblClose.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            this.lblClose.ForeColor = Color.FromArgb(120, 120, 120);
            this.lblClose.FormatString = null;
            this.lblClose.Location = new Point(0, 0);
            this.lblClose.Margin = new Padding(4, 2, 4, 2);
            this.lblClose.Name = "lblClose";
            this.lblClose.PlainText = "×";
            this.lblClose.Required = false;
            this.lblClose.Size = new Size(28, 14);
            this.lblClose.TabIndex = 1;
            this.lblClose.Text = "×";
            this.lblClose.TextAlignment = StringAlignment.Center;
            this.lblClose.Click += new EventHandler(this.lblClose_Click);
            // 
            // pbSnappIcon
            // 
            this.pbSnappIcon.Anchor = AnchorStyles.None;
            this.pbSnappIcon.BackColor = Color.FromArgb(240, 240, 240);
            this.pbSnappIcon.BackgroundImageLayout = ImageLayout.Center;
            this.pbSnappIcon.Image = Resource.icon_snapp_market_Notif;
            this.pbSnappIcon.Location = new Point(1, 45);
            this.pbSnappIcon.Margin = new Padding(4, 2, 4, 2);
            this.pbSnappIcon.Name = "pbSnappIcon";
            this.pbSnappIcon.Size = new Size(28, 31);
            this.pbSnappIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbSnappIcon.TabIndex = 0;
            this.pbSnappIcon.TabStop = false;
            // 
            // UcNotification
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlRight);
            this.Margin = new Padding(4, 2, 4, 2);
            this.MaximumSize = new Size(533, 98);
            this.Name = "UcNotification";
            this.Size = new Size(368, 78);
            this.pnlMain.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            ((ISupportInitialize)(this.pbSnappIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
