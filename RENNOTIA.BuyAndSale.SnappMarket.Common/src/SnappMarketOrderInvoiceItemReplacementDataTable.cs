/*
 * Defines a typed ADO.NET table of replacement records, each attached to an order invoice item by
 * a parent reference. The table has six columns: an ID, the parent item ref, and the title and
 * barcode of the original and of the replacement. InitClass creates the columns and the
 * primary-key constraint. InitVars instead rebinds the column properties by name to columns that
 * already exist, and NewRowFromBuilder builds typed rows, giving the plug-in service the first
 * chance to supply one. TableInfo and GetColumns build the database mapping and the display
 * metadata once and cache them. Every constructor hooks the row-delete events so that the parent
 * reference of a row being deleted is captured.
 */
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.PlugIn;
using RENNOTIA.Framework.Reflection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketOrderInvoiceItemReplacementDataTable : BaseDataTable<SnappMarketOrderInvoiceItemReplacementRow>
    {
        /// <summary>
        /// These names are shared by the DataColumns, the database mappings and the display
        /// columns, so changing a string here renames that column everywhere at once.
        /// </summary>
        public static String SnappMarketOrderInvoiceItemReplacementIDColumnName = "SnappMarketOrderInvoiceItemReplacementID";
        public static String SnappMarketOrderInvoiceItemRefColumnName = "SnappMarketOrderInvoiceItemRef";
        public static String OriginalItemTitleColumnName = "OriginalItemTitle";
        public static String ReplacementBarcodeColumnName = "ReplacementBarcode";
        public static String ReplacementTitleColumnName = "ReplacementTitle";
        public static String OriginalBarcodeColumnName = "OriginalBarcode";

        /// <summary>
        /// Holds the SnappMarketOrderInvoiceItemRef of the row most recently passed to the
        /// RowDeleting handler.
        /// </summary>
        private int deletingParentRef;

        /// <summary>
        /// Passes the name to the base table and hooks the delete events; the parameterless
        /// constructor chains here with the default table name, so the events are still subscribed
        /// only once.
        /// </summary>
        public SnappMarketOrderInvoiceItemReplacementDataTable(string tableName) : base(tableName)
        {
            this.SubscribeToRowDelete();
        }

        public SnappMarketOrderInvoiceItemReplacementDataTable() : this("SnappMarketOrderInvoiceItemReplacement")
        {
        }

        /// <summary>
        /// The deserialization constructor subscribes to the delete events like the other
        /// constructors, so a deserialized table reacts to deletions in the same way.
        /// </summary>
        protected SnappMarketOrderInvoiceItemReplacementDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.SubscribeToRowDelete();
        }

        public SnappMarketOrderInvoiceItemReplacementDataTable(DataTable table) : base(table)
        {
            this.SubscribeToRowDelete();
        }

        /// <summary>
        /// Attaches one handler for each deletion event; every constructor path calls this exactly
        /// once, so each table instance holds a single subscription per event.
        /// </summary>
        private void SubscribeToRowDelete()
        {
            this.RowDeleted += new EventHandler<RowChangeEventArgs<SnappMarketOrderInvoiceItemReplacementRow>>(this.SnappMarketOrderInvoiceItemReplacementDataTable_RowDeleted);
            this.RowDeleting += new EventHandler<RowChangeEventArgs<SnappMarketOrderInvoiceItemReplacementRow>>(this.SnappMarketOrderInvoiceItemReplacementDataTable_RowDeleting);
        }

        /// <summary>
        /// Runs before the row is removed, while its current values can still be read; once a row
        /// is deleted, ADO.NET throws on reading its current values, so the parent ref is copied
        /// here.
        /// </summary>
        private void SnappMarketOrderInvoiceItemReplacementDataTable_RowDeleting(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceItemReplacementRow> e)
        {
            this.deletingParentRef = e.Row.SnappMarketOrderInvoiceItemRef;
        }

        private void SnappMarketOrderInvoiceItemReplacementDataTable_RowDeleted(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceItemReplacementRow> e)
        {
        }

        
        public DataColumn SnappMarketOrderInvoiceItemReplacementIDColumn { get; private set; }
        
        public DataColumn SnappMarketOrderInvoiceItemRefColumn { get; private set; }
        
        public DataColumn OriginalItemTitleColumn { get; private set; }
        
        public DataColumn ReplacementBarcodeColumn { get; private set; }
        
        public DataColumn ReplacementTitleColumn { get; private set; }
        
        public DataColumn OriginalBarcodeColumn { get; private set; }

        /// <summary>
        /// DataTable calls this when it clones or copies the table, so the copy is also of this
        /// typed class.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return new SnappMarketOrderInvoiceItemReplacementDataTable();
        }

        /// <summary>
        /// The plug-in service gets the first chance to build the row; only when it returns null
        /// does the table create its own typed row.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            DataRow newRow = PlugInService.NewRowFromBuilder(builder, this);
            if (newRow == null)
                return new SnappMarketOrderInvoiceItemReplacementRow(builder);
            else
                return newRow;
        }

        /// <summary>
        /// Looks up each column by name in the existing Columns collection; a name with no matching
        /// column leaves that property null instead of raising an error.
        /// </summary>
        public override void InitVars()
        {
            this.SnappMarketOrderInvoiceItemReplacementIDColumn = base.Columns[SnappMarketOrderInvoiceItemReplacementIDColumnName];
            this.SnappMarketOrderInvoiceItemRefColumn = base.Columns[SnappMarketOrderInvoiceItemRefColumnName];
            this.OriginalItemTitleColumn = base.Columns[OriginalItemTitleColumnName];
            this.ReplacementBarcodeColumn = base.Columns[ReplacementBarcodeColumnName];
            this.ReplacementTitleColumn = base.Columns[ReplacementTitleColumnName];
            this.OriginalBarcodeColumn = base.Columns[OriginalBarcodeColumnName];
        }

        /// <summary>
        /// Creates the six columns as int or string, adds them in this order and marks each one
        /// nullable.
        /// </summary>
        public override void InitClass()
        {
            this.SnappMarketOrderInvoiceItemReplacementIDColumn = new DataColumn(SnappMarketOrderInvoiceItemReplacementIDColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(this.SnappMarketOrderInvoiceItemReplacementIDColumn);
            this.SnappMarketOrderInvoiceItemReplacementIDColumn.AllowDBNull = true;
            // The last argument makes this unique constraint the table's primary key, so no two
            // rows can share an ID; Unique is then set on the column to match.
            base.Constraints.Add(new UniqueConstraint("ConstraintSnappMarketOrderInvoiceItemReplacementID", new DataColumn[] {
                        this.SnappMarketOrderInvoiceItemReplacementIDColumn}, true));
            this.SnappMarketOrderInvoiceItemReplacementIDColumn.Unique = true;
            this.SnappMarketOrderInvoiceItemRefColumn = new DataColumn(SnappMarketOrderInvoiceItemRefColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(this.SnappMarketOrderInvoiceItemRefColumn);
            this.SnappMarketOrderInvoiceItemRefColumn.AllowDBNull = true;
            this.OriginalItemTitleColumn = new DataColumn(OriginalItemTitleColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(this.OriginalItemTitleColumn);
            this.OriginalItemTitleColumn.AllowDBNull = true;
            this.ReplacementBarcodeColumn = new DataColumn(ReplacementBarcodeColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(this.ReplacementBarcodeColumn);
            this.ReplacementBarcodeColumn.AllowDBNull = true;
            this.ReplacementTitleColumn = new DataColumn(ReplacementTitleColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(this.ReplacementTitleColumn);
            this.ReplacementTitleColumn.AllowDBNull = true;
            this.OriginalBarcodeColumn = new DataColumn(OriginalBarcodeColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(this.OriginalBarcodeColumn);
            this.OriginalBarcodeColumn.AllowDBNull = true;
        }

        private TableInfo _tableInfo;
        /// <summary>
        /// The mapping is built on first access and cached in _tableInfo, so later reads return the
        /// same instance, and any change made to it stays.
        /// </summary>
        public override TableInfo TableInfo
        {
            get
            {
                if (_tableInfo != null)
                    return _tableInfo;

                TableInfo tableInfo = new TableInfo();

                // Rows are read through the view and saved to the base table; only the ID, the
                // parent ref and ReplacementBarcode are marked ReadSave, while the other three
                // columns are marked Read.
                tableInfo.ReadFromDBObject = "POS.[vwSnappMarketOrderInvoiceItemReplacement]";
                tableInfo.SaveToDBObject = "POS.[SnappMarketOrderInvoiceItemReplacement]";
                // The two Char entries have size 0, while the NVarChar entries give 2000 and 200;
                // these sizes exist only in the mapping metadata, and the DataColumns set no
                // MaxLength.
                tableInfo.ColumnInfos.Add(new DBColumnInfo(ReplacementTitleColumnName, "ReplacementTitle", ColumnDirection.Read, 0, SqlDbType.Char) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(OriginalBarcodeColumnName, "OriginalBarcode", ColumnDirection.Read, 0, SqlDbType.Char) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(SnappMarketOrderInvoiceItemReplacementIDColumnName, "SnappMarketOrderInvoiceItemReplacementID", ColumnDirection.ReadSave, 0, SqlDbType.Int) { VisibleInImport = true, VisibleInExport = true });
                // Names the ID database field as the key, matching the primary-key constraint made
                // in InitClass.
                tableInfo.PKColumn = "SnappMarketOrderInvoiceItemReplacementID";
                tableInfo.ColumnInfos.Add(new DBColumnInfo(SnappMarketOrderInvoiceItemRefColumnName, "SnappMarketOrderInvoiceItemRef", ColumnDirection.ReadSave, 0, SqlDbType.Int) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(OriginalItemTitleColumnName, "OriginalItemTitle", ColumnDirection.Read, 2000, SqlDbType.NVarChar) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(ReplacementBarcodeColumnName, "ReplacementBarcode", ColumnDirection.ReadSave, 200, SqlDbType.NVarChar) { VisibleInImport = true, VisibleInExport = true });

                _tableInfo = tableInfo;

                return tableInfo;
            }
        }
        private List<ColumnInfo> _columns;
        /// <summary>
        /// Fills the list through the overload below on the first call, then returns the same
        /// cached list to every caller.
        /// </summary>
        public override List<ColumnInfo> GetColumns()
        {
            if (_columns == null)
            {
                _columns = new List<ColumnInfo>();
                this.GetColumns(_columns);
            }
            return _columns;
        }
        /// <summary>
        /// Appends this table's display columns first, then lets the base add its own after them.
        /// The Order values give ReplacementTitle and OriginalBarcode both 0, then ID, parent ref,
        /// OriginalItemTitle and ReplacementBarcode 1 through 4.
        /// </summary>
        public override void GetColumns(List<ColumnInfo> columns)
        {
				columns.Add(new TextColumnInfo(ReplacementTitleColumnName, "ReplacementTitle", "ReplacementTitle") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = 0, IsSearchField=false });
				columns.Add(new TextColumnInfo(OriginalBarcodeColumnName, "باركد", "OriginalBarcode") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = 0, IsSearchField=false });
				columns.Add(new ReferenceColumnInfo(SnappMarketOrderInvoiceItemReplacementIDColumnName, "SnappMarketOrderInvoiceItemReplacementID", "SnappMarketOrderInvoiceItemReplacementID") { Visible = true, DefaultDisplayWidth = 0, Order = 1, IsSecondText = false, Visibility = 0, IsSearchField=false });
				columns.Add(new ReferenceColumnInfo(SnappMarketOrderInvoiceItemRefColumnName, "SnappMarketOrderInvoiceItemRef", "SnappMarketOrderInvoiceItemRef") { Visible = true, DefaultDisplayWidth = 0, Order = 2, IsSecondText = false, Visibility = 0, IsSearchField=false });
				columns.Add(new TextColumnInfo(OriginalItemTitleColumnName, "OriginalItemTitle", "OriginalItemTitle") { Visible = true, DefaultDisplayWidth = 0, Order = 3, IsSecondText = false, Visibility = 0, IsSearchField=false });
				columns.Add(new TextColumnInfo(ReplacementBarcodeColumnName, "باركد جايگزين", "ReplacementBarcode") { Visible = true, DefaultDisplayWidth = 0, Order = 4, IsSecondText = false, Visibility = 0, IsSearchField=false });
            
            base.GetColumns(columns);
        }

        protected override void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            base.OnColumnChanged(e);
            
        }

        public override string EntityNamePersian
        {
            get { return "";}
        }

        public override string EntityNameEnglish
        {
            get { return "";}
        }
    }
}
