/*
 * The constructor fills the drop-down with the company databases, each shown by its title in the
 * session language. The delete click needs a selected company and a Yes on the confirm box. It
 * then runs clearDBUsers for that database on master and drops the database. Errors from both
 * steps are gathered in the ScriptEngine's ExceptionMessages, so a failed clear does not stop the
 * drop. If any message was gathered, the errors are shown and the entry stays in the list.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DatabaseSetup
{
    /// <summary>
    /// Deletes a company: its database's users are cleared and the database is dropped, on master.
    /// </summary>
    public class FrmRemoveCompany : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.ComboBox cbCompanies;
        private DevComponents.DotNetBar.ButtonX btnDelete;

        public FrmRemoveCompany()
        {
            this.InitializeComponent();
            // GetSgDatabases shows its own error and returns an empty list when the server can't
            // be reached, so the box can open empty.
            UpdateInstallerHelper.GetSgDatabases(true).ForEach(i => cbCompanies.Items.Add(i));
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var dbInfo = cbCompanies.SelectedItem as SgDatabaseInfo;
            if (dbInfo == null)
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "شركت را انتخاب كنيد" : "Choose a company");
                return;
            }
            // {0} takes the ToString title in the session language and {1} takes the real database
            // name.
            if (!SgMessageBox.Confirm(string.Format(Session.Language == Language.Farsi ? "شركت {0} و بانك اطلاعاتي {1} حذف شوند؟" : "Remove company {0} and its database {1}?", dbInfo, dbInfo.Name),
                Session.Language == Language.Farsi ? "تاييد" : "Confirm"))
                return;
            var engine = new SMO.ScriptEngine(Session.Server, "master", Session.User, Session.Password, UpdateInstallerHelper.ApplicationName);
            try
            {
                using (var connection = new SqlConnection(UpdateInstallerHelper.GetConnectionString(Session.Server, "master", Session.User, Session.Password)))
                {
                    connection.Open();
                    UpdateInstallerHelper.Scalar(connection, "exec clearDBUsers @name", dbInfo.Name);
                }
            }
            catch (SqlException ex)
            {
                // Only a SqlException is caught; it is stored in the engine, so the drop below
                // still runs and both errors are reported together.
                engine.ExceptionMessages.Add("Clear Users: " + ex.Message);
            }
            // The name is bracket-quoted with each ] doubled, so a name such as a]b becomes
            // [a]]b].
            engine.RunScript(string.Format("drop database [{0}]", dbInfo.Name.Replace("]", "]]")), "Drop database", false);
            if (engine.ExceptionMessages.Count > 0)
            {
                string errors = "";
                foreach (string item in engine.ExceptionMessages)
                    errors += item + "\r\n";
                SgMessageBox.Show(errors);
                return;
            }
            // The entry is removed only when the engine gathered no errors.
            cbCompanies.Items.Remove(dbInfo);
            SgMessageBox.ShowOperationIsDone();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRemoveCompany));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbCompanies = new System.Windows.Forms.ComboBox();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            resources.ApplyResources(this.cbCompanies, "cbCompanies");
            this.cbCompanies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompanies.Name = "cbCompanies";
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDelete.Image = ResourceFile.Data_0_Delete_16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.cbCompanies);
            this.Controls.Add(this.btnDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmRemoveCompany";
            this.ResumeLayout(false);
        }
    }
}
