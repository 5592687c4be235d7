// Stand-in for the host ERP's database helper (RENNOTIA.Framework.Helper): only the members the parts call.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Mono.Data.Sqlite;
using RENNOTIA.Framework.DAL;

namespace RENNOTIA.Framework.Helper
{
    public static class DatabaseHelper
    {
        /// <summary>A new command on the connection, which is not opened here; a timeout of 0 means no limit.</summary>
        public static SqlCommand CreateCommand(SqlConnection connection, int timeout)
        {
            return new SqlCommand { Connection = connection, CommandTimeout = timeout };
        }

        public static DateTime GetNow()
        {
            return DateTime.Now;
        }

        public static int ExecuteNoneQueryCommand(string sql)
        {
            return Database.Execute(sql);
        }

        public static DataTable GetDataTable(string sql, params SqlParameter[] parameters)
        {
            return Database.Query(sql, parameters.Select(p => new SqliteParameter(p.ParameterName, Database.ToDb(p.Value))).ToArray());
        }
    }

    public static class EnvironmentHelper
    {
        public static string ExecutionPath => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The fiscal period the host works in: the latest one.</summary>
        public static FiscalPeriodManagement.Common.FiscalPeriodRow CurrentFiscalPeriod
            => Caching.CacheManager.GetList<FiscalPeriodManagement.Common.FiscalPeriodRow>().OrderByDescending(p => p.StartDate).FirstOrDefault();
    }
}
