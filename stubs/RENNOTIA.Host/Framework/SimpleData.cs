// Stand-in for the host ERP's generated typed tables of its own master data: one base that builds a
// table's columns and TableInfo from a column list (the first column is the key), and a row base.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENNOTIA.Framework.DAL;

namespace RENNOTIA.Framework.Common
{
    public abstract class SimpleDataTable<TRow> : BaseDataTable<TRow> where TRow : BaseDataRow
    {
        protected SimpleDataTable(string tableName) : base(tableName)
        {
        }

        /// <summary>The table's columns; the first is the key.</summary>
        protected abstract (string Name, Type Type)[] ColumnList { get; }

        public override void InitVars()
        {
        }

        public override void InitClass()
        {
            foreach (var column in ColumnList)
                Columns.Add(column.Name, Nullable.GetUnderlyingType(column.Type) ?? column.Type);
            Constraints.Add(new UniqueConstraint("PK_" + TableName, Columns[0], true));
        }

        public override TableInfo TableInfo
        {
            get
            {
                var info = new TableInfo { ReadFromDBObject = "[" + TableName + "]", SaveToDBObject = "[" + TableName + "]", PKColumn = ColumnList[0].Name };
                info.ColumnInfos.AddRange(ColumnList.Select(c => new DBColumnInfo(c.Name, c.Name, ColumnDirection.ReadSave, 0, SqlDbType.Variant)));
                return info;
            }
        }

        public override List<ColumnInfo> GetColumns()
        {
            var columns = new List<ColumnInfo>();
            GetColumns(columns);
            return columns;
        }

        public override void GetColumns(List<ColumnInfo> columns)
        {
            columns.AddRange(ColumnList.Select((c, i) => new TextColumnInfo(c.Name, c.Name, c.Name) { Visible = i > 0, Order = i }));
        }

        public override string EntityNamePersian => TableName;
        public override string EntityNameEnglish => TableName;

        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(GetType());

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (DataRow)Activator.CreateInstance(typeof(TRow), builder);
    }

    public abstract class SimpleDataRow : BaseDataRow
    {
        protected SimpleDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        protected T Get<T>(string column)
        {
            object value = this[column];
            return value == DBNull.Value ? default(T) : (T)value;
        }

        protected void Set(string column, object value)
        {
            this[column] = value ?? DBNull.Value;
        }

        public override int ID
        {
            get => Get<int>(Table.Columns[0].ColumnName);
            set => Set(Table.Columns[0].ColumnName, value);
        }
    }

    /// <summary>A dataset of one master table.</summary>
    public abstract class SimpleDataSet<TTable> : BaseDataSet where TTable : DataTable, new()
    {
        protected SimpleDataSet()
        {
            InitClass();
        }

        protected TTable Table { get; private set; }

        public override DataTable MasterDataTable => Table;

        public override UI.BaseUIView DefaultView => null;

        protected override void InitClass()
        {
            Table = new TTable();
            Tables.Add(Table);
        }
    }
}
