/*
 * Collects a company name and a single export item (item name, output file name, SQL script) in a
 * right-to-left dialog, validates them, and hands the result back to the caller. Save runs Accept,
 * which builds a Company, checks it with CheckInput against the shared Helper.Companies list, and
 * only on success stores it, sets the result to OK and closes. Exit, or closing the window any
 * other way, leaves the result Cancel and Company null, so callers should read both properties
 * after the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.ExportDBDataToFile.Common;

namespace RENNOTIA.ExportDBDataToFile
{
    public class FrmCompany : Form
    {
        private DialogResult _dialogResult = DialogResult.Cancel;
        private Company _company;
        private IContainer components;
        private TextBox txtCompanyName;
        private Button btnSave;
        private Button btnExit;
        private Label label2;
        private Panel pnlMain;
        private Label label6;
        private TextBox txtExportFileName;
        private Label label3;
        private TextBox txtExportSqlScript;
        private Label label1;
        private TextBox txtExportItemName;

        /// <summary>
        /// فرم ایجاد تغییر شرکت
        /// </summary>
        public FrmCompany()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// DialogResult
        /// </summary>
        public DialogResult DialogResult => _dialogResult;

        /// <summary>
        /// Company
        /// </summary>
        public Company Company => _company;

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            _dialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            Accept();
        }

        /// <summary>
        /// Resets to the "nothing accepted" state, so Company stays null unless Accept succeeds.
        /// </summary>
        private void Init()
        {
            _dialogResult = DialogResult.Cancel;
            _company = null;
        }

        /// <summary>
        /// Gathers every failed rule into one message and shows it in a single box, so the user
        /// sees all problems at once.
        /// </summary>
        private bool CheckInput(Company company)
        {
            string message = "";

            if (string.IsNullOrEmpty(company.Name))
            {
                message = "نام شركت وارد نشده است\n";
            }

            if (company.ExportItems.Any(ei => string.IsNullOrEmpty(ei.Name)))
            {
                message += "نام نوع خروجي وارد نشده است\n";
            }

            if (company.ExportItems.Any(ei => string.IsNullOrEmpty(ei.ExportFileName)))
            {
                message += "نام فايل خروجي وارد نشده است\n";
            }

            if (company.ExportItems.Any(ei => string.IsNullOrEmpty(ei.ExportSqlScript)))
            {
                message += "اسكريپت وارد نشده است\n";
            }

            // Counts as a duplicate only when an existing company has the same name and shares an
            // export item name with the new one, compared case-sensitively; the same company name
            // with a new item name passes.
            if (Helper.Companies.Company.Any(c =>
                c.Name.EqualsString(company.Name) &&
                c.ExportItems.Any(ei => company.ExportItems.Any(i => i.Name.EqualsString(ei.Name)))))
            {
                message += "شركت تكراري است";
            }

            if (!string.IsNullOrEmpty(message))
            {
                Helper.ShowMessage(message);
                return false;
            }

            return true;
        }

        private void Accept()
        {
            Company company = new Company();
            company.Name = txtCompanyName.Text;

            ExportItem exportItem = new ExportItem();
            exportItem.Name = txtExportItemName.Text;
            // Appends ".xls" only when the name has no extension, so "report" becomes "report.xls"
            // and "report.csv" is kept. An empty name stays empty, so CheckInput still rejects it.
            exportItem.ExportFileName = string.IsNullOrEmpty(txtExportFileName.Text) || Path.HasExtension(txtExportFileName.Text)
                ? txtExportFileName.Text
                : txtExportFileName.Text + ".xls";

            exportItem.ExportSqlScript = txtExportSqlScript.Text;

            company.ExportItems = new List<ExportItem>() { exportItem };

            if (CheckInput(company))
            {
                _company = company;
                _dialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmCompany));
            txtCompanyName = new TextBox();
            btnSave = new Button();
            btnExit = new Button();
            label2 = new Label();
            pnlMain = new Panel();
            txtExportItemName = new TextBox();
            txtExportFileName = new TextBox();
            label3 = new Label();
            txtExportSqlScript = new TextBox();
            label1 = new Label();
            label6 = new Label();
            pnlMain.SuspendLayout();
            SuspendLayout();
            txtCompanyName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtCompanyName.Location = new Point(26, 12);
            txtCompanyName.Name = "txtCompanyName";
            txtCompanyName.Size = new Size(473, 31);
            txtCompanyName.TabIndex = 0;
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSave.Location = new Point(89, 390);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(69, 32);
            btnSave.TabIndex = 4;
            btnSave.Text = "ذخيره";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExit.Location = new Point(17, 390);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(69, 32);
            btnExit.TabIndex = 5;
            btnExit.Text = "خروج";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += new EventHandler(btnExit_Click);
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(525, 15);
            label2.Name = "label2";
            label2.Size = new Size(66, 24);
            label2.TabIndex = 0;
            label2.Text = "نام شركت";
            pnlMain.BackColor = Color.FromArgb(194, 217, 247);
            pnlMain.Controls.Add(txtExportItemName);
            pnlMain.Controls.Add(txtExportFileName);
            pnlMain.Controls.Add(label3);
            pnlMain.Controls.Add(txtExportSqlScript);
            pnlMain.Controls.Add(label1);
            pnlMain.Controls.Add(txtCompanyName);
            pnlMain.Controls.Add(label2);
            pnlMain.Controls.Add(label6);
            pnlMain.Controls.Add(btnExit);
            pnlMain.Controls.Add(btnSave);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(596, 430);
            pnlMain.TabIndex = 0;
            txtExportItemName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtExportItemName.Location = new Point(26, 52);
            txtExportItemName.Name = "txtExportItemName";
            txtExportItemName.Size = new Size(473, 31);
            txtExportItemName.TabIndex = 1;
            txtExportFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtExportFileName.Location = new Point(26, 91);
            txtExportFileName.Name = "txtExportFileName";
            txtExportFileName.RightToLeft = RightToLeft.No;
            txtExportFileName.Size = new Size(473, 31);
            txtExportFileName.TabIndex = 2;
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(502, 94);
            label3.Name = "label3";
            label3.Size = new Size(89, 24);
            label3.TabIndex = 4;
            label3.Text = "نام فايل خروجي";
            txtExportSqlScript.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtExportSqlScript.Location = new Point(26, 134);
            txtExportSqlScript.Multiline = true;
            txtExportSqlScript.Name = "txtExportSqlScript";
            txtExportSqlScript.RightToLeft = RightToLeft.No;
            txtExportSqlScript.ScrollBars = ScrollBars.Vertical;
            txtExportSqlScript.Size = new Size(473, 251);
            txtExportSqlScript.TabIndex = 3;
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(533, 134);
            label1.Name = "label1";
            label1.Size = new Size(58, 24);
            label1.TabIndex = 6;
            label1.Text = "اسكريپت";
            label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Location = new Point(507, 55);
            label6.Name = "label6";
            label6.Size = new Size(84, 24);
            label6.TabIndex = 2;
            label6.Text = "نام نوع خروجي";
            AutoScaleDimensions = new SizeF(7f, 24f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(596, 430);
            Controls.Add(pnlMain);
            Font = new Font("Traffic", 9.75f, FontStyle.Bold);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 6, 3, 6);
            MaximizeBox = false;
            MaximumSize = new Size(612, 469);
            Name = "FrmCompany";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ايجاد";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
