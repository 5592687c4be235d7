using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace DatabaseSetup
{
    public static class UpdateInstallerHelper
    {
        static readonly Dictionary<string, string> messages = new Dictionary<string, string>();

        public static string ApplicationName
        {
            get { return "DatabaseSetup"; }
        }

        /// <summary>
        /// HKCU\Software\DatabaseSetup, where the last backup folder (DBPath) is kept.
        /// </summary>
        public static RegistryKey RegisteryKey
        {
            get { return Registry.CurrentUser.CreateSubKey(@"Software\" + ApplicationName); }
        }

        /// <summary>
        /// A new empty folder on each read, so that the scripts are unpacked where no earlier
        /// files lie.
        /// </summary>
        public static string TempFolder
        {
            get
            {
                var folder = Path.Combine(Path.GetTempPath(), ApplicationName + "_" + Path.GetRandomFileName());
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Farsi unless an argument is "en". The UI culture follows.
        /// </summary>
        public static void SetLangauge(string[] args)
        {
            Session.Language = Array.IndexOf(args ?? new string[0], "en") >= 0 ? Language.English : Language.Farsi;
            // The forms read their texts for this culture (the fa satellite for Farsi).
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Session.Language == Language.Farsi ? "fa-IR" : "en-US");
        }

        /// <summary>
        /// The texts SgMessageBox shows on its own, in the session language.
        /// </summary>
        public static void RegisterMessages()
        {
            bool farsi = Session.Language == Language.Farsi;
            messages["MessageTitle"] = farsi ? "پيغام" : "Message";
            messages["OperationIsDone"] = farsi ? "عمليات با موفقيت انجام شد" : "Operation completed successfully";
        }

        public static string GetMessage(string key)
        {
            string text;
            return messages.TryGetValue(key, out text) ? text : key;
        }

        public static string GetConnectionString(string server, string database, string user, string password)
        {
            var builder = new SqlConnectionStringBuilder();
            builder.DataSource = server ?? "";
            builder.InitialCatalog = database ?? "";
            builder.UserID = user ?? "";
            builder.Password = password ?? "";
            builder.ApplicationName = ApplicationName;
            return builder.ConnectionString;
        }

        /// <summary>
        /// The online user databases of Session.Server. With onlyCompanies, only those that hold
        /// FMK.spSetConfiguration, where Helper.SetDatabaseTitle stores the company titles
        /// (CompanyName, CompanyName_En); a title that can't be read is the database name. An
        /// error reaching the server is shown and gives an empty list.
        /// </summary>
        public static List<SgDatabaseInfo> GetSgDatabases(bool onlyCompanies)
        {
            var list = new List<SgDatabaseInfo>();
            try
            {
                using (var connection = new SqlConnection(GetConnectionString(Session.Server, "master", Session.User, Session.Password)))
                {
                    connection.Open();
                    var names = new List<string>();
                    using (var command = new SqlCommand("select name from sys.databases where database_id > 4 and state = 0 order by name", connection))
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            names.Add(reader.GetString(0));
                    foreach (var name in names)
                    {
                        try
                        {
                            connection.ChangeDatabase(name);
                            if (onlyCompanies && Scalar(connection, "select object_id('FMK.spSetConfiguration')", null) == null)
                                continue;
                            list.Add(new SgDatabaseInfo
                            {
                                Name = name,
                                PersianTitle = ReadTitle(connection, "CompanyName") ?? name,
                                EnglishTitle = ReadTitle(connection, "CompanyName_En") ?? name
                            });
                        }
                        catch (SqlException)
                        {
                            // A database this login can't open is not listed.
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SgMessageBox.Show((Session.Language == Language.Farsi ? "خطا در ارتباط با سرور" : "Error connecting to server") + "\r\n" + ex.Message);
            }
            return list;
        }

        /// <summary>The stored title, or null when it is empty or can't be read.</summary>
        static string ReadTitle(SqlConnection connection, string key)
        {
            try
            {
                var title = Scalar(connection, "if object_id('FMK.Configuration') is not null select Value from FMK.Configuration where Name = @name", key) as string;
                return string.IsNullOrEmpty(title) ? null : title;
            }
            catch (SqlException)
            {
                return null;
            }
        }

        internal static object Scalar(SqlConnection connection, string sql, string name)
        {
            using (var command = new SqlCommand(sql, connection))
            {
                if (name != null)
                    command.Parameters.AddWithValue("@name", name);
                var value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }
    }
}
