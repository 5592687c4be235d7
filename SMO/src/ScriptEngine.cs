using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;

namespace SMO
{
    /// <summary>
    /// Runs T-SQL scripts (batches separated by GO lines) on one database. Errors are collected in
    /// ExceptionMessages instead of being thrown, unless RunScript is asked to throw.
    /// </summary>
    public class ScriptEngine
    {
        readonly ServerConnection connection;
        readonly Database database;
        readonly List<string> files = new List<string>();

        public StringCollection ExceptionMessages { get; } = new StringCollection();

        public event EventHandler<InitRunEventArgs> InitRun;
        public event EventHandler<NextScriptRunningEventArgs> NextScriptRunning;

        /// <summary>Runs on the database through the connection of its server.</summary>
        public ScriptEngine(Database database)
        {
            this.database = database;
        }

        /// <summary>Runs on the database of the server with SQL authentication.</summary>
        public ScriptEngine(string server, string database, string user, string password, string applicationName)
        {
            connection = new ServerConnection(server, user, password)
            {
                DatabaseName = database,
                ApplicationName = applicationName,
                TrustServerCertificate = true
            };
        }

        public void RunScript(string script)
        {
            RunScript(script, "", false);
        }

        /// <summary>
        /// Runs the script; a failure adds "title: message" (or the message alone when the title
        /// is empty) to ExceptionMessages, and is thrown again when throwException is set.
        /// </summary>
        public void RunScript(string script, string title, bool throwException)
        {
            try
            {
                if (database != null)
                    database.ExecuteNonQuery(script);
                else
                    connection.ExecuteNonQuery(script);
            }
            catch (Exception ex)
            {
                var inner = ex;
                while (inner.InnerException != null)
                    inner = inner.InnerException;
                ExceptionMessages.Add(string.IsNullOrEmpty(title) ? inner.Message : title + ": " + inner.Message);
                if (throwException)
                    throw;
            }
        }

        public void AddFiles(IEnumerable<string> paths)
        {
            files.AddRange(paths);
        }

        /// <summary>
        /// Runs the added files in the order they were added: InitRun gives their count, then
        /// NextScriptRunning is raised once before each file.
        /// </summary>
        public void Execute()
        {
            InitRun?.Invoke(this, new InitRunEventArgs(files.Count));
            foreach (var file in files)
            {
                NextScriptRunning?.Invoke(this, new NextScriptRunningEventArgs(file));
                RunScript(File.ReadAllText(file), Path.GetFileName(file), false);
            }
        }

        /// <summary>
        /// Lets this machine's MSDTC take part in network transactions (the TransactionScopes
        /// around script runs), then restarts it. MSDTC exists only on Windows.
        /// </summary>
        public static void ReconfigureMSDTC()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\MSDTC\Security"))
            {
                foreach (var name in new[] { "NetworkDtcAccess", "NetworkDtcAccessTransactions", "NetworkDtcAccessInbound", "NetworkDtcAccessOutbound" })
                    key.SetValue(name, 1, RegistryValueKind.DWord);
            }
            using (var service = new System.ServiceProcess.ServiceController("MSDTC"))
            {
                if (service.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    service.Stop();
                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
                service.Start();
            }
        }
    }

    public class InitRunEventArgs : EventArgs
    {
        public InitRunEventArgs(int count) { Count = count; }

        /// <summary>Number of scripts that will run.</summary>
        public int Count { get; }
    }

    public class NextScriptRunningEventArgs : EventArgs
    {
        public NextScriptRunningEventArgs(string fileName) { FileName = fileName; }

        public string FileName { get; }
    }
}
