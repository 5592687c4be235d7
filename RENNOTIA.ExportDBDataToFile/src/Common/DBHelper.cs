/*
 * Builds SQL Server connection strings, lists a server's databases through SMO, runs text queries
 * into DataTables, and creates empty DataTables with fixed Party and Item column layouts.
 * GetDatabases connects to master with a string from GetConnectionString. GetDataTable works on a
 * SqlConnection the caller supplies and builds its command through the private CreateCommand. The
 * class holds no state, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using RENNOTIA.Framework.Helper;

namespace RENNOTIA.ExportDBDataToFile.Common
{
    public static class DBHelper
    {
        /// <summary>
        /// Null arguments become empty strings, so the builder never receives null.
        /// SqlConnectionStringBuilder quotes any value that contains separators. With ("srv", "db",
        /// "u", "p") the result is "Data Source=srv;Initial Catalog=db;User
        /// ID=u;Password=p;MultipleActiveResultSets=True", using SQL Server login rather than
        /// integrated security.
        /// </summary>
        public static string GetConnectionString(string dataSource, string dbName, string userName, string password)
        {
            var builder = new SqlConnectionStringBuilder();
            builder.DataSource = dataSource ?? string.Empty;
            builder.InitialCatalog = dbName ?? string.Empty;
            builder.UserID = userName ?? string.Empty;
            builder.Password = password ?? string.Empty;
            // MARS lets one connection keep more than one reader open at a time.
            builder.MultipleActiveResultSets = true;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Always connects to master first and sets the ref argument to that name. During the loop
        /// the argument holds the database being handled, so after a normal return it names the
        /// last one listed; if an exception escapes, it shows which database was reached. Returns
        /// one DatabaseInfo per database with a non-empty name, with Name and Title both set to
        /// that name.
        /// </summary>
        public static List<DatabaseInfo> GetDatabases(string dataSource, ref string currentDatabase, string userName, string password)
        {
            currentDatabase = "master";
            // The System.Data.SqlClient builder's string is handed to Microsoft.Data.SqlClient
            // with TrustServerCertificate appended, so the server certificate is accepted without
            // chain validation.
            using (var connection = new Microsoft.Data.SqlClient.SqlConnection(GetConnectionString(dataSource, currentDatabase, userName, password) + ";TrustServerCertificate=True"))
            {
                // SMO opens the wrapped connection when it first needs it, and the using block
                // disposes it at the end.
                var server = new Server(new ServerConnection(connection));
                // ToList reads the whole database collection before the loop begins.
                var databases = server.Databases.Cast<Database>().ToList();
                var databaseInfos = new List<DatabaseInfo>();

                foreach (Database database in databases)
                {
                    currentDatabase = database.Name;
                    // A failure for one database is shown in a message box with its name, and the
                    // loop goes on to the next, so one bad entry does not stop the listing.
                    try
                    {
                        var databaseInfo = new DatabaseInfo();
                        databaseInfo.Name = database.Name;
                        databaseInfo.Title = database.Name;

                        // Entries with a null or empty name are dropped without a message.
                        if (!string.IsNullOrEmpty(databaseInfo.Name))
                            databaseInfos.Add(databaseInfo);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Database Name:{0}\r\n{1}", database.Name, ex.Message));
                    }
                }

                return databaseInfos;
            }
        }

        /// <summary>
        /// Runs sql as a text command with the given parameters on the caller's connection and
        /// returns all result rows in a new DataTable. Fill opens a closed connection and closes it
        /// again, but leaves an open one open. The command and adapter are disposed before the
        /// table is used, which is fine because Fill has already copied the rows.
        /// </summary>
        public static DataTable GetDataTable(SqlConnection sqlConnection, string sql, params SqlParameter[] parameters)
        {
            using (SqlCommand selectCommand = CreateCommand(sqlConnection, sql, parameters))
            {
                using (SqlDataAdapter adapter = new SqlDataAdapter())
                {
                    DataTable dataTable = new DataTable();
                    adapter.SelectCommand = selectCommand;
                    // Passthrough keeps the query's column names as the table's column names.
                    adapter.MissingMappingAction = MissingMappingAction.Passthrough;

                    adapter.Fill(dataTable);
                    return dataTable;
                }
            }
        }

        /// <summary>
        /// Returns an empty table named Party with 14 typed columns. Their names and order are
        /// those of the aliases in DaraElectricExportParty's script.
        /// </summary>
        public static DataTable CreatePartyDataTable()
        {
            DataColumn type = new DataColumn("Type", typeof(int));
            DataColumn code = new DataColumn("Code", typeof(string));
            DataColumn firstName = new DataColumn("FirstName", typeof(string));
            DataColumn lastName = new DataColumn("LastName", typeof(string));
            DataColumn isCustomer = new DataColumn("IsCustomer", typeof(bool));
            DataColumn isVendor = new DataColumn("IsVendor", typeof(bool));
            DataColumn isSeller = new DataColumn("IsSeller", typeof(bool));
            DataColumn economicCode = new DataColumn("EconomicCode", typeof(string));
            DataColumn nationalCode = new DataColumn("NationalCode", typeof(string));
            DataColumn openingBalanceType = new DataColumn("OpeningBalanceType", typeof(int));
            DataColumn openingBalanceAmount = new DataColumn("OpeningBalanceAmount", typeof(decimal));
            DataColumn postCode = new DataColumn("PostCode", typeof(string));
            DataColumn address = new DataColumn("Address", typeof(string));
            DataColumn phone = new DataColumn("Phone", typeof(string));

            var dataTable = new DataTable("Party");
            dataTable.Columns.AddRange(new[]{type,code,firstName,lastName,isCustomer,isVendor,isSeller,economicCode,nationalCode,
                                             openingBalanceType,openingBalanceAmount,postCode,address,phone});

            return dataTable;
        }

        /// <summary>
        /// Returns an empty table named Item with 16 typed columns. Their names and order are those
        /// of the aliases in DaraElectricExportItem's script.
        /// </summary>
        public static DataTable CreateItemDataTable()
        {
            DataColumn type = new DataColumn("Type", typeof(int));
            DataColumn code = new DataColumn("Code", typeof(string));
            DataColumn title = new DataColumn("Title", typeof(string));
            DataColumn barCode = new DataColumn("BarCode", typeof(string));
            DataColumn iranCode = new DataColumn("IranCode", typeof(string));
            DataColumn unitTitle = new DataColumn("UnitTitle", typeof(string));
            DataColumn dutyPercent = new DataColumn("DutyPercent", typeof(decimal));
            DataColumn taxPercent = new DataColumn("TaxPercent", typeof(decimal));
            DataColumn itemDefaultPrice = new DataColumn("ItemDefaultPrice", typeof(decimal));
            DataColumn description = new DataColumn("Description", typeof(string));
            DataColumn itemOpeningQuantity = new DataColumn("ItemOpeningQuantity", typeof(int));
            DataColumn itemOpeningPurchasePrice = new DataColumn("ItemOpeningPurchasePrice", typeof(decimal));
            DataColumn maximumAmount = new DataColumn("MaximumAmount", typeof(decimal));
            DataColumn minimumAmount = new DataColumn("MinimumAmount", typeof(decimal));
            DataColumn tracingOnPurchasePrice = new DataColumn("TracingOnPurchasePrice", typeof(decimal));
            DataColumn compoundBarcodeCode = new DataColumn("CompoundBarcodeCode", typeof(string));

            var dataTable = new DataTable("Item");
            dataTable.Columns.AddRange(new[]{type,code,title,barCode,iranCode,unitTitle,dutyPercent,taxPercent,itemDefaultPrice,
                                             description,itemOpeningQuantity,itemOpeningPurchasePrice,maximumAmount,minimumAmount,
                                             tracingOnPurchasePrice, compoundBarcodeCode});

            return dataTable;
        }

        /// <summary>
        /// Takes the command object from DatabaseHelper.CreateCommand, then sets its text and type.
        /// A null parameter array adds nothing. Each SqlParameter is added as given, and ADO.NET
        /// lets a parameter belong to only one command's collection.
        /// </summary>
        private static SqlCommand CreateCommand(SqlConnection connection, string sql, params SqlParameter[] parameters)
        {
            var command = DatabaseHelper.CreateCommand(connection, 0);
            command.CommandText = sql;
            command.CommandType = CommandType.Text;
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }

    }
}
