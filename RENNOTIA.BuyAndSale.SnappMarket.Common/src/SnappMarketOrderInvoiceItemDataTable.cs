/*
 * Defines a typed ADO.NET table of SnappMarket order invoice line items, and ties each in-memory
 * column to a database column and to a display descriptor. InitClass creates the seventeen
 * DataColumn objects and adds them to the table. InitVars binds the same properties to columns
 * that already exist, looking them up through the same static name fields, so those names must
 * stay in step. TableInfo lazily builds and caches the read view, the save table, the primary key,
 * the version column and each column's SQL type, and GetColumns lazily builds and caches the UI
 * column descriptors. Rows are created through a plug-in hook that may substitute its own row, and
 * every constructor path subscribes the table's delete events exactly once.
 */
namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    using RENNOTIA.Framework.DAL;
    using RENNOTIA.Framework.Common;
    using RENNOTIA.Framework.PlugIn;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System;

    /// <summary>
    /// Serializable, together with the protected (SerializationInfo, StreamingContext) constructor
    /// below, lets the table take part in .NET serialization. Each path ends with
    /// SubscribeToRowDelete.
    /// </summary>
    [Serializable]
    public class SnappMarketOrderInvoiceItemDataTable : BaseDataTable<SnappMarketOrderInvoiceItemRow>
    {
        #region Name of mapped columns
        /// <summary>
        /// These static names are the single source for column lookup in InitVars, for creation in
        /// InitClass, and for the keys in TableInfo and GetColumns. They are plain static fields
        /// rather than readonly ones, so reassigning one at runtime changes every later lookup for
        /// all instances.
        /// </summary>
        public static string SnappMarketOrderInvoiceItemIDColumnName = "SnappMarketOrderInvoiceItemID";
        public static string SnappMarketOrderInvoiceRefColumnName = "SnappMarketOrderInvoiceRef";
        public static string RowNumberColumnName = "RowNumber";
        public static string BarcodeColumnName = "Barcode";
        public static string QuantityColumnName = "Quantity";
        public static string TitleColumnName = "Title";
        public static string DiscountColumnName = "Discount";
        public static string PriceColumnName = "Price";
        public static string VatColumnName = "Vat";
        public static string BundleCodeColumnName = "BundleCode";
        public static string VersionColumnName = "Version";
        public static string FeeDashtColumnName = "FeeDasht";
        public static string FeeSnappMarketColumnName = "FeeSnappMarket";
        public static string StockColumnName = "Stock";
        public static string TitleDashtColumnName = "TitleDasht";
        public static string NetPriceSnappMarketColumnName = "NetPriceSnappMarket";
        public static string DiscountSnappMarketColumnName = "DiscountSnappMarket";


        /// <summary>
        /// Each column property has a private setter, and only InitVars or InitClass assign it.
        /// Until one of them runs, every property here is null.
        /// </summary>
        public DataColumn SnappMarketOrderInvoiceItemIDColumn
        {
            get; private set;
        }
        public DataColumn SnappMarketOrderInvoiceRefColumn
        {
            get; private set;
        }
        public DataColumn RowNumberColumn
        {
            get; private set;
        }
        public DataColumn BarcodeColumn
        {
            get; private set;
        }
        public DataColumn QuantityColumn
        {
            get; private set;
        }
        public DataColumn TitleColumn
        {
            get; private set;
        }
        public DataColumn DiscountColumn
        {
            get; private set;
        }
        public DataColumn PriceColumn
        {
            get; private set;
        }
        public DataColumn VatColumn
        {
            get; private set;
        }
        public DataColumn BundleCodeColumn
        {
            get; private set;
        }
        public DataColumn VersionColumn
        {
            get; private set;
        }
        public DataColumn FeeDashtColumn
        {
            get; private set;
        }
        public DataColumn FeeSnappMarketColumn
        {
            get; private set;
        }
        public DataColumn StockColumn
        {
            get; private set;
        }
        public DataColumn TitleDashtColumn
        {
            get; private set;
        }
        public DataColumn NetPriceSnappMarketColumn
        {
            get; private set;
        }
        public DataColumn DiscountSnappMarketColumn
        {
            get; private set;
        }
        #endregion Name of mapped columns

        /// <summary>
        /// Returns a new instance of this typed class instead of a plain DataTable. Copies or
        /// clones made through this hook therefore keep the typed columns and the delete
        /// subscriptions added by the constructor.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return new SnappMarketOrderInvoiceItemDataTable();
        }
        /// <summary>
        /// DataTable calls this for every row it creates, whether through NewRow or when loading
        /// data. The plug-in service gets the first chance to supply a row object for this table.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            var row = PlugInService.NewRowFromBuilder(builder, this);
            // A null result means no plug-in supplied a row, so the default typed row class is
            // used. Any non-null row from the plug-in is returned unchanged.
            if (row == null)
                return new SnappMarketOrderInvoiceItemRow(builder);
            else
                return row;
        }

        /// <summary>
        /// Binds the properties to columns that already exist in base.Columns, matching by name.
        /// The DataColumnCollection string indexer returns null for a name it does not find, so a
        /// missing column leaves its property null and raises no error. For example, a table that
        /// lacks a Stock column ends with StockColumn == null.
        /// </summary>
        public override void InitVars()
        {
            SnappMarketOrderInvoiceItemIDColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName];
            SnappMarketOrderInvoiceRefColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName];
            RowNumberColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.RowNumberColumnName];
            BarcodeColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName];
            QuantityColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.QuantityColumnName];
            TitleColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.TitleColumnName];
            DiscountColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.DiscountColumnName];
            PriceColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.PriceColumnName];
            VatColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.VatColumnName];
            BundleCodeColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.BundleCodeColumnName];
            VersionColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.VersionColumnName];
            FeeDashtColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.FeeDashtColumnName];
            FeeSnappMarketColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.FeeSnappMarketColumnName];
            StockColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.StockColumnName];
            TitleDashtColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.TitleDashtColumnName];
            NetPriceSnappMarketColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.NetPriceSnappMarketColumnName];
            DiscountSnappMarketColumn = base.Columns[SnappMarketOrderInvoiceItemDataTable.DiscountSnappMarketColumnName];
        }

        /// <summary>
        /// Builds the schema from scratch. Each step creates a column, adds it, and then sets
        /// AllowDBNull. The Add order fixes the ordinals: SnappMarketOrderInvoiceItemID is ordinal
        /// 0, SnappMarketOrderInvoiceRef is 1, and DiscountSnappMarket is 16. MappingType.Element
        /// makes every column serialize as an XML element rather than as an attribute.
        /// </summary>
        public override void InitClass()
        {
            SnappMarketOrderInvoiceItemIDColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName, typeof(int), null, System.Data.MappingType.Element);
            base.Columns.Add(SnappMarketOrderInvoiceItemIDColumn);
            SnappMarketOrderInvoiceItemIDColumn.AllowDBNull = true;
            // The UniqueConstraint is created with isPrimaryKey true, so the ID column becomes the
            // table's PrimaryKey. Adding a second row with an ID already in the table throws a
            // ConstraintException. The constraint name must be unique within this table's
            // Constraints collection.
            this.Constraints.Add(new UniqueConstraint("ConstraintSnappMarketOrderInvoiceItemID", new DataColumn[] { SnappMarketOrderInvoiceItemIDColumn }, true));
            SnappMarketOrderInvoiceItemIDColumn.Unique = true;
            // The invoice reference is a plain int column. No DataRelation or ForeignKeyConstraint
            // is created here, so the table does not check that a parent invoice row exists.
            SnappMarketOrderInvoiceRefColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName, typeof(int), null, System.Data.MappingType.Element);
            base.Columns.Add(SnappMarketOrderInvoiceRefColumn);
            SnappMarketOrderInvoiceRefColumn.AllowDBNull = true;
            RowNumberColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.RowNumberColumnName, typeof(int), null, System.Data.MappingType.Element);
            base.Columns.Add(RowNumberColumn);
            RowNumberColumn.AllowDBNull = true;
            BarcodeColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName, typeof(string), null, System.Data.MappingType.Element);
            base.Columns.Add(BarcodeColumn);
            BarcodeColumn.AllowDBNull = true;
            // Quantity and the money-like columns use decimal. This avoids the rounding drift that
            // double would bring when amounts are added or multiplied.
            QuantityColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.QuantityColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(QuantityColumn);
            QuantityColumn.AllowDBNull = true;
            TitleColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.TitleColumnName, typeof(string), null, System.Data.MappingType.Element);
            base.Columns.Add(TitleColumn);
            TitleColumn.AllowDBNull = true;
            DiscountColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.DiscountColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(DiscountColumn);
            DiscountColumn.AllowDBNull = true;
            PriceColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.PriceColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(PriceColumn);
            PriceColumn.AllowDBNull = true;
            VatColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.VatColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(VatColumn);
            VatColumn.AllowDBNull = true;
            BundleCodeColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.BundleCodeColumnName, typeof(string), null, System.Data.MappingType.Element);
            base.Columns.Add(BundleCodeColumn);
            BundleCodeColumn.AllowDBNull = true;
            VersionColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.VersionColumnName, typeof(int), null, System.Data.MappingType.Element);
            base.Columns.Add(VersionColumn);
            VersionColumn.AllowDBNull = true;
            FeeDashtColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.FeeDashtColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(FeeDashtColumn);
            FeeDashtColumn.AllowDBNull = true;
            FeeSnappMarketColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.FeeSnappMarketColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(FeeSnappMarketColumn);
            FeeSnappMarketColumn.AllowDBNull = true;
            StockColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.StockColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(StockColumn);
            StockColumn.AllowDBNull = true;
            TitleDashtColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.TitleDashtColumnName, typeof(string), null, System.Data.MappingType.Element);
            base.Columns.Add(TitleDashtColumn);
            TitleDashtColumn.AllowDBNull = true;
            NetPriceSnappMarketColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.NetPriceSnappMarketColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(NetPriceSnappMarketColumn);
            NetPriceSnappMarketColumn.AllowDBNull = true;
            DiscountSnappMarketColumn = new DataColumn(SnappMarketOrderInvoiceItemDataTable.DiscountSnappMarketColumnName, typeof(decimal), null, System.Data.MappingType.Element);
            base.Columns.Add(DiscountSnappMarketColumn);
            DiscountSnappMarketColumn.AllowDBNull = true;
        }

        /// <summary>
        /// Cache for the TableInfo property. It is built on first access and then reused for the
        /// life of this table instance.
        /// </summary>
        private TableInfo _tableInfo;
        public override TableInfo TableInfo
        {
            get
            {
                if (_tableInfo != null)
                    return _tableInfo;

                // Reads come from the view POS.[vwSnappMarketOrderInvoiceItem] and saves go to the
                // base table POS.[SnappMarketOrderInvoiceItem]. The two are kept separate, so
                // columns the view adds need not exist in the saved table.
                var tableInfo = new TableInfo();
                tableInfo.ReadFromDBObject = "POS.[vwSnappMarketOrderInvoiceItem]";
                tableInfo.SaveToDBObject = "POS.[SnappMarketOrderInvoiceItem]";

                // The six fee, stock, Dasht title, net price and SnappMarket discount columns are
                // registered with ColumnDirection.InputOutput. Every other column below uses
                // Input. Numeric columns pass size 0, and only the NVarChar columns give a length.
                tableInfo.ColumnInfos.Add(new DBColumnInfo(FeeDashtColumnName, "FeeDasht", ColumnDirection.InputOutput, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(FeeSnappMarketColumnName, "FeeSnappMarket", ColumnDirection.InputOutput, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(StockColumnName, "Stock", ColumnDirection.InputOutput, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(TitleDashtColumnName, "TitleDasht", ColumnDirection.InputOutput, 0, SqlDbType.NChar) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(NetPriceSnappMarketColumnName, "NetPriceSnappMarket", ColumnDirection.InputOutput, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(DiscountSnappMarketColumnName, "DiscountSnappMarket", ColumnDirection.InputOutput, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(SnappMarketOrderInvoiceItemIDColumnName, "SnappMarketOrderInvoiceItemID", ColumnDirection.Input, 0, SqlDbType.Int) { VisibleInImport = true, VisibleInExport = true });
                // PKColumn names the same ID column that InitClass made the DataTable primary key.
                // This keeps the in-memory key and the database key aligned.
                tableInfo.PKColumn = "SnappMarketOrderInvoiceItemID";


                tableInfo.ColumnInfos.Add(new DBColumnInfo(SnappMarketOrderInvoiceRefColumnName, "SnappMarketOrderInvoiceRef", ColumnDirection.Input, 0, SqlDbType.Int) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(RowNumberColumnName, "RowNumber", ColumnDirection.Input, 0, SqlDbType.Int) { VisibleInImport = true, VisibleInExport = true });
                // Barcode and BundleCode are declared as NVarChar(200) and Title as
                // NVarChar(2000). Longer values in the row are not truncated by anything in this
                // class.
                tableInfo.ColumnInfos.Add(new DBColumnInfo(BarcodeColumnName, "Barcode", ColumnDirection.Input, 200, SqlDbType.NVarChar) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(QuantityColumnName, "Quantity", ColumnDirection.Input, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(TitleColumnName, "Title", ColumnDirection.Input, 2000, SqlDbType.NVarChar) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(DiscountColumnName, "Discount", ColumnDirection.Input, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(PriceColumnName, "Price", ColumnDirection.Input, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(VatColumnName, "Vat", ColumnDirection.Input, 0, SqlDbType.Decimal) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(BundleCodeColumnName, "BundleCode", ColumnDirection.Input, 200, SqlDbType.NVarChar) { VisibleInImport = true, VisibleInExport = true });
                tableInfo.ColumnInfos.Add(new DBColumnInfo(VersionColumnName, "Version", ColumnDirection.Input, 0, SqlDbType.Int) { VisibleInImport = true, VisibleInExport = true });
                // VersionColumn points at the int Version column registered just above, so the
                // framework knows which column holds each row's version value.
                tableInfo.VersionColumn = "Version";

                // The cache is filled only after every entry has been added, so an object that is
                // still only half built is never stored.
                _tableInfo = tableInfo;
                return tableInfo;
            }
        }
        /// <summary>
        /// Cache for the parameterless GetColumns. It is filled once by passing a fresh list to the
        /// overload below.
        /// </summary>
        private List<ColumnInfo> _columns;

        /// <summary>
        /// Returns the same cached list object on every call, so a caller that changes the list
        /// changes it for all later callers.
        /// </summary>
        public override List<ColumnInfo> GetColumns()
        {
            if (_columns == null)
            {
                _columns = new List<ColumnInfo>();
                GetColumns(_columns);
            }
            return _columns;
        }
        /// <summary>
        /// Appends this table's descriptors to a list the caller owns. Called directly with a new
        /// list each time, it adds a fresh set of entries. Called twice on the same list, it adds
        /// every entry twice.
        /// </summary>
        public override void GetColumns(List<ColumnInfo> columns)
        {
            // The six extra columns use Order 0 and sort ahead of the rest, which run from Order 1
            // to Order 12 with no Order 2. Stock is described as a currency column even though it
            // holds a quantity value.
            columns.Add(new CurrencyColumnInfo(FeeDashtColumnName, "FeeDasht", "Fee Dasht") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new CurrencyColumnInfo(FeeSnappMarketColumnName, "FeeSnappMarket", "Fee SnappMarket") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new CurrencyColumnInfo(StockColumnName, "Stock", "Stock") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(TitleDashtColumnName, "TitleDasht", "TitleDasht") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new CurrencyColumnInfo(NetPriceSnappMarketColumnName, "NetPriceSnappMarket", "NetPriceSnappMarket") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new CurrencyColumnInfo(DiscountSnappMarketColumnName, "DiscountSnappMarket", "DiscountSnappMarket") { Visible = true, DefaultDisplayWidth = 0, Order = 0, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });

            // The ID, reference, row number, quantity and amount columns are described with
            // TextColumnInfo even though they hold int or decimal values. Only the six entries
            // above use CurrencyColumnInfo.
            columns.Add(new TextColumnInfo(SnappMarketOrderInvoiceItemIDColumnName, "SnappMarketOrderInvoiceItemID", "SnappMarketOrderInvoiceItemID") { Visible = true, DefaultDisplayWidth = 0, Order = 1, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(SnappMarketOrderInvoiceRefColumnName, "SnappMarketOrderInvoiceRef", "SnappMarketOrderInvoiceRef") { Visible = true, DefaultDisplayWidth = 0, Order = 3, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(RowNumberColumnName, "RowNumber", "RowNumber") { Visible = true, DefaultDisplayWidth = 0, Order = 4, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            // Barcode and Title are the only entries marked VisibilityType.Searchable. Barcode,
            // Quantity and Title carry non-English captions as the second argument, while the
            // other entries repeat their column name there.
            columns.Add(new TextColumnInfo(BarcodeColumnName, "باركد", "Barcode") { Visible = true, DefaultDisplayWidth = 0, Order = 5, IsSecondText = false, Visibility = VisibilityType.Searchable, IsSearchField = false });
            columns.Add(new TextColumnInfo(QuantityColumnName, "مقدار", "Quantity") { Visible = true, DefaultDisplayWidth = 0, Order = 6, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(TitleColumnName, "كالا اسنپ ماركت", "Title") { Visible = true, DefaultDisplayWidth = 0, Order = 7, IsSecondText = false, Visibility = VisibilityType.Searchable, IsSearchField = false });
            columns.Add(new TextColumnInfo(DiscountColumnName, "Discount", "Discount") { Visible = true, DefaultDisplayWidth = 0, Order = 8, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(PriceColumnName, "Price", "Price") { Visible = true, DefaultDisplayWidth = 0, Order = 9, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(VatColumnName, "Vat", "Vat") { Visible = true, DefaultDisplayWidth = 0, Order = 10, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(BundleCodeColumnName, "BundleCode", "BundleCode") { Visible = true, DefaultDisplayWidth = 0, Order = 11, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });
            columns.Add(new TextColumnInfo(VersionColumnName, "Version", "Version") { Visible = true, DefaultDisplayWidth = 0, Order = 12, IsSecondText = false, Visibility = VisibilityType.Default, IsSearchField = false });

            // The base descriptors are appended after this table's entries, so they come last in
            // the list.
            base.GetColumns(columns);
        }

        /// <summary>
        /// Calls the base implementation, which raises the ColumnChanged event. Leaving out this
        /// call would stop subscribers to ColumnChanged from being notified.
        /// </summary>
        protected override void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            base.OnColumnChanged(e);
        }

        #region Constructors
        /// <summary>
        /// Every other constructor either chains to this one or repeats its SubscribeToRowDelete
        /// call. The default constructor chains here, so it subscribes only once.
        /// </summary>
        public SnappMarketOrderInvoiceItemDataTable(string tableName) : base(tableName)
        {
            SubscribeToRowDelete();
        }

        /// <summary>
        /// The default table name matches the name of the save table used in TableInfo.
        /// </summary>
        public SnappMarketOrderInvoiceItemDataTable() : this("SnappMarketOrderInvoiceItem")
        {
        }

        /// <summary>
        /// Used during deserialization. It subscribes again so a deserialized table carries the
        /// same delete handlers as a newly built one.
        /// </summary>
        protected SnappMarketOrderInvoiceItemDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            SubscribeToRowDelete();
        }

        /// <summary>
        /// Builds from an existing DataTable through the base class, then subscribes the delete
        /// handlers like the other constructors.
        /// </summary>
        public SnappMarketOrderInvoiceItemDataTable(DataTable table) : base(table)
        {
            SubscribeToRowDelete();
        }
        #endregion Constructors

        #region Delete Handling
        /// <summary>
        /// Holds the SnappMarketOrderInvoiceRef of the row being deleted, captured in RowDeleting.
        /// It is overwritten on each delete, so after several deletes it holds only the parent
        /// reference of the most recent row.
        /// </summary>
        private int deletingParentRef;

        /// <summary>
        /// Called exactly once per instance by each constructor path. A second call would attach
        /// both handlers again, so each would run twice per delete.
        /// </summary>
        private void SubscribeToRowDelete()
        {
            this.RowDeleted += SnappMarketOrderInvoiceItemDataTable_RowDeleted;
            this.RowDeleting += SnappMarketOrderInvoiceItemDataTable_RowDeleting;
        }

        /// <summary>
        /// RowDeleting fires while the row's current values can still be read. This is why the
        /// parent reference is taken here and not in RowDeleted.
        /// </summary>
        void SnappMarketOrderInvoiceItemDataTable_RowDeleting(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceItemRow> e)
        {
            deletingParentRef = e.Row.SnappMarketOrderInvoiceRef;
        }

        /// <summary>
        /// RowDeleted fires after the row has been marked Deleted. At that point, reading e.Row's
        /// current values throws DeletedRowInaccessibleException, so any later use must rely on
        /// deletingParentRef.
        /// </summary>
        void SnappMarketOrderInvoiceItemDataTable_RowDeleted(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceItemRow> e)
        {
        }
        #endregion Delete Handling
        public override string EntityNamePersian
        {
            get
            {
                return "";
            }
        }

        public override string EntityNameEnglish
        {
            get
            {
                return "";
            }
        }
    }
}
