/*
 * Starts the WinForms application. It sets visual styles, a handler for UI-thread exceptions and
 * the fa-IR UI culture, then registers message texts and loads the assembly list and license.
 * FrmExport opens only when the license allows the ExportDBDataToFile feature.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RENNOTIA.Framework.Licensing;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Session;
using RENNOTIA.Shell;

namespace RENNOTIA.ExportDBDataToFile
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);

            // Exceptions thrown on the UI thread inside the message loop go to
            // Application_ThreadException instead of ending the process; exceptions on other
            // threads are not routed here.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // Only this thread's UI culture changes; the formatting culture stays as it was.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fa-IR");
            // AuxPath is set to an empty string only when it has no value yet, so an existing
            // value is kept.
            if (SessionManager.Session["AuxPath"] == null)
                SessionManager.Session["AuxPath"] = String.Empty;

            // Each message is registered under its key with a Persian and an English text. This
            // first one uses "{0}" for both, so its argument passes through unchanged.
            MessageService.AddMessage("RENNOTIA.Framework.FrameworkMessage", new SgMessage("RENNOTIA.Framework.FrameworkMessage", "{0}", "{0}"));
            MessageService.AddMessage("RENNOTIA.Framework.LicenseFileIsNotValid",
                                      new SgMessage("RENNOTIA.Framework.LicenseFileIsNotValid",
                                                    "محتويات فايل ليسانس معتبر نيست",
                                                    "License file content is not valid"));
            MessageService.AddMessage("RENNOTIA.Framework.NoLicenseErrorMessageEx",
                                      new SgMessage("RENNOTIA.Framework.NoLicenseErrorMessageEx",
                                                    "خطاي قفل: فايل ليسانس پيدا نشد\r\n" +
                                                    "لطفا لوح فشرده مربوط به قفل را در CD-ROM قرار داده و فايل مربوط به ليسانس را انتخاب كنيد.",
                                                    "Lock Error: No license file found\r\n" +
                                                    "Please put License CD in your CD-Rom drive and open license file."));
            MessageService.AddMessage("RENNOTIA.Controls.MessageTitle", new SgMessage("RENNOTIA.Controls.MessageTitle", "پيغام", "Message"));

            ShellHelper.LoadAssemblyList();
            ShellHelper.LoadLicense();
            LicenseService.ExtractLicenseComponents();

            // Any behavior other than Allow shows a message and calls Application.Exit. No message
            // loop has started, so Main then simply returns.
            if (LicenseService.GetFeatureBehavior(Features.ExportDBDataToFile) == FeatureBehavior.Allow)
            {
                Application.Run(new FrmExport());
            }
            else
            {
                Helper.ShowMessage("امكان استفاده از اين برنامه در قفل شما وجود ندارد","");
                Application.Exit();
            }
        }

        /// <summary>
        /// Shows the exception message after a fixed heading and returns, so the application keeps
        /// running after the failed event.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Helper.ShowMessage("سيستم با خطاي زير مواجه شد:" + "\n" + e.Exception.Message, "خطا");
        }
    }
}
