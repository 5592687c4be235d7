// Stand-in for the host ERP's typed data bases (RENNOTIA.Framework.Common): typed DataSet, table and row
// bases, column display metadata, validation rules and lookups; only the members the parts call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using RENNOTIA.Framework.DAL;

namespace RENNOTIA.Framework.Common
{
    public interface IBaseDataTable
    {
        string EntityName { get; }
        TableInfo TableInfo { get; }
    }

    public interface IVersionBased
    {
        int Version { get; set; }
    }

    public interface ITrackedDataRow
    {
        DateTime CreationDate { get; set; }
        DateTime LastModificationDate { get; set; }
    }

    public interface IIDBased
    {
        int ID { get; }
    }

    public class RowChangeEventArgs<T> : EventArgs
    {
        public RowChangeEventArgs(T row, DataRowAction action)
        {
            Row = row;
            Action = action;
        }

        public T Row { get; }
        public DataRowAction Action { get; }
    }

    /// <summary>The row states and values that a save may change, taken before it.</summary>
    public class DataSetStateBackup
    {
        internal readonly List<Tuple<DataRow, DataRowState, object[]>> Rows = new List<Tuple<DataRow, DataRowState, object[]>>();
    }

    public abstract class BaseDataSet : DataSet
    {
        protected BaseDataSet()
        {
        }

        protected BaseDataSet(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
        }

        public abstract DataTable MasterDataTable { get; }

        public abstract UI.BaseUIView DefaultView { get; }

        protected abstract void InitClass();

        /// <summary>
        /// Clears the editor's "data changed" mark; the stand-in's editor keeps no such mark of its
        /// own (the row states carry the changes), so there is nothing to clear.
        /// </summary>
        public void ResetDataChanged()
        {
        }

        public bool HasAnyChanges()
        {
            return HasChanges();
        }

        public DataSetStateBackup GetStateBackup()
        {
            var backup = new DataSetStateBackup();
            foreach (DataTable table in Tables)
                foreach (DataRow row in table.Rows)
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified)
                        backup.Rows.Add(Tuple.Create(row, row.RowState, row.ItemArray));
            return backup;
        }

        /// <summary>After a failed save: gives the added and modified rows back the IDs, references and versions they had before it.</summary>
        public void RestoreVersionsState(DataSetStateBackup backup)
        {
            bool enforce = EnforceConstraints;
            EnforceConstraints = false;
            foreach (var entry in backup.Rows)
                if (entry.Item1.RowState != DataRowState.Deleted && entry.Item1.RowState != DataRowState.Detached)
                    entry.Item1.ItemArray = entry.Item3;
            EnforceConstraints = enforce;
        }

        /// <summary>Rows that were added before the save stay marked as added until the changes are accepted.</summary>
        public void RestoreAddedState(DataSetStateBackup backup)
        {
            foreach (var entry in backup.Rows)
                if (entry.Item2 == DataRowState.Added && entry.Item1.RowState == DataRowState.Unchanged)
                    entry.Item1.SetAdded();
        }
    }

    public abstract class BaseDataTable<TRow> : TypedTableBase<TRow>, IBaseDataTable where TRow : BaseDataRow
    {
        protected BaseDataTable(string tableName)
        {
            TableName = tableName;
            BeginInit();
            InitClass();
            EndInit();
        }

        protected BaseDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            InitVars();
        }

        protected BaseDataTable(DataTable table)
        {
            TableName = table.TableName;
            Locale = table.Locale;
            Namespace = table.Namespace;
            Prefix = table.Prefix;
            CaseSensitive = table.CaseSensitive;
        }

        public new event EventHandler<RowChangeEventArgs<TRow>> RowDeleting;
        public new event EventHandler<RowChangeEventArgs<TRow>> RowDeleted;

        public abstract void InitVars();
        public abstract void InitClass();
        public abstract TableInfo TableInfo { get; }
        public abstract List<ColumnInfo> GetColumns();

        public virtual void GetColumns(List<ColumnInfo> columns)
        {
        }

        public abstract string EntityNamePersian { get; }
        public abstract string EntityNameEnglish { get; }

        public string EntityName => EntityNamePersian;

        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        /// <summary>A new detached row with its default values and a temporary (negative) ID unique in this table.</summary>
        public TRow NewTypedRow()
        {
            var row = (TRow)NewRow();
            int min = 0;
            foreach (DataRow r in Rows)
                if (r.RowState != DataRowState.Deleted)
                    min = Math.Min(min, ((TRow)r).ID);
            row.ID = min - 1;
            row.SetDefaultValues();
            return row;
        }

        /// <summary>Child and parent row arrays come typed as TRow[].</summary>
        protected override Type GetRowType() => typeof(TRow);

        public void AddRow(TRow row)
        {
            Rows.Add(row);
        }

        /// <summary>Checks every live row against its rules, setting the column errors; true when none fails.</summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (var row in this.Where(r => r.RowState != DataRowState.Deleted))
                valid &= row.Validate();
            return valid;
        }

        protected override void OnRowDeleting(DataRowChangeEventArgs e)
        {
            base.OnRowDeleting(e);
            RowDeleting?.Invoke(this, new RowChangeEventArgs<TRow>((TRow)e.Row, e.Action));
        }

        protected override void OnRowDeleted(DataRowChangeEventArgs e)
        {
            base.OnRowDeleted(e);
            RowDeleted?.Invoke(this, new RowChangeEventArgs<TRow>((TRow)e.Row, e.Action));
        }
    }

    public abstract class BaseDataRow : DataRow
    {
        private readonly Dictionary<string, List<ValidationRule>> rules = new Dictionary<string, List<ValidationRule>>();

        protected BaseDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        public abstract int ID { get; set; }

        public virtual void SetDefaultValues()
        {
        }

        public virtual void RegisterValidationRules()
        {
        }

        /// <summary>Adds a rule for the column; a null rule leaves the column without rules.</summary>
        protected void AddRule(string columnName, ValidationRule rule)
        {
            if (rule == null)
            {
                rules.Remove(columnName);
                return;
            }
            if (!rules.TryGetValue(columnName, out var list))
                rules[columnName] = list = new List<ValidationRule>();
            list.Add(rule);
        }

        /// <summary>The current value, or the original one of a deleted row.</summary>
        public T GetAvailableValue<T>(string columnName)
        {
            object value = RowState == DataRowState.Deleted ? this[columnName, DataRowVersion.Original] : this[columnName];
            return value == DBNull.Value ? default(T) : (T)value;
        }

        internal bool Validate()
        {
            rules.Clear();
            ClearErrors();
            RegisterValidationRules();
            bool valid = true;
            foreach (var pair in rules)
                foreach (var rule in pair.Value)
                    if (!rule.IsValid(this[pair.Key]))
                    {
                        SetColumnError(pair.Key, rule.Message);
                        valid = false;
                        break;
                    }
            return valid;
        }
    }

    public abstract class ValidationRule
    {
        public abstract string Message { get; }
        public abstract bool IsValid(object value);
    }

    public class RequiredValidationRule : ValidationRule
    {
        public override string Message => FrameworkMessages.FieldIsRequired.Title;

        public override bool IsValid(object value)
        {
            return value != null && value != DBNull.Value && !(value is string s && s.Trim().Length == 0);
        }
    }

    public enum LogicalOperator
    {
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }

    public class LogicalValidationRule : ValidationRule
    {
        private readonly LogicalOperator op;
        private readonly decimal operand;

        public LogicalValidationRule(LogicalOperator op, decimal value)
        {
            this.op = op;
            operand = value;
        }

        public override string Message => string.Format(FrameworkMessages.InvalidValue.Title, op, operand);

        /// <summary>An empty value is left to the required rule.</summary>
        public override bool IsValid(object value)
        {
            if (value == null || value == DBNull.Value)
                return true;
            decimal v = Convert.ToDecimal(value);
            switch (op)
            {
                case LogicalOperator.GreaterThan: return v > operand;
                case LogicalOperator.GreaterThanOrEqual: return v >= operand;
                case LogicalOperator.LessThan: return v < operand;
                default: return v <= operand;
            }
        }
    }

    public enum VisibilityType
    {
        Hidden,
        ReadOnly,
        Default,
        Searchable,
        Everytime,
        Always,
        Never
    }

    public enum CalendarType
    {
        Persian,
        Gregorian
    }

    public enum DateTimeDisplayType
    {
        DateTime,
        Date
    }

    /// <summary>How a column of a typed table is shown in lists and grids.</summary>
    public class ColumnInfo
    {
        public ColumnInfo(string propertyName, string titlePersian, string titleEnglish)
        {
            PropertyName = propertyName;
            TitlePersian = titlePersian;
            TitleEnglish = titleEnglish;
        }

        public string PropertyName { get; set; }
        public string TitlePersian { get; set; }
        public string TitleEnglish { get; set; }
        public bool Visible { get; set; }
        public int Order { get; set; }
        public VisibilityType Visibility { get; set; }
        public int DefaultDisplayWidth { get; set; }
        public bool IsSearchField { get; set; }
        public bool IsSecondText { get; set; }
        public bool ExplicitLeftToRight { get; set; }
    }

    public class TextColumnInfo : ColumnInfo
    {
        public TextColumnInfo(string propertyName, string titlePersian, string titleEnglish) : base(propertyName, titlePersian, titleEnglish) { }
    }

    public class CurrencyColumnInfo : ColumnInfo
    {
        public CurrencyColumnInfo(string propertyName, string titlePersian, string titleEnglish) : base(propertyName, titlePersian, titleEnglish) { }
    }

    public class BooleanColumnInfo : ColumnInfo
    {
        public BooleanColumnInfo(string propertyName, string titlePersian, string titleEnglish) : base(propertyName, titlePersian, titleEnglish) { }
    }

    public class ReferenceColumnInfo : ColumnInfo
    {
        public ReferenceColumnInfo(string propertyName, string titlePersian, string titleEnglish) : base(propertyName, titlePersian, titleEnglish) { }
    }

    public class IntegerColumnInfo : ColumnInfo
    {
        public IntegerColumnInfo(string propertyName, string titlePersian, string titleEnglish) : base(propertyName, titlePersian, titleEnglish) { }
        public bool HasThousandSeparator { get; set; }
    }

    public class FloatColumnInfo : ColumnInfo
    {
        public FloatColumnInfo(string propertyName, string titlePersian, string titleEnglish) : base(propertyName, titlePersian, titleEnglish) { }
        public bool HasThousandSeparator { get; set; }
        public int PrecisionCount { get; set; }
    }

    public class DateTimeColumnInfo : ColumnInfo
    {
        public DateTimeColumnInfo(string propertyName, string titlePersian, string titleEnglish, string format) : base(propertyName, titlePersian, titleEnglish)
        {
        }

        public DateTimeColumnInfo(string propertyName, string titlePersian, string titleEnglish, CalendarType calendarType, DateTimeDisplayType displayType) : base(propertyName, titlePersian, titleEnglish)
        {
        }
    }

    public class LookupItem
    {
        public LookupItem(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }

    public static class LookupService
    {
        /// <summary>The title of an enum value: its name (the host keeps no other lookup titles here).</summary>
        public static LookupItem Lookup<T>(this T value) where T : struct
        {
            return new LookupItem(value.ToString());
        }
    }

    public static class DeveloperHelper
    {
        public static T CastRefCheckDBNull<T>(this object value) where T : class
        {
            return value == null || value == DBNull.Value ? null : (T)value;
        }
    }
}

namespace RENNOTIA.Framework.Common.Attributes
{
    /// <summary>Marks a typed table for XML serialisation; it changes nothing here.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlSerializerFormatAttribute : Attribute
    {
    }
}

namespace RENNOTIA.Framework.Common.DependentTables
{
    internal static class Placeholder
    {
    }
}
