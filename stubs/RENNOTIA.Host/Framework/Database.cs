// Stand-in for the host ERP's SQL Server database: one SQLite file (Mono.Data.Sqlite), attached a second
// time as POS so that the plug-in's schema-qualified SQL runs as written. Tables are created from the
// typed tables' TableInfo; a read view is the plug-in's own view script (an embedded <view>.sql) or, when
// it ships none, the save table with the read-only columns left empty.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using RENNOTIA.Framework.Common;

namespace RENNOTIA.Framework.DAL
{
    internal static class Database
    {
        private static readonly HashSet<string> ensured = new HashSet<string>();

        /// <summary>The database file: RENNOTIA.db beside the program.</summary>
        internal static string File => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RENNOTIA.db");

        internal static SqliteConnection Open()
        {
            string file = Path.GetFullPath(File);
            var connection = new SqliteConnection("Data Source=" + file + ";Version=3;");
            connection.Open();
            using (var command = new SqliteCommand("ATTACH DATABASE @file AS POS", connection))
            {
                command.Parameters.Add(new SqliteParameter("@file", file));
                command.ExecuteNonQuery();
            }
            bool first;
            lock (ensured)
                first = ensured.Add(file);
            if (first)
                CreateSchema(connection, file);
            return connection;
        }

        /// <summary>Creates the tables of every typed table loaded so far, then their read views.</summary>
        private static void CreateSchema(SqliteConnection connection, string file)
        {
            Run(connection, "CREATE TABLE IF NOT EXISTS [Configuration] ([Key] TEXT PRIMARY KEY, [Value] TEXT)");
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes)
                .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && typeof(IBaseDataTable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).ToList();
            foreach (var type in types)
                CreateTable(connection, type, file, false);
            foreach (var type in types)
                CreateTable(connection, type, file, true);
        }

        internal static IEnumerable<Type> LoadableTypes(System.Reflection.Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        internal static void EnsureTable(Type type)
        {
            using (var connection = Open())
            {
                CreateTable(connection, type, Path.GetFullPath(File), false);
                CreateTable(connection, type, Path.GetFullPath(File), true);
            }
        }

        private static void CreateTable(SqliteConnection connection, Type type, string file, bool view)
        {
            lock (ensured)
                if (!ensured.Add(file + "|" + type.FullName + view))
                    return;
            var table = (DataTable)Activator.CreateInstance(type);
            var info = ((IBaseDataTable)table).TableInfo;
            if (info?.SaveToDBObject == null)
                return;
            if (!view)
            {
                var columns = info.ColumnInfos.Where(c => c.IsSaved && c.DBColumnName != info.PKColumn).GroupBy(c => c.DBColumnName)
                    .Select(g => $"[{g.Key}] {SqlType(table.Columns[g.First().ColumnName]?.DataType)}");
                Run(connection, $"CREATE TABLE IF NOT EXISTS {info.SaveToDBObject} ([{info.PKColumn}] INTEGER PRIMARY KEY AUTOINCREMENT"
                    + string.Concat(columns.Select(c => ", " + c)) + ")");
                return;
            }
            if (info.ReadFromDBObject == null || info.ReadFromDBObject == info.SaveToDBObject)
                return;
            string viewName = BareName(info.ReadFromDBObject);
            var resource = type.Assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + viewName + ".sql", StringComparison.OrdinalIgnoreCase));
            if (resource != null)
            {
                using (var reader = new StreamReader(type.Assembly.GetManifestResourceStream(resource)))
                    Run(connection, reader.ReadToEnd());
                return;
            }
            var readOnly = info.ColumnInfos.Where(c => !c.IsSaved).Select(c => c.DBColumnName).Distinct().Select(c => $", NULL AS [{c}]");
            Run(connection, $"CREATE VIEW IF NOT EXISTS {info.ReadFromDBObject} AS SELECT t.*{string.Concat(readOnly)} FROM [{BareName(info.SaveToDBObject)}] t");
        }

        private static string BareName(string dbObject)
        {
            return dbObject.Substring(dbObject.LastIndexOf('.') + 1).Trim('[', ']');
        }

        private static string SqlType(Type type)
        {
            if (type == null || type == typeof(string))
                return "TEXT";
            if (type == typeof(DateTime))
                return "DATETIME";
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                return "NUMERIC";
            return "INTEGER";
        }

        private static void Run(SqliteConnection connection, string sql)
        {
            using (var command = new SqliteCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        internal static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ToInt64(value);
            if (value is bool b)
                return b ? 1 : 0;
            return value;
        }

        internal static object FromDb(object value, Type type)
        {
            if (value == null || value == DBNull.Value)
                return DBNull.Value;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type == typeof(DateTime) && value is string s)
                return DateTime.Parse(s, CultureInfo.InvariantCulture);
            if (type == typeof(bool) && value is string t)
                return t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        internal static int Execute(string sql, params SqliteParameter[] parameters)
        {
            using (var connection = Open())
            using (var command = new SqliteCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                return command.ExecuteNonQuery();
            }
        }

        internal static DataTable Query(string sql, params SqliteParameter[] parameters)
        {
            using (var connection = Open())
            using (var command = new SqliteCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                var result = new DataTable();
                using (var reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        result.Columns.Add(reader.GetName(i), typeof(object));
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        result.Rows.Add(values);
                    }
                }
                return result;
            }
        }

        /// <summary>Loads the rows the effect selects from the table's read object; a row already in the table is overwritten.</summary>
        internal static void Fill(DataTable table, FetchEffect effect)
        {
            var info = ((IBaseDataTable)table).TableInfo;
            var columns = info.ColumnInfos.Where(c => table.Columns.Contains(c.ColumnName)).GroupBy(c => c.ColumnName).Select(g => g.First()).ToList();
            using (var connection = Open())
            using (var command = new SqliteCommand { Connection = connection })
            {
                command.CommandText = "SELECT " + string.Join(", ", columns.Select(c => $"[{c.DBColumnName}]")) + " FROM " + info.ReadFromDBObject + effect.ToSql(info, command);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        var values = new object[table.Columns.Count];
                        for (int i = 0; i < columns.Count; i++)
                        {
                            var column = table.Columns[columns[i].ColumnName];
                            values[column.Ordinal] = FromDb(reader.GetValue(i), column.DataType);
                        }
                        table.LoadDataRow(values, LoadOption.OverwriteChanges);
                    }
            }
        }

        /// <summary>
        /// Writes the table's added, modified and deleted rows in one transaction. An added row gets the ID
        /// the database gives it, and child rows that pointed at its temporary ID follow it; a versioned row
        /// is updated or deleted only if its version is unchanged, and gets the next version.
        /// </summary>
        internal static void Save(DataTable table)
        {
            var info = ((IBaseDataTable)table).TableInfo;
            string pk = TableAdapter<DataTable>.PKColumnName(table, info);
            string version = info.VersionColumn == null ? null : info.ColumnInfos.FirstOrDefault(c => c.DBColumnName == info.VersionColumn)?.ColumnName ?? info.VersionColumn;
            if (version != null && !table.Columns.Contains(version))
                version = null;
            var columns = info.ColumnInfos.Where(c => c.IsSaved && c.DBColumnName != info.PKColumn && table.Columns.Contains(c.ColumnName))
                .GroupBy(c => c.DBColumnName).Select(g => g.First()).ToList();
            var rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Unchanged).ToList();
            if (rows.Count == 0)
                return;
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction(true))
            {
                foreach (var row in rows)
                {
                    var command = new SqliteCommand { Connection = connection, Transaction = transaction };
                    if (row.RowState == DataRowState.Deleted)
                    {
                        command.CommandText = $"DELETE FROM {info.SaveToDBObject} WHERE [{info.PKColumn}] = @pk" + (version != null ? $" AND [{info.VersionColumn}] = @version" : "");
                        command.Parameters.Add(new SqliteParameter("@pk", row[pk, DataRowVersion.Original]));
                        if (version != null)
                            command.Parameters.Add(new SqliteParameter("@version", ToDb(row[version, DataRowVersion.Original])));
                        if (command.ExecuteNonQuery() == 0 && version != null)
                            throw new DBConcurrencyException($"{info.SaveToDBObject} {row[pk, DataRowVersion.Original]}: the row was changed or deleted by someone else.");
                        continue;
                    }
                    var now = DateTime.Now;
                    if (row is ITrackedDataRow tracked)
                    {
                        if (row.RowState == DataRowState.Added)
                            tracked.CreationDate = now;
                        tracked.LastModificationDate = now;
                    }
                    if (row.RowState == DataRowState.Added)
                    {
                        if (version != null)
                            row[version] = 1;
                        object oldId = row[pk];
                        bool keepId = oldId is int id && id > 0;
                        var names = columns.Select(c => c.DBColumnName).ToList();
                        if (keepId)
                            names.Add(info.PKColumn);
                        command.CommandText = $"INSERT INTO {info.SaveToDBObject} ({string.Join(", ", names.Select(n => "[" + n + "]"))}) VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i))})";
                        for (int i = 0; i < columns.Count; i++)
                            command.Parameters.Add(new SqliteParameter("@p" + i, ToDb(row[columns[i].ColumnName])));
                        if (keepId)
                            command.Parameters.Add(new SqliteParameter("@p" + columns.Count, oldId));
                        command.ExecuteNonQuery();
                        if (!keepId)
                        {
                            command.CommandText = "SELECT last_insert_rowid()";
                            command.Parameters.Clear();
                            int newId = Convert.ToInt32(command.ExecuteScalar());
                            row[pk] = newId;
                            foreach (DataRelation relation in table.ChildRelations)
                                if (relation.ParentColumns.Length == 1 && relation.ParentColumns[0].ColumnName == pk)
                                    foreach (DataRow child in relation.ChildTable.Rows)
                                        if (child.RowState != DataRowState.Deleted && Equals(child[relation.ChildColumns[0]], oldId))
                                            child[relation.ChildColumns[0]] = newId;
                        }
                    }
                    else
                    {
                        object oldVersion = version != null ? row[version, DataRowVersion.Original] : null;
                        if (version != null)
                            row[version] = (oldVersion == DBNull.Value ? 0 : Convert.ToInt32(oldVersion)) + 1;
                        command.CommandText = $"UPDATE {info.SaveToDBObject} SET {string.Join(", ", columns.Select((c, i) => $"[{c.DBColumnName}] = @p{i}"))} WHERE [{info.PKColumn}] = @pk"
                            + (version != null ? $" AND ([{info.VersionColumn}] = @version OR [{info.VersionColumn}] IS NULL AND @version IS NULL)" : "");
                        for (int i = 0; i < columns.Count; i++)
                            command.Parameters.Add(new SqliteParameter("@p" + i, ToDb(row[columns[i].ColumnName])));
                        command.Parameters.Add(new SqliteParameter("@pk", row[pk, DataRowVersion.Original]));
                        if (version != null)
                            command.Parameters.Add(new SqliteParameter("@version", oldVersion));
                        if (command.ExecuteNonQuery() == 0)
                            throw new DBConcurrencyException($"{info.SaveToDBObject} {row[pk]}: the row was changed or deleted by someone else.");
                    }
                }
                transaction.Commit();
            }
        }
    }
}
