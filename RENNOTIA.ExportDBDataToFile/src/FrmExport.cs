/*
 * A Windows form that runs an export item's SQL script against a chosen SQL Server database and
 * writes the result to an .xls file. The company list holds two built-in companies followed by
 * user-added ones. The selected company's export items fill the second list, and the chosen item
 * supplies the script and the file name. User-added companies live in the static Helper.Companies,
 * which is loaded from an XML file when the form is built and rewritten after each addition. The
 * database list comes from DBHelper, using the typed server name and credentials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using NPOI.HSSF.UserModel;
using RENNOTIA.ExportDBDataToFile.Common;

namespace RENNOTIA.ExportDBDataToFile
{
    public class FrmExport : Form
    {
        private Panel pnlMain;
        private Label label1;
        private TextBox txtServer;
        private Label label2;
        private TextBox txtUserName;
        private Label label3;
        private TextBox txtPassword;
        private Label label4;
        private ComboBox cmbDatabase;
        private Button btnDatabases;
        private Label label5;
        private ComboBox cmbCompany;
        private Button btnNew;
        private Label label6;
        private ComboBox cmbExportItem;
        private Button btnExport;
        private Button btnExit;

        /// <summary>
        /// فرم خروجي اطلاعات شركت به فايل اكسل
        /// </summary>
        public FrmExport()
        {
            // Must come first: the combo boxes and their event handlers exist only after
            // InitializeComponent. The companies must be loaded before they can be bound.
            InitializeComponent();

            LoadCompanies();
            BindCompanies();
        }

        /// <summary>
        /// The custom companies are read from the file SaveCompanyToXml writes, in the current
        /// directory. With no file the list starts empty.
        /// </summary>
        private static void LoadCompanies()
        {
            // Helper.Companies is static and shared, and it is replaced each time a form is built.
            if (!File.Exists(Helper.CompaniesXmlFileName))
            {
                Helper.Companies = new CompanyCollection { Company = new List<Company>() };
                return;
            }

            using (var stream = File.OpenRead(Helper.CompaniesXmlFileName))
            {
                Helper.Companies = (CompanyCollection)new XmlSerializer(typeof(CompanyCollection)).Deserialize(stream);
            }
        }

        /// <summary>
        /// The built-in companies come first, then the custom ones. The built-in ones are copied
        /// into Company objects (sharing their item lists), so the list holds one type and shows
        /// each by Name.
        /// </summary>
        private void BindCompanies()
        {
            // For example, with two custom companies the list holds four entries: the two built-in
            // companies first, then the two custom ones.
            cmbCompany.DataSource = new List<ICompany> { new HolooCompany(), new DaraElectricCompany() }
                .Select(c => new Company { Name = c.Name, ExportItems = c.ExportItems })
                .Concat(Helper.Companies.Company)
                .ToList();
            // Binds the export items directly rather than relying on a selection event raised by
            // setting DataSource.
            BindExportItems();
        }

        private void BindExportItems()
        {
            // A copy, so a list that grew since the last binding is shown again.
            var company = cmbCompany.SelectedItem as ICompany;
            // With no selected company, for example an empty list, the export item list is
            // cleared.
            cmbExportItem.DataSource = company == null ? null : company.ExportItems.ToList();
        }

        private void cmbCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindExportItems();
        }

        private void btnDatabases_Click(object sender, EventArgs e)
        {
            // GetDatabases names in currentDatabase the database it reached when it failed.
            string currentDatabase = null;
            try
            {
                // If this throws, the catch shows currentDatabase as GetDatabases left it.
                cmbDatabase.DataSource = DBHelper.GetDatabases(txtServer.Text, ref currentDatabase, txtUserName.Text, txtPassword.Text);
            }
            catch (Exception ex)
            {
                Helper.ShowMessage("خطا در خواندن بانك اطلاعاتي " + currentDatabase + ":\n" + ex.Message, "خطا");
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmCompany())
            {
                // ShowDialog always returns Cancel here: FrmCompany keeps its result in its own
                // DialogResult property.
                frm.ShowDialog(this);
                if (frm.DialogResult != DialogResult.OK)
                    return;

                // A company of the same name takes the new export item.
                var company = Helper.Companies.Company.FirstOrDefault(c => c.Name.EqualsString(frm.Company.Name));
                if (company == null)
                {
                    company = frm.Company;
                    Helper.Companies.Company.Add(company);
                }
                else
                {
                    // Items are appended, and existing items with the same name are kept alongside
                    // the new ones.
                    company.ExportItems.AddRange(frm.Company.ExportItems);
                }

                // The whole collection is rewritten to the XML file after every addition.
                Helper.SaveCompanyToXml(Helper.Companies);
                BindCompanies();
                // The built-in entries are fresh objects after rebinding, but custom companies
                // enter the new list as the same references, so this selection finds the company.
                cmbCompany.SelectedItem = company;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            var exportItem = cmbExportItem.SelectedItem as ExportItem;
            // Only the combo's text is checked, so a typed database name works without listing the
            // databases first.
            if (string.IsNullOrEmpty(cmbDatabase.Text) || exportItem == null)
            {
                Helper.ShowMessage("بانك اطلاعاتي و نوع خروجي را انتخاب كنيد");
                return;
            }

            try
            {
                DataTable table;
                // The connection is disposed once the table is read, before the file is written.
                using (var connection = new SqlConnection(DBHelper.GetConnectionString(txtServer.Text, cmbDatabase.Text, txtUserName.Text, txtPassword.Text)))
                {
                    table = DBHelper.GetDataTable(connection, exportItem.ExportSqlScript);
                }

                SaveToXls(table, exportItem.ExportFileName);
                Helper.ShowMessage("فايل " + exportItem.ExportFileName + " ايجاد شد");
            }
            catch (Exception ex)
            {
                Helper.ShowMessage("خطا در ايجاد فايل " + exportItem.ExportFileName + ":\n" + ex.Message, "خطا");
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the table to an Excel 97-2003 (.xls) file: a header row of column names, then a
        /// row per record. Numbers and flags keep their type, nulls leave the cell empty, and any
        /// other value is written as text.
        /// </summary>
        public static void SaveToXls(DataTable table, string fileName)
        {
            // HSSF writes the Excel 97-2003 format, which holds at most 65,536 rows per sheet,
            // header included.
            var workbook = new HSSFWorkbook();
            var sheet = workbook.CreateSheet();
            var header = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
                header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);

            for (int r = 0; r < table.Rows.Count; r++)
            {
                var row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    object value = table.Rows[r][c];
                    // No cell is created, so the cell stays blank in the sheet.
                    if (value == DBNull.Value)
                        continue;

                    var cell = row.CreateCell(c);
                    // For example, an int 5 is stored as the number 5.0, while a DateTime falls to
                    // the default case and becomes text via Convert.ToString in the current
                    // culture.
                    switch (Type.GetTypeCode(value.GetType()))
                    {
                        case TypeCode.Boolean:
                            cell.SetCellValue((bool)value);
                            break;
                        case TypeCode.Byte:
                        case TypeCode.SByte:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            // Excel numbers are doubles, so integers above 2^53 lose precision:
                            // 9007199254740993 is stored as 9007199254740992.
                            cell.SetCellValue(Convert.ToDouble(value));
                            break;
                        default:
                            cell.SetCellValue(Convert.ToString(value));
                            break;
                    }
                }
            }

            // File.Create overwrites an existing file. A relative name resolves against the
            // current directory.
            using (var stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }

        /// <summary>
        /// The handlers are attached here, so cmbCompany's selection handler is already wired when
        /// the constructor sets DataSource.
        /// </summary>
        private void InitializeComponent()
        {
            pnlMain = new Panel();
            label1 = new Label();
            txtServer = new TextBox();
            label2 = new Label();
            txtUserName = new TextBox();
            label3 = new Label();
            txtPassword = new TextBox();
            label4 = new Label();
            cmbDatabase = new ComboBox();
            btnDatabases = new Button();
            label5 = new Label();
            cmbCompany = new ComboBox();
            btnNew = new Button();
            label6 = new Label();
            cmbExportItem = new ComboBox();
            btnExport = new Button();
            btnExit = new Button();
            pnlMain.SuspendLayout();
            SuspendLayout();
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(525, 15);
            label1.Name = "label1";
            label1.Text = "سرور";
            txtServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtServer.Location = new Point(26, 12);
            txtServer.Name = "txtServer";
            txtServer.RightToLeft = RightToLeft.No;
            txtServer.Size = new Size(473, 31);
            txtServer.TabIndex = 0;
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(525, 55);
            label2.Name = "label2";
            label2.Text = "نام كاربر";
            txtUserName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtUserName.Location = new Point(26, 52);
            txtUserName.Name = "txtUserName";
            txtUserName.RightToLeft = RightToLeft.No;
            txtUserName.Size = new Size(473, 31);
            txtUserName.TabIndex = 1;
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(525, 94);
            label3.Name = "label3";
            label3.Text = "رمز عبور";
            txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtPassword.Location = new Point(26, 91);
            txtPassword.Name = "txtPassword";
            txtPassword.RightToLeft = RightToLeft.No;
            txtPassword.Size = new Size(473, 31);
            txtPassword.TabIndex = 2;
            txtPassword.UseSystemPasswordChar = true;
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(505, 134);
            label4.Name = "label4";
            label4.Text = "بانك اطلاعاتي";
            cmbDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbDatabase.Location = new Point(119, 131);
            cmbDatabase.Name = "cmbDatabase";
            cmbDatabase.RightToLeft = RightToLeft.No;
            cmbDatabase.Size = new Size(380, 31);
            cmbDatabase.TabIndex = 3;
            btnDatabases.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            btnDatabases.Location = new Point(17, 130);
            btnDatabases.Name = "btnDatabases";
            btnDatabases.Size = new Size(96, 32);
            btnDatabases.TabIndex = 4;
            btnDatabases.Text = "نمايش بانك ها";
            btnDatabases.UseVisualStyleBackColor = true;
            btnDatabases.Click += new EventHandler(btnDatabases_Click);
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new Point(525, 174);
            label5.Name = "label5";
            label5.Text = "شركت";
            cmbCompany.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbCompany.DisplayMember = "Name";
            cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCompany.Location = new Point(119, 171);
            cmbCompany.Name = "cmbCompany";
            cmbCompany.Size = new Size(380, 31);
            cmbCompany.TabIndex = 5;
            cmbCompany.SelectedIndexChanged += new EventHandler(cmbCompany_SelectedIndexChanged);
            btnNew.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            btnNew.Location = new Point(17, 170);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(96, 32);
            btnNew.TabIndex = 6;
            btnNew.Text = "جديد";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += new EventHandler(btnNew_Click);
            label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Location = new Point(507, 214);
            label6.Name = "label6";
            label6.Text = "نام نوع خروجي";
            cmbExportItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbExportItem.DisplayMember = "Name";
            cmbExportItem.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbExportItem.Location = new Point(119, 211);
            cmbExportItem.Name = "cmbExportItem";
            cmbExportItem.Size = new Size(380, 31);
            cmbExportItem.TabIndex = 7;
            btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExport.Location = new Point(89, 260);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(69, 32);
            btnExport.TabIndex = 8;
            btnExport.Text = "خروجي";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += new EventHandler(btnExport_Click);
            btnExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExit.Location = new Point(17, 260);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(69, 32);
            btnExit.TabIndex = 9;
            btnExit.Text = "خروج";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += new EventHandler(btnExit_Click);
            pnlMain.BackColor = Color.FromArgb(194, 217, 247);
            pnlMain.Controls.AddRange(new Control[] { label1, txtServer, label2, txtUserName, label3, txtPassword, label4, cmbDatabase,
                                                      btnDatabases, label5, cmbCompany, btnNew, label6, cmbExportItem, btnExport, btnExit });
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Size = new Size(596, 300);
            pnlMain.Name = "pnlMain";
            AutoScaleDimensions = new SizeF(7f, 24f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(596, 300);
            Controls.Add(pnlMain);
            Font = new Font("Traffic", 9.75f, FontStyle.Bold);
            Icon = Properties.Resources.Export2excel;
            MaximizeBox = false;
            Name = "FrmExport";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "خروجي اطلاعات به اكسل";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
