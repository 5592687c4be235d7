using ICSharpCode.SharpZipLib.Zip;

namespace DatabaseSetup
{
    public class ZipHelper
    {
        /// <summary>
        /// Unpacks every entry of the zip into the folder, keeping the entries' folders. An empty
        /// password means the zip has none.
        /// </summary>
        public void ExtractFilesFromZip(string zipFile, string targetFolder, string password)
        {
            var zip = new FastZip();
            if (!string.IsNullOrEmpty(password))
                zip.Password = password;
            zip.ExtractZip(zipFile, targetFolder, null);
        }
    }
}
