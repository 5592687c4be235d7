// Stand-in for the host ERP's shell program: it does the host's part for a plug-in and no more. It fills
// the master data from the data file named on its command line, registers the plug-ins' messages, runs
// the [Association(ComponentInitializer)] class of each plug-in beside it, and shows their UI links and
// entity actions as menu items.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENNOTIA.Framework.Association;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.Shell
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new ShellSynchronizationContext());
            Application.Run(Start(args.FirstOrDefault()));
        }

        /// <summary>An error that a plug-in's handler lets escape is shown in the host's message box.</summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            RENNOTIA.Framework.SgMessageBox.Show((e.Exception.InnerException ?? e.Exception).Message);
        }

        /// <summary>Does the host's start and returns its main window.</summary>
        public static MainForm Start(string dataFile)
        {
            // The plug-ins are loaded first, so the database gets their tables too when it is first opened.
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                try { Assembly.LoadFrom(file); } catch (BadImageFormatException) { }
            if (dataFile != null)
                MasterData.Load(dataFile);
            var main = new MainForm();
            ServiceManager.ShellService = main;
            ServiceManager.NewVoucherUIService = main;
            MessageService.LoadComponentMessages();
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes)
                .Where(t => t.GetCustomAttribute<AssociationAttribute>()?.Type == AssociationType.ComponentInitializer))
                ((ComponentInitializerBase)Activator.CreateInstance(type)).Initialize();
            main.BuildMenus();
            return main;
        }

        /// <summary>
        /// The UI thread's context. Mono's WinForms context keeps an error of a posted callback (the rest of an
        /// async void handler) to itself; like .NET's, this one hands it to Application.ThreadException.
        /// </summary>
        private class ShellSynchronizationContext : SynchronizationContext
        {
            private readonly SynchronizationContext _inner = new WindowsFormsSynchronizationContext();

            public override void Post(SendOrPostCallback d, object state) => _inner.Post(s =>
            {
                try { d(s); }
                catch (Exception ex) { Application.OnThreadException(ex); }
            }, state);

            public override void Send(SendOrPostCallback d, object state) => _inner.Send(d, state);

            public override SynchronizationContext CreateCopy() => this;
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }
    }
}
