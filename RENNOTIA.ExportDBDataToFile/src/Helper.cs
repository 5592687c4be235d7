using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using RENNOTIA.ExportDBDataToFile.Common;

namespace RENNOTIA.ExportDBDataToFile
{
    public static class Helper
    {
        /// <summary>
        /// نام فایل ذخیره شرکت
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public static readonly string CompaniesXmlFileName = "RENNOTIA.ExportDBDataToFile.xml";

        /// <summary>
        /// شرکت ها
        /// </summary>
        public static CompanyCollection Companies = new CompanyCollection();

        /// <summary>
        /// show message
        /// </summary>
        /// <param name="text"></param>
        /// <param name="caption"></param>
        public static void ShowMessage(string text, string caption = "")
        {
            // RightAlign keeps right-to-left message text aligned.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
        }

        /// <summary>
        /// save company to xml file
        /// </summary>
        /// <param name="companies"></param>
        public static void SaveCompanyToXml(CompanyCollection companies)
        {
            XmlSerializer xs = new XmlSerializer(typeof(CompanyCollection));
            // The file name has no directory, so the file is created or overwritten in the current
            // working directory. Disposing the writer flushes and closes the file.
            using (var writer = XmlWriter.Create(CompaniesXmlFileName,
                new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8, Indent = true }))
            {
                xs.Serialize(writer, companies);
            }
        }

        /// <summary>
        /// آیا دو رشته یکسان هستند
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        // ReSharper disable once InconsistentNaming
        public static bool EqualsString(this string str1, string str2)
        {
            // The static call lets this extension run on a null first argument: two nulls compare
            // equal, and one null compares unequal. The comparison is case-sensitive.
            return string.Equals(str1, str2, System.StringComparison.InvariantCulture);
        }
    }
}
