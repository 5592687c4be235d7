using System;
using System.IO;

namespace SMO
{
    public static class LogService
    {
        /// <summary>Appends the time and the exception to Log.txt under the user's local application data, in a folder named after the program.</summary>
        public static void Log(Exception ex)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "Log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + ex + "\r\n\r\n");
        }
    }
}
