// Stand-in for the host ERP's shell services (RENNOTIA.Framework.Service.ServiceManager): the shell
// program sets them when it starts.
using System.Data;
using System.Windows.Forms;
using RENNOTIA.Framework.Vouchers;

namespace RENNOTIA.Framework.Service
{
    public interface IShellService
    {
        /// <summary>
        /// Shows a control. A momentary one opens in a window of its own; with supportSayab that
        /// window is modal and the call returns when the panel closes.
        /// </summary>
        void ShowControlInMainArea(Control control, bool momentary = false, bool supportSayab = false);
        void CloseAllMainAreaControls();
    }

    public interface INewVoucherUIService
    {
        void EditInvoice(VoucherType type, DataSet invoice);
    }

    public static class ServiceManager
    {
        public static IShellService ShellService { get; set; }
        public static INewVoucherUIService NewVoucherUIService { get; set; }
    }
}

namespace RENNOTIA.Framework.Vouchers
{
    public enum VoucherType { SaleInvoice }
}
