/*
 * Defines a typed ADO.NET table whose rows pair a local item and unit (codes, titles, price,
 * stock, purchase price) with matching SnappMarket values (availability, stock, price, discount)
 * and the last sync time and result. InitClass builds the in-memory schema, and InitVars rebinds
 * the column properties to columns that already exist by name. The TableInfo property maps the
 * same columns to database objects, with a read view, a save table, a primary key and a version
 * column. GetColumns supplies display metadata for each column, and NewRowFromBuilder lets the
 * plug-in service supply rows before falling back to SnappMarketItemSyncRow. Every column name
 * appears in all three descriptions, so a column added or renamed in one place must be changed in
 * the others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Common.Attributes;
using RENNOTIA.Framework.DAL;
using DAL = RENNOTIA.Framework.DAL;
using PlugIn = RENNOTIA.Framework.PlugIn;
namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// Marked for both binary and XmlSerializer use; the DataColumn properties below carry
    /// XmlIgnore so the XML serializer skips them and only the table data is written.
    /// </summary>
    [Serializable]
    [XmlSerializerFormat()]
    public class SnappMarketItemSyncDataTable : BaseDataTable<SnappMarketItemSyncRow>
    {
        int deletingParentRef = 0;
        /// <summary>
        /// Per-instance cache for the TableInfo property: it is null until the first read and then
        /// holds the same object for the life of this table, so later edits to that object are seen
        /// by every later reader.
        /// </summary>
        private DAL.TableInfo _tableInfo;
        /// <summary>
        /// Per-instance cache for the parameterless GetColumns: it is null until the first call and
        /// then reused, so the metadata list is built at most once per table instance.
        /// </summary>
        private List<ColumnInfo> _columns;
        #region Constructors And Destructor
        /// <summary>
        /// Every public and protected constructor ends by calling SubscribeToRowDelete exactly
        /// once, so each instance has one subscription per delete event no matter how it was
        /// created.
        /// </summary>
        public SnappMarketItemSyncDataTable(string tableName)
            : base(tableName)
        {
            SubscribeToRowDelete();
        }

        /// <summary>
        /// The default table name "SnappMarketItemSync" matches the static column-name prefix and
        /// is the name CreateInstance produces for clones.
        /// </summary>
        public SnappMarketItemSyncDataTable()
            : this("SnappMarketItemSync")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SnappMarketItemSyncDataTable"/> class
        /// </summary>
        protected SnappMarketItemSyncDataTable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The deserialization path also subscribes, because event handlers are not restored by
            // serialization and a rebuilt table would otherwise have no delete subscriptions.
            SubscribeToRowDelete();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SnappMarketItemSyncDataTable"/> class with the specified <see cref="DataTable"/>
        /// </summary>
        /// <param name="table"></param>
        public SnappMarketItemSyncDataTable(DataTable table)
            : base(table)
        {
            SubscribeToRowDelete();
        }

        /// <summary>
        /// Uses += so a second call would attach each handler a second time; this is why it is only
        /// called once, from each constructor body.
        /// </summary>
        private void SubscribeToRowDelete()
        {
            RowDeleted += new EventHandler<RowChangeEventArgs<SnappMarketItemSyncRow>>(SnappMarketItemSyncDataTable_RowDeleted);
            RowDeleting += new EventHandler<RowChangeEventArgs<SnappMarketItemSyncRow>>(SnappMarketItemSyncDataTable_RowDeleting);
        }

        void SnappMarketItemSyncDataTable_RowDeleting(object sender, RowChangeEventArgs<SnappMarketItemSyncRow> e)
        {
        }

        void SnappMarketItemSyncDataTable_RowDeleted(object sender, RowChangeEventArgs<SnappMarketItemSyncRow> e)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each column property has a private setter and is assigned only in InitClass, which
        /// creates the columns, or in InitVars, which looks up existing ones; until one of them
        /// runs every property is null.
        /// </summary>
        [XmlIgnore()]
        public DataColumn SnappMarketItemSyncIDColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn ItemRefColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn TitleColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn CodeColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn BarCodeColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn IsActiveColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn TracingOnPurchasePriceColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn LastSyncColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn VersionColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn CreatorColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn CreationDateColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn LastModifierColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn LastModificationDateColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn PriceColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn AvailableStockColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn PurchasePriceColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn SnappIsAvticeColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn SnappAvailableStockColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn SnappPriceColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn SnappDiscountColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn UnitRefColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn UnitTitleColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn IsMainUnitColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn UnitRatioColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn IsUnitRatioConstantColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn ResultColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn DiscountColumn { get; private set; }
        [XmlIgnore()]
        public DataColumn ItemGroupColumn { get; private set; }
        #endregion

        #region Column Names

        //SytemColumnName
        public static string SnappMarketItemSyncIDColumnName = "SnappMarketItemSyncID";
        /// <summary>
        /// These names, like the ID name above, are public static fields rather than constants,
        /// shared by all instances; InitClass, InitVars, TableInfo lookups by name and GetColumns
        /// all read them at call time, so changing one at runtime affects every table built or
        /// rebound afterwards.
        /// </summary>
        public static string ItemRefColumnName = "ItemRef";
        public static string TitleColumnName = "Title";
        public static string CodeColumnName = "Code";
        public static string BarCodeColumnName = "BarCode";
        public static string IsActiveColumnName = "IsActive";
        public static string TracingOnPurchasePriceColumnName = "TracingOnPurchasePrice";
        public static string LastSyncColumnName = "LastSync";
        public static string VersionColumnName = "Version";
        public static string CreatorColumnName = "Creator";
        public static string CreationDateColumnName = "CreationDate";
        public static string LastModifierColumnName = "LastModifier";
        public static string LastModificationDateColumnName = "LastModificationDate";
        public static string PriceColumnName = "Price";
        public static string AvailableStockColumnName = "AvailableStock";
        public static string PurchasePriceColumnName = "PurchasePrice";
        /// <summary>
        /// The spelling "SnappIsAvtice" is the in-memory column name used by InitClass, InitVars
        /// and GetColumns; the TableInfo entry for this column pairs it with a second, differently
        /// spelled name, so both spellings must be kept in step when renaming.
        /// </summary>
        public static string SnappIsAvticeColumnName = "SnappIsAvtice";
        public static string SnappAvailableStockColumnName = "SnappAvailableStock";
        public static string SnappPriceColumnName = "SnappPrice";
        public static string SnappDiscountColumnName = "SnappDiscount";
        public static string UnitRefColumnName = "UnitRef";
        public static string UnitTitleColumnName = "UnitTitle";
        public static string IsMainUnitColumnName = "IsMainUnit";
        public static string UnitRatioColumnName = "UnitRatio";
        public static string IsUnitRatioConstantColumnName = "IsUnitRatioConstant";
        public static string ResultColumnName = "Result";
        public static string DiscountColumnName = "Discount";
        public static string ItemGroupColumnName = "ItemGroup";

        #endregion

        #region BaseDataTable Members

        /// <summary>
        /// DataTable.Clone and related copies call this to get an empty table of the derived type;
        /// it goes through the parameterless constructor, so the new instance starts with the
        /// default name and its own delete-event subscriptions.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return new SnappMarketItemSyncDataTable();
        }

        /// <summary>
        /// Create row by DataRowBuilder with PlugIn Support For ChildRows
        /// </summary>
        /// <param name="builder">DataRow Builder</param>
        /// <returns>DataRow Instance</returns>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // The plug-in service gets the first chance to build the row for this table, which
            // lets a plug-in supply its own row type.
            DataRow dataRow = PlugIn.PlugInService.NewRowFromBuilder(builder, this);

            // A null result means no plug-in took the row, so the default typed row is created
            // from the same builder.
            if (dataRow == null)
            {
                return new SnappMarketItemSyncRow(builder);
            }
            else
            {
                // A non-null plug-in row is returned as is, so code reading rows from this table
                // may receive a DataRow subtype other than SnappMarketItemSyncRow.
                return dataRow;
            }
        }

        /// <summary>
        /// Rebinds each column property by name to a column that already exists, for example after
        /// the schema came from deserialization or a copied table. The DataColumnCollection name
        /// indexer returns null for a missing name, so a column absent from the source table leaves
        /// its property null instead of throwing. The names used here must match those InitClass
        /// uses.
        /// </summary>
        public override void InitVars()
        {
            this.SnappMarketItemSyncIDColumn = base.Columns[SnappMarketItemSyncDataTable.SnappMarketItemSyncIDColumnName];
            this.ItemRefColumn = base.Columns[SnappMarketItemSyncDataTable.ItemRefColumnName];
            this.TitleColumn = base.Columns[SnappMarketItemSyncDataTable.TitleColumnName];
            this.CodeColumn = base.Columns[SnappMarketItemSyncDataTable.CodeColumnName];
            this.BarCodeColumn = base.Columns[SnappMarketItemSyncDataTable.BarCodeColumnName];
            this.IsActiveColumn = base.Columns[SnappMarketItemSyncDataTable.IsActiveColumnName];
            this.TracingOnPurchasePriceColumn = base.Columns[SnappMarketItemSyncDataTable.TracingOnPurchasePriceColumnName];
            this.LastSyncColumn = base.Columns[SnappMarketItemSyncDataTable.LastSyncColumnName];
            this.VersionColumn = base.Columns[SnappMarketItemSyncDataTable.VersionColumnName];
            this.CreatorColumn = base.Columns[SnappMarketItemSyncDataTable.CreatorColumnName];
            this.CreationDateColumn = base.Columns[SnappMarketItemSyncDataTable.CreationDateColumnName];
            this.LastModifierColumn = base.Columns[SnappMarketItemSyncDataTable.LastModifierColumnName];
            this.LastModificationDateColumn = base.Columns[SnappMarketItemSyncDataTable.LastModificationDateColumnName];
            this.PriceColumn = base.Columns[SnappMarketItemSyncDataTable.PriceColumnName];
            this.AvailableStockColumn = base.Columns[SnappMarketItemSyncDataTable.AvailableStockColumnName];
            this.PurchasePriceColumn = base.Columns[SnappMarketItemSyncDataTable.PurchasePriceColumnName];
            this.SnappIsAvticeColumn = base.Columns[SnappMarketItemSyncDataTable.SnappIsAvticeColumnName];
            this.SnappAvailableStockColumn = base.Columns[SnappMarketItemSyncDataTable.SnappAvailableStockColumnName];
            this.SnappPriceColumn = base.Columns[SnappMarketItemSyncDataTable.SnappPriceColumnName];
            this.SnappDiscountColumn = base.Columns[SnappMarketItemSyncDataTable.SnappDiscountColumnName];
            this.UnitRefColumn = base.Columns[SnappMarketItemSyncDataTable.UnitRefColumnName];
            this.UnitTitleColumn = base.Columns[SnappMarketItemSyncDataTable.UnitTitleColumnName];
            this.IsMainUnitColumn = base.Columns[SnappMarketItemSyncDataTable.IsMainUnitColumnName];
            this.UnitRatioColumn = base.Columns[SnappMarketItemSyncDataTable.UnitRatioColumnName];
            this.IsUnitRatioConstantColumn = base.Columns[SnappMarketItemSyncDataTable.IsUnitRatioConstantColumnName];
            this.ResultColumn = base.Columns[SnappMarketItemSyncDataTable.ResultColumnName];
            this.DiscountColumn = base.Columns[SnappMarketItemSyncDataTable.DiscountColumnName];
            this.ItemGroupColumn = base.Columns[SnappMarketItemSyncDataTable.ItemGroupColumnName];
        }

        /// <summary>
        /// Builds the schema from scratch by creating and adding each column, so it should only run
        /// on a table that does not already hold these columns, since adding a second column with
        /// the same name throws DuplicateNameException. Every column gets a null default expression
        /// and MappingType.Element, so none is computed and each is written as an XML element.
        /// </summary>
        public override void InitClass()
        {
            // The row identifier is an Int32 column and is the only one given a constraint.
            this.SnappMarketItemSyncIDColumn = new DataColumn(SnappMarketItemSyncIDColumnName, typeof(Int32), null, MappingType.Element);
            base.Columns.Add(this.SnappMarketItemSyncIDColumn);
            this.SnappMarketItemSyncIDColumn.AllowDBNull = true;
            // The third argument of this UniqueConstraint overload marks it as the primary key, so
            // adding it also sets the table's PrimaryKey to this column; duplicate ID values in
            // two rows then make the add or update throw ConstraintException.
            this.Constraints.Add(new UniqueConstraint("ConstraintSnappMarketItemSyncID", new DataColumn[] { this.SnappMarketItemSyncIDColumn }, true));
            this.SnappMarketItemSyncIDColumn.Unique = true;
            // ItemRef and every later column are created with AllowDBNull true and no unique
            // constraint, so a row may leave any of them null or repeat their values across rows.
            this.ItemRefColumn = new DataColumn(ItemRefColumnName, typeof(Int32), null, MappingType.Element);
            base.Columns.Add(this.ItemRefColumn);
            this.ItemRefColumn.AllowDBNull = true;
            this.TitleColumn = new DataColumn(TitleColumnName, typeof(String), null, MappingType.Element);
            base.Columns.Add(this.TitleColumn);
            this.TitleColumn.AllowDBNull = true;
            this.CodeColumn = new DataColumn(CodeColumnName, typeof(String), null, MappingType.Element);
            base.Columns.Add(this.CodeColumn);
            this.CodeColumn.AllowDBNull = true;
            this.BarCodeColumn = new DataColumn(BarCodeColumnName, typeof(String), null, MappingType.Element);
            base.Columns.Add(this.BarCodeColumn);
            this.BarCodeColumn.AllowDBNull = true;
            this.IsActiveColumn = new DataColumn(IsActiveColumnName, typeof(Boolean), null, MappingType.Element);
            base.Columns.Add(this.IsActiveColumn);
            this.IsActiveColumn.AllowDBNull = true;
            this.TracingOnPurchasePriceColumn = new DataColumn(TracingOnPurchasePriceColumnName, typeof(Boolean), null, MappingType.Element);
            base.Columns.Add(this.TracingOnPurchasePriceColumn);
            this.TracingOnPurchasePriceColumn.AllowDBNull = true;
            // LastSync, CreationDate and LastModificationDate are the DateTime columns; Version,
            // Creator and LastModifier are Int32.
            this.LastSyncColumn = new DataColumn(LastSyncColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.LastSyncColumn);
            this.LastSyncColumn.AllowDBNull = true;
            this.VersionColumn = new DataColumn(VersionColumnName, typeof(Int32), null, MappingType.Element);
            base.Columns.Add(this.VersionColumn);
            this.VersionColumn.AllowDBNull = true;
            this.CreatorColumn = new DataColumn(CreatorColumnName, typeof(Int32), null, MappingType.Element);
            base.Columns.Add(this.CreatorColumn);
            this.CreatorColumn.AllowDBNull = true;
            this.CreationDateColumn = new DataColumn(CreationDateColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.CreationDateColumn);
            this.CreationDateColumn.AllowDBNull = true;
            this.LastModifierColumn = new DataColumn(LastModifierColumnName, typeof(Int32), null, MappingType.Element);
            base.Columns.Add(this.LastModifierColumn);
            this.LastModifierColumn.AllowDBNull = true;
            this.LastModificationDateColumn = new DataColumn(LastModificationDateColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(this.LastModificationDateColumn);
            this.LastModificationDateColumn.AllowDBNull = true;
            // Prices, discounts, stock quantities and UnitRatio are held as Decimal here, whatever
            // type the TableInfo entries give for the same names.
            this.PriceColumn = new DataColumn(PriceColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.PriceColumn);
            this.PriceColumn.AllowDBNull = true;
            this.AvailableStockColumn = new DataColumn(AvailableStockColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.AvailableStockColumn);
            this.AvailableStockColumn.AllowDBNull = true;
            this.PurchasePriceColumn = new DataColumn(PurchasePriceColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.PurchasePriceColumn);
            this.PurchasePriceColumn.AllowDBNull = true;
            this.SnappIsAvticeColumn = new DataColumn(SnappIsAvticeColumnName, typeof(Boolean), null, MappingType.Element);
            base.Columns.Add(this.SnappIsAvticeColumn);
            this.SnappIsAvticeColumn.AllowDBNull = true;
            this.SnappAvailableStockColumn = new DataColumn(SnappAvailableStockColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.SnappAvailableStockColumn);
            this.SnappAvailableStockColumn.AllowDBNull = true;
            this.SnappPriceColumn = new DataColumn(SnappPriceColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.SnappPriceColumn);
            this.SnappPriceColumn.AllowDBNull = true;
            this.SnappDiscountColumn = new DataColumn(SnappDiscountColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.SnappDiscountColumn);
            this.SnappDiscountColumn.AllowDBNull = true;
            this.UnitRefColumn = new DataColumn(UnitRefColumnName, typeof(Int32), null, MappingType.Element);
            base.Columns.Add(this.UnitRefColumn);
            this.UnitRefColumn.AllowDBNull = true;
            this.UnitTitleColumn = new DataColumn(UnitTitleColumnName, typeof(String), null, MappingType.Element);
            base.Columns.Add(this.UnitTitleColumn);
            this.UnitTitleColumn.AllowDBNull = true;
            this.IsMainUnitColumn = new DataColumn(IsMainUnitColumnName, typeof(Boolean), null, MappingType.Element);
            base.Columns.Add(this.IsMainUnitColumn);
            this.IsMainUnitColumn.AllowDBNull = true;
            this.UnitRatioColumn = new DataColumn(UnitRatioColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.UnitRatioColumn);
            this.UnitRatioColumn.AllowDBNull = true;
            this.IsUnitRatioConstantColumn = new DataColumn(IsUnitRatioConstantColumnName, typeof(Boolean), null, MappingType.Element);
            base.Columns.Add(this.IsUnitRatioConstantColumn);
            this.IsUnitRatioConstantColumn.AllowDBNull = true;
            // Result is a free-form string column, nullable like the rest.
            this.ResultColumn = new DataColumn(ResultColumnName, typeof(String), null, MappingType.Element);
            base.Columns.Add(this.ResultColumn);
            this.ResultColumn.AllowDBNull = true;
            this.DiscountColumn = new DataColumn(DiscountColumnName, typeof(Decimal), null, MappingType.Element);
            base.Columns.Add(this.DiscountColumn);
            this.DiscountColumn.AllowDBNull = true;
            this.ItemGroupColumn = new DataColumn(ItemGroupColumnName, typeof(String), null, MappingType.Element);
            base.Columns.Add(this.ItemGroupColumn);
            this.ItemGroupColumn.AllowDBNull = true;
        }

        /// <summary>
        /// Describes how this table maps to the database for the DAL. It is built lazily on first
        /// read and then cached in _tableInfo, so all later reads return that same object. Each
        /// entry passes two names, a ColumnDirection, a size and an SqlDbType, and every entry is
        /// marked visible in both import and export.
        /// </summary>
        public override DAL.TableInfo TableInfo
        {
            get
            {
                // Any non-null cached value is returned unchanged, so edits to the entries below
                // only take effect for table instances that have not read this property yet.
                if (_tableInfo != null)
                    return _tableInfo;

                var tableInfo = new DAL.TableInfo();

                // Reads go through a view and saves go to a table, both in the POS schema, so the
                // view can expose columns that the save table does not store.
                tableInfo.ReadFromDBObject = "POS.[vwSnappMarketItemSync]";
                tableInfo.SaveToDBObject = "POS.[SnappMarketItemSync]";


                // Code and Title get a size of 250 and BarCode 512, the only entries with a
                // non-zero size; all three are NVarChar.
                DBColumnInfo dci = new DBColumnInfo("Code", "Code",
                DAL.ColumnDirection.InputOutput, 250, SqlDbType.NVarChar); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("BarCode", "BarCode",
                DAL.ColumnDirection.InputOutput, 512, SqlDbType.NVarChar); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("Title", "Title",
                DAL.ColumnDirection.InputOutput, 250, SqlDbType.NVarChar); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // Entries from ItemGroup onward mostly pass size 0, with several typed as Char
                // even where the in-memory column is Decimal, such as Price and AvailableStock.
                dci = new DBColumnInfo("ItemGroup", "ItemGroup",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("UnitTitle", "UnitTitle",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("Price", "Price",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // Discount is one of the entries marked Output; the others are LastSync, the ID,
                // ItemRef, UnitRef, PurchasePrice, Version and the four creator and modification
                // audit entries.
                dci = new DBColumnInfo("Discount", "Discount",
                DAL.ColumnDirection.Output, 0, SqlDbType.Decimal); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("AvailableStock", "AvailableStock",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("SnappAvailableStock", "SnappAvailableStock",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("SnappPrice", "SnappPrice",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("SnappDiscount", "SnappDiscount",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("LastSync", "LastSync",
                DAL.ColumnDirection.Output, 0, SqlDbType.DateTime); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("Result", "Result",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // The ID entry is added before PKColumn is set; PKColumn holds only the column
                // name, which must match an entry name.
                dci = new DBColumnInfo("SnappMarketItemSyncID", "SnappMarketItemSyncID",
                DAL.ColumnDirection.Output, 0, SqlDbType.Int); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // Names the same column that InitClass made the in-memory primary key, so both
                // layers identify rows by it.
                tableInfo.PKColumn = "SnappMarketItemSyncID";
                dci = new DBColumnInfo("ItemRef", "ItemRef",
                DAL.ColumnDirection.Output, 0, SqlDbType.Int); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("UnitRef", "UnitRef",
                DAL.ColumnDirection.Output, 0, SqlDbType.Int); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("PurchasePrice", "PurchasePrice",
                DAL.ColumnDirection.Output, 0, SqlDbType.Decimal); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("IsActive", "IsActive",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Bit); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("TracingOnPurchasePrice", "TracingOnPurchasePrice",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Bit); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // The only entry whose two name arguments differ, pairing the in-memory spelling
                // "SnappIsAvtice" with "SnappIsActive"; changing either spelling breaks this
                // mapping unless the other side changes too.
                dci = new DBColumnInfo("SnappIsAvtice", "SnappIsActive",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Char); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("IsMainUnit", "IsMainUnit",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Bit); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("UnitRatio", "UnitRatio",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Decimal); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("IsUnitRatioConstant", "IsUnitRatioConstant",
                DAL.ColumnDirection.InputOutput, 0, SqlDbType.Bit); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("Version", "Version",
                DAL.ColumnDirection.Output, 0, SqlDbType.Int); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // Marks Version as the version column by name; its entry above is Output like the
                // ID.
                tableInfo.VersionColumn = "Version";
                dci = new DBColumnInfo("Creator", "Creator",
                DAL.ColumnDirection.Output, 0, SqlDbType.Int); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("CreationDate", "CreationDate",
                DAL.ColumnDirection.Output, 0, SqlDbType.DateTime); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("LastModifier", "LastModifier",
                DAL.ColumnDirection.Output, 0, SqlDbType.Int); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                dci = new DBColumnInfo("LastModificationDate", "LastModificationDate",
                DAL.ColumnDirection.Output, 0, SqlDbType.DateTime); dci.VisibleInImport = true; dci.VisibleInExport = true; tableInfo.ColumnInfos.Add(dci);
                // The cache is assigned only after every entry and the key and version names are
                // in place, so a cached object is never partly filled.
                _tableInfo = tableInfo;

                return tableInfo;
            }
        }

        /// <summary>
        /// Builds the metadata list on the first call by filling an empty list through the overload
        /// below, then returns the same list on every later call, so callers share and can alter
        /// one list per table instance.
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
        /// Appends this table's columns to the caller's list in a fixed order, then lets the base
        /// class add to the same list, so base entries always come after these. Each entry takes
        /// the column name and two display captions, and Order runs from 10 to 280 in steps of 10,
        /// leaving gaps for inserted columns.
        /// </summary>
        public override void GetColumns(List<ColumnInfo> columns)
        {
            // Only the first five entries (Code, BarCode, Title, ItemGroup and UnitTitle) are
            // Visible with VisibilityType.Always; none is a search field.
            columns.Add(new TextColumnInfo(CodeColumnName, "كد كالا", "Code") { Visible = true, DefaultDisplayWidth = 0, Order = 10, IsSecondText = false, Visibility = VisibilityType.Always, IsSearchField = false });
            columns.Add(new TextColumnInfo(BarCodeColumnName, "باركد", "BarCode") { Visible = true, DefaultDisplayWidth = 0, Order = 20, IsSecondText = false, Visibility = VisibilityType.Always, IsSearchField = false });
            columns.Add(new TextColumnInfo(TitleColumnName, "عنوان كالا", "Title") { Visible = true, DefaultDisplayWidth = 0, Order = 30, IsSecondText = false, Visibility = VisibilityType.Always, IsSearchField = false });
            columns.Add(new TextColumnInfo(ItemGroupColumnName, "گروه كالا", "Item Group") { Visible = true, DefaultDisplayWidth = 0, Order = 40, IsSecondText = false, Visibility = VisibilityType.Always, IsSearchField = false });
            columns.Add(new TextColumnInfo(UnitTitleColumnName, "واحد سنجش", "UnitTitle") { Visible = true, DefaultDisplayWidth = 0, Order = 50, IsSecondText = false, Visibility = VisibilityType.Always, IsSearchField = false });
            // From Price onward every entry is created with Visible false and
            // VisibilityType.Never.
            columns.Add(new CurrencyColumnInfo(PriceColumnName, "في فروشگاه", "Price") { Visible = false, DefaultDisplayWidth = 0, Order = 60, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            // Float entries here use no thousands separator and PrecisionCount 0, so decimal
            // values display without fractional digits; for example, a UnitRatio of 2.5 would be
            // shown rounded or truncated by the display layer.
            columns.Add(new FloatColumnInfo(DiscountColumnName, "تخفيف", "Dsicount") { Visible = false, DefaultDisplayWidth = 0, Order = 70, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false, HasThousandSeparator = false, PrecisionCount = 0 });
            columns.Add(new FloatColumnInfo(AvailableStockColumnName, "موجودي فروشگاه", "Stock") { Visible = false, DefaultDisplayWidth = 0, Order = 80, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false, HasThousandSeparator = false, PrecisionCount = 0 });
            columns.Add(new TextColumnInfo(SnappAvailableStockColumnName, "موجودي اسنپ\u200Cماركت", "Snapp stock") { Visible = false, DefaultDisplayWidth = 0, Order = 90, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(SnappPriceColumnName, "قيمت اسنپ\u200Cماركت", "Snapp price") { Visible = false, DefaultDisplayWidth = 0, Order = 100, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new FloatColumnInfo(SnappDiscountColumnName, "تخفيف اسنپ\u200Cماركت", "Snapp discount") { Visible = false, DefaultDisplayWidth = 0, Order = 110, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false, HasThousandSeparator = false, PrecisionCount = 0 });
            columns.Add(new TextColumnInfo(LastSyncColumnName, "آخرين همگام\u200Cسازي", "LastSync") { Visible = false, DefaultDisplayWidth = 0, Order = 120, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(ResultColumnName, "نتيجه همگام\u200Cسازي", "Result") { Visible = false, DefaultDisplayWidth = 0, Order = 130, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            // The ID and ItemRef use TextColumnInfo although they are Int32 columns, while UnitRef
            // uses IntegerColumnInfo; the metadata type chooses how each one is shown, not how it
            // is stored.
            columns.Add(new TextColumnInfo(SnappMarketItemSyncIDColumnName, "SnappMarketItemSyncID", "SnappMarketItemSyncID") { Visible = false, DefaultDisplayWidth = 0, Order = 140, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(ItemRefColumnName, "ItemRef", "ItemRef") { Visible = false, DefaultDisplayWidth = 0, Order = 150, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new IntegerColumnInfo(UnitRefColumnName, "UnitRef", "UnitRef") { Visible = false, DefaultDisplayWidth = 0, Order = 160, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false, HasThousandSeparator = false });
            columns.Add(new CurrencyColumnInfo(PurchasePriceColumnName, "قيمت خريد", "PurchasePrice") { Visible = false, DefaultDisplayWidth = 0, Order = 170, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(IsActiveColumnName, "IsActive", "IsActive") { Visible = false, DefaultDisplayWidth = 0, Order = 180, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(TracingOnPurchasePriceColumnName, "كالا تعزيراتي", "TracingOnPurchasePrice") { Visible = false, DefaultDisplayWidth = 0, Order = 190, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(SnappIsAvticeColumnName, "SnappIsAvtice", "SnappIsAvtice") { Visible = false, DefaultDisplayWidth = 0, Order = 200, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new BooleanColumnInfo(IsMainUnitColumnName, "IsMainUnit", "IsMainUnit") { Visible = false, DefaultDisplayWidth = 0, Order = 210, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new FloatColumnInfo(UnitRatioColumnName, "UnitRatio", "UnitRatio") { Visible = false, DefaultDisplayWidth = 0, Order = 220, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false, HasThousandSeparator = false, PrecisionCount = 0 });
            columns.Add(new BooleanColumnInfo(IsUnitRatioConstantColumnName, "IsUnitRatioConstant", "IsUnitRatioConstant") { Visible = false, DefaultDisplayWidth = 0, Order = 230, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(VersionColumnName, "Version", "Version") { Visible = false, DefaultDisplayWidth = 0, Order = 240, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(CreatorColumnName, "Creator", "Creator") { Visible = false, DefaultDisplayWidth = 0, Order = 250, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(CreationDateColumnName, "CreationDate", "CreationDate") { Visible = false, DefaultDisplayWidth = 0, Order = 260, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(LastModifierColumnName, "LastModifier", "LastModifier") { Visible = false, DefaultDisplayWidth = 0, Order = 270, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            columns.Add(new TextColumnInfo(LastModificationDateColumnName, "LastModificationDate", "LastModificationDate") { Visible = false, DefaultDisplayWidth = 0, Order = 280, IsSecondText = false, Visibility = VisibilityType.Never, IsSearchField = false });
            // Called last so the base class adds its entries after these, which keeps the Order
            // values here ahead of whatever the base appends.
            base.GetColumns(columns);
        }

        /// <summary>
        /// Adds no logic of its own and only defers to the base handler, so column-change behaviour
        /// is entirely the base class's.
        /// </summary>
        protected override void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            base.OnColumnChanged(e);
        }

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
        #endregion
    }
}
