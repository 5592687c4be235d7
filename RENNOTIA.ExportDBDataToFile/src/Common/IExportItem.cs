/*
 * IExportItem describes one export as a display name, output file name and SQL script, and
 * ExportItem is its XML-serializable form.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace RENNOTIA.ExportDBDataToFile.Common
{
    public interface IExportItem
    {
        string Name { get; }
        string ExportFileName { get; }
        string ExportSqlScript { get; }
    }

    [Serializable]
    public class ExportItem : IExportItem
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("ExportFileName")]
        public string ExportFileName { get; set; }

        [XmlElement("ExportSqlScript")]
        public string ExportSqlScript { get; set; }

        /// <summary>
        /// An ExportItem argument is returned as the same instance. Any other implementation is
        /// copied, property by property, into a new ExportItem. A null argument throws
        /// NullReferenceException when its Name is read.
        /// </summary>
        public static ExportItem ConvertToExportItem(IExportItem exportItem)
        {
            if (exportItem is ExportItem)
                return (ExportItem)exportItem;

            return new ExportItem { Name = exportItem.Name, ExportFileName = exportItem.ExportFileName, ExportSqlScript = exportItem.ExportSqlScript };
        }
    }
}
