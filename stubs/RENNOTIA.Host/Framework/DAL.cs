// Stand-in for the host ERP's data access layer (RENNOTIA.Framework.DAL): the host runs on SQL Server,
// this stand-in on SQLite through Mono.Data.Sqlite. A typed table's own TableInfo says where it is read
// from and saved to; the tables are created from it, so the plug-in's SQL runs as written.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;
using RENNOTIA.Framework.Common;

namespace RENNOTIA.Framework.DAL
{
    public enum ColumnDirection
    {
        Input,
        Output,
        InputOutput,
        /// <summary>Computed by the read object; never saved.</summary>
        CalcOutput,
        /// <summary>Only in the read object; never saved.</summary>
        Read,
        ReadSave
    }

    public class DBColumnInfo
    {
        public DBColumnInfo(string columnName, string dbColumnName, ColumnDirection direction, int size, SqlDbType type)
        {
            ColumnName = columnName;
            DBColumnName = dbColumnName;
            Direction = direction;
            Size = size;
            Type = type;
        }

        public string ColumnName { get; }
        public string DBColumnName { get; }
        public ColumnDirection Direction { get; }
        public int Size { get; }
        public SqlDbType Type { get; }
        public bool VisibleInImport { get; set; }
        public bool VisibleInExport { get; set; }
        public bool IsSaved => Direction != ColumnDirection.Read && Direction != ColumnDirection.CalcOutput;
    }

    public class TableInfo
    {
        public string ReadFromDBObject { get; set; }
        public string SaveToDBObject { get; set; }
        public string PKColumn { get; set; }
        public string VersionColumn { get; set; }
        public List<DBColumnInfo> ColumnInfos { get; } = new List<DBColumnInfo>();

        internal string DBName(string columnName)
        {
            var info = ColumnInfos.FirstOrDefault(c => c.ColumnName == columnName);
            return "[" + (info?.DBColumnName ?? columnName) + "]";
        }
    }

    public abstract class Filter
    {
        internal abstract string ToSql(TableInfo info, SqliteCommand command);

        internal static string AddParameter(SqliteCommand command, object value)
        {
            string name = "@f" + command.Parameters.Count;
            command.Parameters.Add(new SqliteParameter(name, Database.ToDb(value)));
            return name;
        }
    }

    public enum SimpleFilterCondition
    {
        IsEqual,
        EqualTo = IsEqual
    }

    public class SimpleFilter : Filter
    {
        private readonly string column;
        private readonly object value;

        public SimpleFilter(string columnName, SimpleFilterCondition condition, object value)
        {
            column = columnName;
            this.value = value;
        }

        internal override string ToSql(TableInfo info, SqliteCommand command)
        {
            if (value == null || value == DBNull.Value)
                return info.DBName(column) + " IS NULL";
            return info.DBName(column) + " = " + AddParameter(command, value);
        }
    }

    public class InCollectionFilter : Filter
    {
        private readonly string column;
        private readonly object[] values;
        private readonly bool negate;

        /// <summary>filterColumn in the values of sourceColumn over the live rows of source.</summary>
        public InCollectionFilter(DataTable source, string filterColumn, string sourceColumn)
            : this(filterColumn, source.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r[sourceColumn]).ToArray())
        {
        }

        public InCollectionFilter(string column, object[] values) : this(column, values, false)
        {
        }

        /// <summary>With notIn, the column's value must be none of the values.</summary>
        public InCollectionFilter(string column, object[] values, bool notIn)
        {
            this.column = column;
            this.values = values;
            negate = notIn;
        }

        internal override string ToSql(TableInfo info, SqliteCommand command)
        {
            if (values.Length == 0)
                return negate ? "1 = 1" : "1 = 0";
            var names = values.Select(v => AddParameter(command, v));
            return info.DBName(column) + (negate ? " NOT IN (" : " IN (") + string.Join(", ", names) + ")";
        }
    }

    public enum OrderByDirection
    {
        Asc,
        Desc
    }

    public class OrderByItem
    {
        public OrderByItem(string column, OrderByDirection direction)
        {
            Column = column;
            Direction = direction;
        }

        public string Column { get; }
        public OrderByDirection Direction { get; }
    }

    public class OrderByItems : List<OrderByItem>
    {
    }

    /// <summary>What a fetch reads: the rows that pass every filter, in the given order, at most TopCount of them (0: all).</summary>
    public class FetchEffect
    {
        private readonly List<Filter> filters = new List<Filter>();
        private readonly OrderByItems orderBy = new OrderByItems();

        public int TopCount { get; set; }

        public FetchEffect AddFilter(Filter filter)
        {
            filters.Add(filter);
            return this;
        }

        public void AddOrderByItems(OrderByItems items)
        {
            orderBy.AddRange(items);
        }

        internal string ToSql(TableInfo info, SqliteCommand command)
        {
            var sql = new StringBuilder();
            if (filters.Count > 0)
                sql.Append(" WHERE ").Append(string.Join(" AND ", filters.Select(f => "(" + f.ToSql(info, command) + ")")));
            if (orderBy.Count > 0)
                sql.Append(" ORDER BY ").Append(string.Join(", ", orderBy.Select(o => info.DBName(o.Column) + (o.Direction == OrderByDirection.Desc ? " DESC" : " ASC"))));
            if (TopCount > 0)
                sql.Append(" LIMIT ").Append(TopCount);
            return sql.ToString();
        }
    }

    public interface IBaseDAO<T>
    {
        T FetchByID(int id);
        T FetchByID(int id, bool withChildren);
        T FetchAll();
        T FetchAll(bool withChildren);
        T FetchByEffect(FetchEffect effect);
        void Save(T dataset);
        void AcceptChanges(T dataset);
    }

    /// <summary>Reads rows of one typed table from its read object and writes its changes to its save object.</summary>
    public class TableAdapter<T> where T : DataTable
    {
        private static TableInfo Info => ((IBaseDataTable)Activator.CreateInstance(typeof(T))).TableInfo;

        public void FillById(int id, T table)
        {
            var info = ((IBaseDataTable)table).TableInfo;
            FillByEffect(new FetchEffect().AddFilter(new SimpleFilter(PKColumnName(table, info), SimpleFilterCondition.IsEqual, id)), table);
        }

        public void FillAll(T table)
        {
            FillByEffect(new FetchEffect(), table);
        }

        public void FillByEffect(FetchEffect effect, T table)
        {
            Database.Fill(table, effect ?? new FetchEffect());
        }

        /// <summary>Writes the added, modified and deleted rows; the changes are accepted only when acceptChanges is set.</summary>
        public void Save(T table, bool acceptChanges)
        {
            Database.Save(table);
            if (acceptChanges)
                table.AcceptChanges();
        }

        public void DeleteById(int id)
        {
            var info = Info;
            Database.Execute($"DELETE FROM {info.SaveToDBObject} WHERE [{info.PKColumn}] = @id", new SqliteParameter("@id", id));
        }

        /// <summary>Deletes the row only if it still has the given version.</summary>
        public void DeleteById(int id, int version)
        {
            var info = Info;
            if (Database.Execute($"DELETE FROM {info.SaveToDBObject} WHERE [{info.PKColumn}] = @id AND [{info.VersionColumn}] = @v",
                new SqliteParameter("@id", id), new SqliteParameter("@v", version)) == 0)
                throw new DBConcurrencyException($"{info.SaveToDBObject} {id}: the row was changed or deleted by someone else.");
        }

        internal static string PKColumnName(DataTable table, TableInfo info)
        {
            return info.ColumnInfos.FirstOrDefault(c => c.DBColumnName == info.PKColumn)?.ColumnName ?? info.PKColumn;
        }
    }
}

namespace RENNOTIA.Framework.DAL.TableAdaptersManager
{
    public static class TableAdapterFactory
    {
        public static TableAdapter<T> GetAdapter<T>() where T : DataTable
        {
            Database.EnsureTable(typeof(T));
            return new TableAdapter<T>();
        }
    }
}
