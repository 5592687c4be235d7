/*
 * Names a database for display; ToString returns Name, so list controls show it.
 */
using System.Xml.Serialization;

namespace RENNOTIA.ExportDBDataToFile.Common
{
    public class DatabaseInfo
    {
        public string Name { get; set; }
        public string Title;
        public string Version { get; set; }
        public string Lock { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
