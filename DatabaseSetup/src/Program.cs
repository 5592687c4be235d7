/*
 * Entry point: sets up Windows Forms, sends unhandled UI-thread exceptions to a handler that logs
 * and shows them, and applies the language from the command-line arguments before any form opens.
 * The login dialog must return OK before MSDTC is reconfigured and the main form runs. Exceptions
 * from either step go through that same handler, and then the application exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using SMO;

namespace DatabaseSetup
{
    static class Program
    {
        /// <summary> 
        /// The main entry point for the application. 
        /// </summary> 
        [STAThread]
        static void Main(params string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            UpdateInstallerHelper.SetLangauge(args);
            UpdateInstallerHelper.RegisterMessages();
            FrmLogin login = new FrmLogin();
            if (login.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    SMO.ScriptEngine.ReconfigureMSDTC();
                    Application.Run(new FrmMain());
                }
                catch (Exception ex)
                {
                    Application.OnThreadException(ex);
                    Application.Exit();
                }
            }
            else
            {
                Application.Exit();
            }
        }
        /// <summary>
        /// Logs the exception first, then shows a localized heading and the exception message
        /// separated by "\r".
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogService.Log(e.Exception);
            SgMessageBox.Show((Session.Language == Language.Farsi ? "خطا در اجراي برنامه" : "Error in application") + "\r" + e.Exception.Message);
        }
    }
}
