// Stand-in for the host ERP's shell helper (RENNOTIA.Shell): there is no host assembly list and no
// licence file here, so both steps load nothing and the licence service refuses.
namespace RENNOTIA.Shell
{
    public static class ShellHelper
    {
        public static void LoadAssemblyList()
        {
        }

        public static void LoadLicense()
        {
        }
    }
}
