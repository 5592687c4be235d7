// Stand-in for the host ERP's list views (RENNOTIA.Framework.UI): what a list or selector shows of a
// typed table; only the members the parts call.
using System;
using System.Collections.Generic;
using RENNOTIA.Framework.Common;

namespace RENNOTIA.Framework.UI
{
    public abstract class BaseUIView
    {
    }

    public class DataTableUIView<TDataSet, TDataTable, TRow> : BaseUIView
        where TDataSet : BaseDataSet
        where TDataTable : BaseDataTable<TRow>, new()
        where TRow : BaseDataRow
    {
        public Func<TRow, bool> ClientSideFilter { get; set; }

        public virtual List<TRow> GetList()
        {
            return new List<TRow>();
        }

        /// <summary>The table's own columns, fresh on each call.</summary>
        public virtual void GetColumns(List<ColumnInfo> columns)
        {
            new TDataTable().GetColumns(columns);
        }
    }

    public interface IListViewProvider
    {
        IDictionary<string, string> ListViews { get; }
        void SetListView(string listViewKey);
        string DefaultViewKey { get; }
    }
}
