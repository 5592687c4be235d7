// Stand-in for the host ERP's shell program: it does the host's part for a plug-in and no more. It fills
// the master data from the data file named on its command line, registers the plug-ins' messages, runs
// the [Association(ComponentInitializer)] class of each plug-in beside it, and shows their UI links and
// entity actions as menu items.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENNOTIA.Framework.Association;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Security;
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
            Application.Run(Start(args.FirstOrDefault()));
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
            // The host's own sale invoice module grants the right its "New" action needs.
            SecurityService.Resources.Add("BuyAndSale.InvoiceManagement.SaleInvoice.New");
            MessageService.LoadComponentMessages();
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes)
                .Where(t => t.GetCustomAttribute<AssociationAttribute>()?.Type == AssociationType.ComponentInitializer))
                ((ComponentInitializerBase)Activator.CreateInstance(type)).Initialize();
            main.BuildMenus();
            return main;
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
        }
    }
}
