/*
 * Locates a .dat archive beside the running assembly, unpacks it into the installer's temp folder
 * and returns the folder that holds the SQL scripts; it also creates a database with data and log
 * files at a chosen server path, stores a company title in a database, checks database names and
 * switches the keyboard input language. All SQL runs through ScriptEngine instances built from the
 * Session server and credentials. Errors are collected from engine.ExceptionMessages rather than
 * caught, and each user-facing message is Farsi or English according to Session.Language.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using SMO;
using ICSharpCode.SharpZipLib;

namespace DatabaseSetup
{
    public static class Helper
    {
        public static string ExtractScripts()
        {
            // CodeBase is a file URI; after GetDirectoryName its prefix reads "file:\" (Windows)
            // or "file:" (Mono), and stripping it leaves a plain folder path.
            var dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).Replace("file:\\", "").Replace("file:", "");
            var folder = new DirectoryInfo(dir);
            var files = folder.GetFiles("*.dat");
            if (files.Length > 0)
            {
                var helper = new ZipHelper();
                var tempFolder = UpdateInstallerHelper.TempFolder;
                // Only the first .dat file returned by GetFiles is extracted; any others in the
                // folder are ignored.
                helper.ExtractFilesFromZip(files[0].FullName, tempFolder, "");
                // Folder names are lowercased, so the checks below ignore case, and DBObjects is
                // tested before SqlScripts, so it wins when both exist.
                var subdirs = Directory.GetDirectories(tempFolder).Select(p => Path.GetFileName(p).ToLower());
                if (subdirs.Contains("dbobjects"))
                {
                    return Path.Combine(tempFolder, "DBObjects");
                }
                if (subdirs.Contains("sqlscripts"))
                {
                    return Path.Combine(tempFolder, "SqlScripts");
                }
                var newFolder = new DirectoryInfo(tempFolder);
                // Fallback: the .sql files may sit anywhere under the temp folder, so the search
                // is recursive and the temp root itself is returned.
                var scripts = newFolder.GetFiles("*.sql", SearchOption.AllDirectories);
                if (scripts.Length == 0)
                    throw new Exception(Session.Language == Language.Farsi ? "هيچ فايلي براي اجرا پيدا نشد" : "No files found for update");
                return tempFolder;
            }
            throw new Exception(Session.Language == Language.Farsi ? "فايل اطلاعات پايگاه داده پيدا نشد" : "Error finding database update file");
        }

        public static string CreateDatabase(string name, string path)
        {
            string resultMsg = "";
            ScriptEngine engine = new ScriptEngine(Session.Server, "master", Session.User, Session.Password, UpdateInstallerHelper.ApplicationName);
            // Doubling ']' lets the name sit inside a bracketed identifier, so "a]b" becomes
            // [a]]b]; a null name becomes empty.
            string safeName = (name ?? "").Replace("]", "]]");
            // The file paths use the raw name, then single quotes are doubled for the string
            // literals, so path D:\Data and name Acme give 'D:\Data\Acme_data.mdf'. The data file
            // starts at 10 MB, and the log file starts at 5 MB and is capped at 1024 MB.
            string script = string.Format(@"CREATE DATABASE [{0}]  ON  ( NAME = [{0}_data],     FILENAME = '{1}',     SIZE = 10MB,    FILEGROWTH = 5 ) LOG ON  ( NAME = [{0}_log],     FILENAME = '{2}',     SIZE = 5MB,     MAXSIZE = 1024MB,     FILEGROWTH = 5MB )", safeName, Path.Combine(path, name + "_data.mdf").Replace("'", "''"), Path.Combine(path, name + "_log.ldf").Replace("'", "''"));
            engine.RunScript(script, "Create Database", false);


            // Each error is lowercased and compared with lowercased SQL Server phrases; a match
            // adds a localized explanation before it, but "already exists" replaces the whole
            // text.
            foreach (string item in engine.ExceptionMessages)
            {
                string errmsg = item.ToLower();
                if (errmsg.Contains("Directory lookup for the file".ToLower()))
                {
                    errmsg = (Session.Language == Language.Farsi ? "مسير تعيين شده بر روي سرور وجود ندارد\r\n" : "Invalid path on server") + errmsg;
                }
                else if (errmsg.Contains("the file must be decompressed".ToLower()))
                {
                    errmsg = (Session.Language == Language.Farsi ? "امكان ايجاد فايل بر روي مسير انتخاب شده وجود ندارد.\r\n درايو انتخاب شده فشرده شده است \r\n لطفا بر روي درايو مورد نظر راست كليك كرده و از صفحه تنظيمات، تيك مربوط به فشرده سازي را برداريد.\r\n" : "Error creating files on server\r\nSelected drive is compressed\r\nRight click on drive and uncheck compression option via property page") + errmsg;
                }
                else if (errmsg.Contains("Some file names listed could not be created".ToLower()))
                {
                    errmsg = (Session.Language == Language.Farsi ? "امكان ايجاد فايل بر روي سرور وجود ندارد.\r\n ممكن است كه اين فايلها قبلا در مسير تعيين شده وجود داشته باشند.\r\n لطفا آنها را حذف كنيد\r\n" : "Error creating files on server\r\nThe files might be existed with the same name is specified path") + errmsg;
                }
                else if (errmsg.Contains("already exists".ToLower()))
                {
                    errmsg = Session.Language == Language.Farsi ? "قبلا بانك اطلاعاتي با همين نام ايجاد شده است. لطفا عمليات را تكرار كرده و نام ديگري انتخاب كنيد" : "Database name is repetetive;Redo the operation and choose a different name";
                }
                resultMsg += errmsg;
            }
            // The recovery model is switched to Simple only when the create step reported no
            // errors.
            if (engine.ExceptionMessages.Count == 0)
            {
                try
                {
                    engine.RunScript(string.Format("ALTER DATABASE [{0}] SET RECOVERY Simple", safeName), "Set Recovery Model", false);
                    foreach (var item in engine.ExceptionMessages)
                        resultMsg += item + "\r\n";
                }
                catch (Exception ex)
                {
                    // If setting the recovery model throws, the database that was just created is
                    // cleaned up: the clearDBUsers procedure runs for it, the database is dropped,
                    // and the exception goes back to the caller.
                    engine.RunScript(string.Format("exec clearDBUsers '{0}'", (name ?? "").Replace("'", "''")), "Clear Users", false);
                    engine.RunScript(string.Format("drop database [{0}]", safeName), "Drop database", false);
                    throw ex;
                }
            }
            return resultMsg;
        }

        public static string SetDatabaseTitle(string name, string title)
        {
            string resultMsg = "";
            // Connects to the named database itself, not master, so the configuration procedure is
            // looked up there.
            ScriptEngine engine = new ScriptEngine(Session.Server, name, Session.User, Session.Password, UpdateInstallerHelper.ApplicationName);
            string safeTitle = (title ?? "").Replace("'", "''");
            // Does nothing when FMK.spSetConfiguration is missing; otherwise the same
            // quote-escaped title is stored under both CompanyName and CompanyName_En.
            engine.RunScript(string.Format(@"
                if (object_id('FMK.spSetConfiguration') is not null) 
                begin 
                    Exec [FMK].[spSetConfiguration] 'CompanyName','{0}';
                    Exec [FMK].[spSetConfiguration] 'CompanyName_En','{1}';
                end;", safeTitle, safeTitle));

            foreach (string item in engine.ExceptionMessages)
                resultMsg += item + "\r\n";
            return resultMsg;
        }

        /// <summary>
        /// Rejects any name that int.TryParse accepts, such as "123" or "-5", and then requires
        /// every character to be an ASCII letter, a digit or an underscore; an empty string passes
        /// both checks and returns true.
        /// </summary>
        public static bool DbNameIsvalid(string name)
        {
            bool allCharsAreDigitOrLetter = true;
            int val = 0;
            if (int.TryParse(name, out val))
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "نام بانك اطلاعاتي بايد تركيبي از حروف لاتين و اعداد باشد" : "Company name should be combination of alphabet and digits");
                return false;
            }
            // char.IsDigit accepts any Unicode decimal digit, such as Arabic-Indic digits, while
            // letters are limited to ASCII ranges.
            name.ToCharArray().ToList().ForEach(c => allCharsAreDigitOrLetter = allCharsAreDigitOrLetter && (char.IsDigit(c) || ((c <= 'z' && c >= 'a') || (c <= 'Z' && c >= 'A') || (c == '_'))));
            if (allCharsAreDigitOrLetter == false)
            {
                SgMessageBox.Show(Session.Language == Language.Farsi ? "نام بانك اطلاعاتي بايد تركيبي از حروف لاتين و اعداد باشد" : "Company name should be combination of alphabet and digits");
                return false;
            }
            return true;
        }
        public static void SetLanguageToFarsi()
        {
            // Switches keyboard input to the fa-IR culture's layout; SetLanguageToEnglish below
            // does the same with en-US.
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("fa-IR"));
        }
        public static void SetLanguageToEnglish()
        {
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo("en-US"));
        }
    }
}
