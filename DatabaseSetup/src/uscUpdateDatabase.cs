using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DatabaseSetup
{
    /// <summary>
    /// Runs a folder of update scripts against one database through SMO.ScriptEngine, showing the
    /// progress and a log of the run and its errors. Its cancel button sets Canceled, which the
    /// caller reads between databases.
    /// </summary>
    public class uscUpdateDatabase : UserControl
    {
        private ListBox lstLog;
        private ProgressBar pbScripts;
        private ButtonX btnCancel;

        public uscUpdateDatabase()
        {
            lstLog = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true, IntegralHeight = false };
            pbScripts = new ProgressBar { Dock = DockStyle.Bottom, Height = 18 };
            btnCancel = new ButtonX { Dock = DockStyle.Bottom, Height = 26, Name = "btnCancel" };
            btnCancel.Text = Session.Language == Language.Farsi ? "انصراف" : "Cancel";
            btnCancel.Click += (s, e) => Canceled = true;
            Controls.Add(lstLog);
            Controls.Add(pbScripts);
            Controls.Add(btnCancel);
        }

        public bool Canceled { get; set; }

        public bool IsCancelEnabled
        {
            get { return btnCancel.Enabled; }
            set { btnCancel.Enabled = value; }
        }

        /// <summary>
        /// When set, the log keeps the errors only.
        /// </summary>
        public bool OnlyShowError { get; set; }

        public void ClearLog()
        {
            lstLog.Items.Clear();
            pbScripts.Value = 0;
        }

        /// <summary>
        /// Runs every *.sql file below scriptFolderPath, in path order, on the database. With
        /// showResult the errors, or else the end of the run, are also told in a message box.
        /// </summary>
        public void Update(string databaseName, bool showResult, string title, string scriptFolderPath)
        {
            bool farsi = Session.Language == Language.Farsi;
            AddLog(string.Format(farsi ? "بروزرساني {0} ({1})" : "Updating {0} ({1})", title, databaseName), false);
            var files = Directory.GetFiles(scriptFolderPath, "*.sql", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
            var engine = new SMO.ScriptEngine(Session.Server, databaseName, Session.User, Session.Password, UpdateInstallerHelper.ApplicationName);
            engine.InitRun += (s, e) =>
            {
                pbScripts.Value = 0;
                pbScripts.Maximum = e.Count;
            };
            engine.NextScriptRunning += (s, e) =>
            {
                if (pbScripts.Value < pbScripts.Maximum)
                    pbScripts.Value += 1;
                Application.DoEvents();
            };
            engine.AddFiles(files);
            engine.Execute();
            foreach (string message in engine.ExceptionMessages)
                AddLog(message, true);
            AddLog(string.Format(farsi ? "{0}: {1} خطا" : "{0}: {1} error(s)", title, engine.ExceptionMessages.Count), false);
            if (showResult && engine.ExceptionMessages.Count > 0)
                SgMessageBox.Show(string.Join("\r\n", engine.ExceptionMessages.Cast<string>()));
            else if (showResult)
                SgMessageBox.ShowOperationIsDone();
        }

        void AddLog(string text, bool isError)
        {
            if (isError || !OnlyShowError)
                lstLog.SelectedIndex = lstLog.Items.Add(text);
        }
    }
}
