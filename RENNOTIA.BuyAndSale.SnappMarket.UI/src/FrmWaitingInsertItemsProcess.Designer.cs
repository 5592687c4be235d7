using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    partial class FrmWaitingInsertItemsProcess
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
            this.pbAssociationSyvoviaItemsInserting = new RENNOTIA.Controls.SgProgressBar();
            this.lblProgressPercent = new RENNOTIA.Controls.SgLabel();
            this.SuspendLayout();
            // 
            // pbAssociationSyvoviaItemsInserting
            // 
            this.pbAssociationSyvoviaItemsInserting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.pbAssociationSyvoviaItemsInserting.BackgroundStyle.Class = "";
            this.pbAssociationSyvoviaItemsInserting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbAssociationSyvoviaItemsInserting.Location = new System.Drawing.Point(6, 26);
            this.pbAssociationSyvoviaItemsInserting.Name = "pbAssociationSyvoviaItemsInserting";
            this.pbAssociationSyvoviaItemsInserting.Size = new System.Drawing.Size(259, 23);
            this.pbAssociationSyvoviaItemsInserting.TabIndex = 0;
            this.pbAssociationSyvoviaItemsInserting.Text = "sgProgressBar1";
            // 
            // lblProgressPercent
            // 
            this.lblProgressPercent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgressPercent.AutoHeight = false;
            this.lblProgressPercent.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblProgressPercent.BackgroundStyle.Class = "";
            this.lblProgressPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProgressPercent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblProgressPercent.FormatString = null;
            this.lblProgressPercent.Location = new System.Drawing.Point(6, 4);
            this.lblProgressPercent.Name = "lblProgressPercent";
            this.lblProgressPercent.PlainText = "";
            this.lblProgressPercent.Required = false;
            this.lblProgressPercent.Size = new System.Drawing.Size(255, 27);
            this.lblProgressPercent.TabIndex = 1;
            this.lblProgressPercent.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblProgressPercent.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // FrmWaitingInsertItemsProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 59);
            this.Controls.Add(this.pbAssociationSyvoviaItemsInserting);
            this.Controls.Add(this.lblProgressPercent);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitingInsertItemsProcess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "در حال صدور سند حسابداري ...شكيبا باشيد ..";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitingProcess_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private RENNOTIA.Controls.SgProgressBar pbAssociationSyvoviaItemsInserting;
        private RENNOTIA.Controls.SgLabel lblProgressPercent;
    }
}
