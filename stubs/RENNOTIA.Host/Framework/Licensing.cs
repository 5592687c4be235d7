// Stand-in for the host ERP's licence service (RENNOTIA.Framework.Licensing): it holds no licence and
// always refuses every feature.
namespace RENNOTIA.Framework.Licensing
{
    public enum Features
    {
        ExportDBDataToFile
    }

    public enum FeatureBehavior
    {
        Allow,
        Deny
    }

    public static class LicenseService
    {
        /// <summary>No licence is loaded, so there are no components to extract.</summary>
        public static void ExtractLicenseComponents()
        {
        }

        /// <summary>Always refuses.</summary>
        public static FeatureBehavior GetFeatureBehavior(Features feature)
        {
            return FeatureBehavior.Deny;
        }
    }
}
