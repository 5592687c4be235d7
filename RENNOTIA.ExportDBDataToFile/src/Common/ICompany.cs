/*
 * ICompany pairs a display name with a list of export definitions. Company is its XML-serializable
 * form, and CompanyCollection writes a list of companies as a Companies element holding one
 * Company element each.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace RENNOTIA.ExportDBDataToFile.Common
{
    public interface ICompany
    {
        string Name { get; }
        List<ExportItem> ExportItems { get; }
    }

    [Serializable]
    public class Company : ICompany
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlArray("ExportItems"), XmlArrayItem("ExportItem", typeof(ExportItem))]
        public List<ExportItem> ExportItems { get; set; }
    }

    [Serializable]
    public class CompanyCollection
    {
        [XmlArray("Companies"), XmlArrayItem("Company", typeof(Company))]
        public List<Company> Company { get; set; }
    }
}
