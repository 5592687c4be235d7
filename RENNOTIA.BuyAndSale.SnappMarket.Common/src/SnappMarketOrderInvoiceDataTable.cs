/*
 * Defines a typed ADO.NET table of order invoice rows and holds all of its schema in one class.
 * Construction attaches row-delete handlers, and InitClass builds 43 nullable columns whose names
 * come from the static name fields. TableInfo and GetColumns are each built on first use and
 * cached. TableInfo maps 39 of those columns to database columns, reading from one object and
 * saving to another. GetColumns supplies captions, widths and visibility for display. When one of
 * the four enum columns changes, OnColumnChanged copies that value's lookup title into a companion
 * text column, so the grid can show text instead of a raw enum value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.SLV;
using RENNOTIA.Framework.PlugIn;
using System.Runtime.Serialization;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Helper;
namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// Typed table over BaseDataTable with SnappMarketOrderInvoiceRow as its row type. The column
    /// name strings below tie InitClass, InitVars, TableInfo, GetColumns and OnColumnChanged
    /// together. A column added in one of these places and not the others is created in memory
    /// without being mapped or shown, or the reverse.
    /// </summary>
    public class SnappMarketOrderInvoiceDataTable : BaseDataTable<SnappMarketOrderInvoiceRow>
    {
        #region Const Fields
        /// <summary>
        /// In-memory column names. Each one is the key for a base.Columns lookup, the first
        /// argument of a DBColumnInfo and the first argument of a ColumnInfo. The database-side
        /// name in TableInfo is a separate literal, so changing one of these strings does not
        /// rename the database column.
        /// </summary>
        public static string SnappMarketOrderInvoiceIDColumnName = "SnappMarketOrderInvoiceID";
        public static string CodeColumnName = "Code";
        public static string NumberColumnName = "Number";
        public static string StateColumnName = "State";
        /// <summary>
        /// The four *Title columns (StateTitle, ExpeditionTypeTitle, DiscountTypeTitle,
        /// OrderPaymentTypeCodeTitle) have no DBColumnInfo entry. OnColumnChanged fills them from
        /// their enum column.
        /// </summary>
        public static string StateTitleColumnName = "StateTitle";
        public static string FiscalPeriodRefColumnName = "FiscalPeriodRef";
        public static string DeclineDescriptionColumnName = "DeclineDescription";
        public static string FullNameColumnName = "FullName";
        public static string FirstNameColumnName = "FirstName";
        public static string LastNameColumnName = "LastName";
        public static string PartyPhoneColumnName = "PartyPhone";
        public static string CommentColumnName = "Comment";
        public static string DeliverAddressColumnName = "DeliverAddress";
        public static string OrderDateColumnName = "OrderDate";
        public static string DeliveryPriceColumnName = "DeliveryPrice";
        public static string PackingPriceColumnName = "PackingPrice";
        public static string DeliveryTimeColumnName = "DeliveryTime";
        public static string PreparationTimeColumnName = "PreparationTime";
        public static string ExpeditionTypeColumnName = "ExpeditionType";
        public static string ExpeditionTypeTitleColumnName = "ExpeditionTypeTitle";
        public static string DiscountTypeColumnName = "DiscountType";
        public static string DiscountTypeTitleColumnName = "DiscountTypeTitle";
        public static string DiscountValueColumnName = "DiscountValue";
        public static string PreOrderTimeColumnName = "PreOrderTime";
        public static string NewOrderDateColumnName = "NewOrderDate";
        public static string OrderPaymentTypeCodeColumnName = "OrderPaymentTypeCode";
        public static string OrderPaymentTypeCodeTitleColumnName = "OrderPaymentTypeCodeTitle";
        public static string VendorMaxPreparationTimeColumnName = "VendorMaxPreparationTime";
        public static string VendorCodeColumnName = "VendorCode";
        public static string CreatorColumnName = "Creator";
        public static string CreationDateColumnName = "CreationDate";
        public static string LastModifierColumnName = "LastModifier";
        public static string LastModificationDateColumnName = "LastModificationDate";
        public static string VersionColumnName = "Version";
        public static string TotalPriceColumnName = "TotalPrice";
        public static string DeclineReasonColumnName = "DeclineReason";
        public static string RiderPickupTimeColumnName = "RiderPickupTime";
        public static string AcceptDeliveryTimeColumnName = "AcceptDeliveryTime";
        /// <summary>
        /// The *Rial columns and SaleInvoiceNumber are the only entries that TableInfo registers
        /// with ColumnDirection.CalcOutput. The plain TotalPrice, PackingPrice and DeliveryPrice
        /// columns are registered as Output.
        /// </summary>
        public static string TotalPriceRialColumnName = "TotalPriceRial";
        public static string PackingPriceRialColumnName = "PackingPriceRial";
        public static string DeliveryPriceRialColumnName = "DeliveryPriceRial";
        public static string SaleInvoiceNumberColumnName = "SaleInvoiceNumber";
        public static string ProductsTotalPriceRialColumnName = "ProductsTotalPriceRial";
        #endregion
        private int deletingParentRef;
        #region Constructors
        /// <summary>
        /// Named-table constructor. The parameterless constructor delegates here, so the delete
        /// handlers are attached once per instance rather than twice.
        /// </summary>
        public SnappMarketOrderInvoiceDataTable(string tableName)
            : base(tableName)
        {
            SubscribeToRowDelete();
        }
        /// <summary>
        /// Uses the fixed table name by chaining to the string constructor. That constructor also
        /// performs the handler subscription for this path.
        /// </summary>
        public SnappMarketOrderInvoiceDataTable()
            : this("SnappMarketOrderInvoice")
        {
        }
        /// <summary>
        /// Deserialization constructor used by the .NET serialization runtime. It restores state
        /// through the base class and then re-attaches the delete handlers, because event
        /// subscriptions are not part of the serialized data.
        /// </summary>
        protected SnappMarketOrderInvoiceDataTable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SubscribeToRowDelete();
        }
        /// <summary>
        /// Builds from an existing DataTable through the base constructor and, like the other
        /// constructors, subscribes the RowDeleting and RowDeleted handlers.
        /// </summary>
        public SnappMarketOrderInvoiceDataTable(DataTable table)
            : base(table)
        {
            SubscribeToRowDelete();
        }
        /// <summary>
        /// Attaches this instance's handlers to the typed RowDeleted and RowDeleting events from
        /// the base class. It is called once from each constructor that does not delegate to
        /// another one.
        /// </summary>
        private void SubscribeToRowDelete()
        {
            RowDeleted += new EventHandler<RowChangeEventArgs<SnappMarketOrderInvoiceRow>>(SnappMarketOrderInvoiceDataTable_RowDeleted);
            RowDeleting += new EventHandler<RowChangeEventArgs<SnappMarketOrderInvoiceRow>>(SnappMarketOrderInvoiceDataTable_RowDeleting);

        }
        void SnappMarketOrderInvoiceDataTable_RowDeleting(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceRow> e)
        {
        }

        void SnappMarketOrderInvoiceDataTable_RowDeleted(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceRow> e)
        {
        }
        #endregion

        #region Columns
        /// <summary>
        /// Strongly typed handles to this table's columns, one per name constant. They are set only
        /// by InitClass, which creates the columns, or by InitVars, which rebinds them to columns
        /// that already exist.
        /// </summary>
        public DataColumn SnappMarketOrderInvoiceIDColumn { get; private set; }

        public DataColumn CodeColumn { get; private set; }

        public DataColumn NumberColumn { get; private set; }

        public DataColumn StateColumn { get; private set; }

        public DataColumn StateTitleColumn { get; private set; }

        public DataColumn FiscalPeriodRefColumn { get; private set; }

        public DataColumn DeclineDescriptionColumn { get; private set; }

        public DataColumn FullNameColumn { get; private set; }

        public DataColumn FirstNameColumn { get; private set; }

        public DataColumn LastNameColumn { get; private set; }

        public DataColumn PartyPhoneColumn { get; private set; }

        public DataColumn CommentColumn { get; private set; }

        public DataColumn DeliverAddressColumn { get; private set; }

        public DataColumn OrderDateColumn { get; private set; }

        public DataColumn DeliveryPriceColumn { get; private set; }

        public DataColumn PackingPriceColumn { get; private set; }

        public DataColumn DeliveryTimeColumn { get; private set; }

        public DataColumn PreparationTimeColumn { get; private set; }

        public DataColumn ExpeditionTypeColumn { get; private set; }

        public DataColumn ExpeditionTypeTitleColumn { get; private set; }

        public DataColumn DiscountTypeColumn { get; private set; }

        public DataColumn DiscountTypeTitleColumn { get; private set; }

        public DataColumn DiscountValueColumn { get; private set; }

        public DataColumn PreOrderTimeColumn { get; private set; }

        public DataColumn NewOrderDateColumn { get; private set; }

        public DataColumn OrderPaymentTypeCodeColumn { get; private set; }

        public DataColumn OrderPaymentTypeCodeTitleColumn { get; private set; }

        public DataColumn VendorMaxPreparationTimeColumn { get; private set; }

        public DataColumn VendorCodeColumn { get; private set; }

        public DataColumn CreatorColumn { get; private set; }

        public DataColumn CreationDateColumn { get; private set; }

        public DataColumn LastModifierColumn { get; private set; }

        public DataColumn LastModificationDateColumn { get; private set; }

        public DataColumn VersionColumn { get; private set; }

        public DataColumn TotalPriceColumn { get; private set; }

        public DataColumn DeclineReasonColumn { get; private set; }

        public DataColumn RiderPickupTimeColumn { get; private set; }

        public DataColumn AcceptDeliveryTimeColumn { get; private set; }

        public DataColumn TotalPriceRialColumn { get; private set; }

        public DataColumn PackingPriceRialColumn { get; private set; }

        public DataColumn DeliveryPriceRialColumn { get; private set; }

        public DataColumn SaleInvoiceNumberColumn { get; private set; }

        public DataColumn ProductsTotalPriceRialColumn { get; private set; }


        #endregion

        #region Methods
        /// <summary>
        /// Override of DataTable.CreateInstance, which DataTable.Clone calls to create the empty
        /// copy. Returning this type keeps clones typed, and the copy gets its name and delete
        /// handlers through the parameterless constructor chain.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return new SnappMarketOrderInvoiceDataTable();
        }
        /// <summary>
        /// ADO.NET calls this whenever the table creates a row, for example through NewRow. The
        /// plug-in service gets first choice of the row object. Only when it returns null is a
        /// plain SnappMarketOrderInvoiceRow built from the same builder.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            DataRow plugInRow = PlugInService.NewRowFromBuilder(builder, this);
            if (plugInRow == null)
            {
                return new SnappMarketOrderInvoiceRow(builder);
            }
            else
            {
                return plugInRow;
            }

        }
        /// <summary>
        /// Re-points every column property at a column already in base.Columns, looked up by the
        /// name constants. Nothing is created here. The DataColumnCollection string indexer returns
        /// null for a name that is not present, so a table lacking one of these columns leaves that
        /// property null.
        /// </summary>
        public override void InitVars()
        {
            SnappMarketOrderInvoiceIDColumn = base.Columns[SnappMarketOrderInvoiceIDColumnName];
            CodeColumn = base.Columns[CodeColumnName];
            NumberColumn = base.Columns[NumberColumnName];
            StateColumn = base.Columns[StateColumnName];
            StateTitleColumn = base.Columns[StateTitleColumnName];
            FiscalPeriodRefColumn = base.Columns[FiscalPeriodRefColumnName];
            DeclineDescriptionColumn = base.Columns[DeclineDescriptionColumnName];
            FullNameColumn = base.Columns[FullNameColumnName];
            FirstNameColumn = base.Columns[FirstNameColumnName];
            LastNameColumn = base.Columns[LastNameColumnName];
            PartyPhoneColumn = base.Columns[PartyPhoneColumnName];
            CommentColumn = base.Columns[CommentColumnName];
            DeliverAddressColumn = base.Columns[DeliverAddressColumnName];
            OrderDateColumn = base.Columns[OrderDateColumnName];
            DeliveryPriceColumn = base.Columns[DeliveryPriceColumnName];
            PackingPriceColumn = base.Columns[PackingPriceColumnName];
            DeliveryTimeColumn = base.Columns[DeliveryTimeColumnName];
            PreparationTimeColumn = base.Columns[PreparationTimeColumnName];
            ExpeditionTypeColumn = base.Columns[ExpeditionTypeColumnName];
            ExpeditionTypeTitleColumn = base.Columns[ExpeditionTypeTitleColumnName];
            DiscountTypeColumn = base.Columns[DiscountTypeColumnName];
            DiscountTypeTitleColumn = base.Columns[DiscountTypeTitleColumnName];
            DiscountValueColumn = base.Columns[DiscountValueColumnName];
            PreOrderTimeColumn = base.Columns[PreOrderTimeColumnName];
            NewOrderDateColumn = base.Columns[NewOrderDateColumnName];
            OrderPaymentTypeCodeColumn = base.Columns[OrderPaymentTypeCodeColumnName];
            OrderPaymentTypeCodeTitleColumn = base.Columns[OrderPaymentTypeCodeTitleColumnName];
            VendorMaxPreparationTimeColumn = base.Columns[VendorMaxPreparationTimeColumnName];
            VendorCodeColumn = base.Columns[VendorCodeColumnName];
            CreatorColumn = base.Columns[CreatorColumnName];
            CreationDateColumn = base.Columns[CreationDateColumnName];
            LastModifierColumn = base.Columns[LastModifierColumnName];
            LastModificationDateColumn = base.Columns[LastModificationDateColumnName];
            VersionColumn = base.Columns[VersionColumnName];
            TotalPriceColumn = base.Columns[TotalPriceColumnName];
            DeclineReasonColumn = base.Columns[DeclineReasonColumnName];
            RiderPickupTimeColumn = base.Columns[RiderPickupTimeColumnName];
            AcceptDeliveryTimeColumn = base.Columns[AcceptDeliveryTimeColumnName];
            TotalPriceRialColumn = base.Columns[TotalPriceRialColumnName];
            PackingPriceRialColumn = base.Columns[PackingPriceRialColumnName];
            DeliveryPriceRialColumn = base.Columns[DeliveryPriceRialColumnName];
            SaleInvoiceNumberColumn = base.Columns[SaleInvoiceNumberColumnName];
            ProductsTotalPriceRialColumn = base.Columns[ProductsTotalPriceRialColumnName];
        }

        /// <summary>
        /// Creates the whole in-memory schema: 43 columns, each created, added to base.Columns and
        /// then marked AllowDBNull = true, in the same order as the name constants. CLR types are
        /// int, string, decimal, DateTime and four enum types.
        /// </summary>
        public override void InitClass()
        {
            // The identity column is an int like the other reference and number columns.
            SnappMarketOrderInvoiceIDColumn = new DataColumn(SnappMarketOrderInvoiceIDColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(SnappMarketOrderInvoiceIDColumn);
            SnappMarketOrderInvoiceIDColumn.AllowDBNull = true;
            // Registers a unique constraint flagged as primary key over the ID column alone.
            // Setting Unique on the next line keeps the column's own flag consistent with that
            // constraint.
            base.Constraints.Add(new UniqueConstraint("ConstraintSnappMarketOrderInvoiceID", new DataColumn[] { SnappMarketOrderInvoiceIDColumn }, true));
            SnappMarketOrderInvoiceIDColumn.Unique = true;

            CodeColumn = new DataColumn(CodeColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(CodeColumn);
            CodeColumn.AllowDBNull = true;

            NumberColumn = new DataColumn(NumberColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(NumberColumn);
            NumberColumn.AllowDBNull = true;

            // State is stored with its enum type, not as an int. TableInfo maps it to
            // SqlDbType.Int, and OnColumnChanged reads it through the row's State property to fill
            // StateTitle.
            StateColumn = new DataColumn(StateColumnName, typeof(SnappMarketOrderInvoiceState), null, MappingType.Element);
            base.Columns.Add(StateColumn);
            StateColumn.AllowDBNull = true;

            // Holds the text title for the current State value. Its only writer in this class is
            // OnColumnChanged, which sets it after State changes.
            StateTitleColumn = new DataColumn(StateTitleColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(StateTitleColumn);
            StateTitleColumn.AllowDBNull = true;

            FiscalPeriodRefColumn = new DataColumn(FiscalPeriodRefColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(FiscalPeriodRefColumn);
            FiscalPeriodRefColumn.AllowDBNull = true;

            DeclineDescriptionColumn = new DataColumn(DeclineDescriptionColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(DeclineDescriptionColumn);
            DeclineDescriptionColumn.AllowDBNull = true;

            FullNameColumn = new DataColumn(FullNameColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(FullNameColumn);
            FullNameColumn.AllowDBNull = true;

            FirstNameColumn = new DataColumn(FirstNameColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(FirstNameColumn);
            FirstNameColumn.AllowDBNull = true;

            LastNameColumn = new DataColumn(LastNameColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(LastNameColumn);
            LastNameColumn.AllowDBNull = true;

            PartyPhoneColumn = new DataColumn(PartyPhoneColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(PartyPhoneColumn);
            PartyPhoneColumn.AllowDBNull = true;

            CommentColumn = new DataColumn(CommentColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(CommentColumn);
            CommentColumn.AllowDBNull = true;

            DeliverAddressColumn = new DataColumn(DeliverAddressColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(DeliverAddressColumn);
            DeliverAddressColumn.AllowDBNull = true;

            // Dates are stored as DateTime. Of the date columns, GetColumns gives only OrderDate a
            // DateTimeColumnInfo; the others are described as text columns.
            OrderDateColumn = new DataColumn(OrderDateColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(OrderDateColumn);


            OrderDateColumn.AllowDBNull = true;

            // Monetary values use decimal, which TableInfo maps to SqlDbType.Decimal.
            DeliveryPriceColumn = new DataColumn(DeliveryPriceColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(DeliveryPriceColumn);
            DeliveryPriceColumn.AllowDBNull = true;

            PackingPriceColumn = new DataColumn(PackingPriceColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(PackingPriceColumn);
            PackingPriceColumn.AllowDBNull = true;

            DeliveryTimeColumn = new DataColumn(DeliveryTimeColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(DeliveryTimeColumn);
            DeliveryTimeColumn.AllowDBNull = true;

            PreparationTimeColumn = new DataColumn(PreparationTimeColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(PreparationTimeColumn);
            PreparationTimeColumn.AllowDBNull = true;

            // Second of the four enum-typed columns; its title goes to ExpeditionTypeTitle.
            ExpeditionTypeColumn = new DataColumn(ExpeditionTypeColumnName, typeof(SnappMarketOrderInvoiceExpeditionType), null, MappingType.Element);
            base.Columns.Add(ExpeditionTypeColumn);
            ExpeditionTypeColumn.AllowDBNull = true;

            ExpeditionTypeTitleColumn = new DataColumn(ExpeditionTypeTitleColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(ExpeditionTypeTitleColumn);
            ExpeditionTypeTitleColumn.AllowDBNull = true;

            // Third enum column. GetColumns exposes its title column rather than this column,
            // giving it the caption key "DiscountType".
            DiscountTypeColumn = new DataColumn(DiscountTypeColumnName, typeof(SnappMarketOrderInvoiceDiscountType), null, MappingType.Element);
            base.Columns.Add(DiscountTypeColumn);
            DiscountTypeColumn.AllowDBNull = true;

            DiscountTypeTitleColumn = new DataColumn(DiscountTypeTitleColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(DiscountTypeTitleColumn);
            DiscountTypeTitleColumn.AllowDBNull = true;

            DiscountValueColumn = new DataColumn(DiscountValueColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(DiscountValueColumn);
            DiscountValueColumn.AllowDBNull = true;

            PreOrderTimeColumn = new DataColumn(PreOrderTimeColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(PreOrderTimeColumn);

            PreOrderTimeColumn.AllowDBNull = true;

            NewOrderDateColumn = new DataColumn(NewOrderDateColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(NewOrderDateColumn);

            NewOrderDateColumn.AllowDBNull = true;

            // Fourth enum column. Despite "Code" in its name, it is typed as
            // SnappMarketOrderInvoicePaymentType and feeds OrderPaymentTypeCodeTitle.
            OrderPaymentTypeCodeColumn = new DataColumn(OrderPaymentTypeCodeColumnName, typeof(SnappMarketOrderInvoicePaymentType), null, MappingType.Element);
            base.Columns.Add(OrderPaymentTypeCodeColumn);
            OrderPaymentTypeCodeColumn.AllowDBNull = true;

            OrderPaymentTypeCodeTitleColumn = new DataColumn(OrderPaymentTypeCodeTitleColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(OrderPaymentTypeCodeTitleColumn);
            OrderPaymentTypeCodeTitleColumn.AllowDBNull = true;

            VendorMaxPreparationTimeColumn = new DataColumn(VendorMaxPreparationTimeColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(VendorMaxPreparationTimeColumn);
            VendorMaxPreparationTimeColumn.AllowDBNull = true;

            VendorCodeColumn = new DataColumn(VendorCodeColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(VendorCodeColumn);
            VendorCodeColumn.AllowDBNull = true;

            CreatorColumn = new DataColumn(CreatorColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(CreatorColumn);
            CreatorColumn.AllowDBNull = true;

            CreationDateColumn = new DataColumn(CreationDateColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(CreationDateColumn);

            CreationDateColumn.AllowDBNull = true;

            LastModifierColumn = new DataColumn(LastModifierColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(LastModifierColumn);
            LastModifierColumn.AllowDBNull = true;

            LastModificationDateColumn = new DataColumn(LastModificationDateColumnName, typeof(DateTime), null, MappingType.Element);
            base.Columns.Add(LastModificationDateColumn);

            LastModificationDateColumn.AllowDBNull = true;

            VersionColumn = new DataColumn(VersionColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(VersionColumn);
            VersionColumn.AllowDBNull = true;

            TotalPriceColumn = new DataColumn(TotalPriceColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(TotalPriceColumn);
            TotalPriceColumn.AllowDBNull = true;

            DeclineReasonColumn = new DataColumn(DeclineReasonColumnName, typeof(string), null, MappingType.Element);
            base.Columns.Add(DeclineReasonColumn);
            DeclineReasonColumn.AllowDBNull = true;

            RiderPickupTimeColumn = new DataColumn(RiderPickupTimeColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(RiderPickupTimeColumn);
            RiderPickupTimeColumn.AllowDBNull = true;

            AcceptDeliveryTimeColumn = new DataColumn(AcceptDeliveryTimeColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(AcceptDeliveryTimeColumn);
            AcceptDeliveryTimeColumn.AllowDBNull = true;

            // Decimal amount columns that TableInfo marks CalcOutput rather than Output.
            TotalPriceRialColumn = new DataColumn(TotalPriceRialColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(TotalPriceRialColumn);
            TotalPriceRialColumn.AllowDBNull = true;

            PackingPriceRialColumn = new DataColumn(PackingPriceRialColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(PackingPriceRialColumn);
            PackingPriceRialColumn.AllowDBNull = true;

            DeliveryPriceRialColumn = new DataColumn(DeliveryPriceRialColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(DeliveryPriceRialColumn);
            DeliveryPriceRialColumn.AllowDBNull = true;

            SaleInvoiceNumberColumn = new DataColumn(SaleInvoiceNumberColumnName, typeof(int), null, MappingType.Element);
            base.Columns.Add(SaleInvoiceNumberColumn);
            SaleInvoiceNumberColumn.AllowDBNull = true;

            ProductsTotalPriceRialColumn = new DataColumn(ProductsTotalPriceRialColumnName, typeof(decimal), null, MappingType.Element);
            base.Columns.Add(ProductsTotalPriceRialColumn);
            ProductsTotalPriceRialColumn.AllowDBNull = true;
        }

        /// <summary>
        /// Cache for the TableInfo property. It stays null until the first get and is then reused
        /// for the life of the table instance.
        /// </summary>
        private TableInfo _tableInfo;
        /// <summary>
        /// Database mapping for the framework's data layer. The first read builds a TableInfo with
        /// the read and save objects, one DBColumnInfo per persisted column, the key column and the
        /// version column, then stores it in _tableInfo. Later reads return the same object, so
        /// changes made to it after the first read persist.
        /// </summary>
        public override TableInfo TableInfo
        {
            get
            {
                if (_tableInfo != null)
                    return _tableInfo;
                TableInfo tableInfo = new TableInfo();
                // Reads go to a view and saves go to a base table in the same schema. This is why
                // columns such as the *Rial ones can appear when reading while being marked
                // CalcOutput.
                tableInfo.ReadFromDBObject = "POS.[vwSnappMarketOrderInvoice]";
                tableInfo.SaveToDBObject = "POS.[SnappMarketOrderInvoice]";



                // A single variable is reused for each entry. Every block creates a DBColumnInfo,
                // sets both import and export visibility on, and adds it to ColumnInfos before the
                // variable is reassigned.
                DBColumnInfo dbColumnInfo;
                // DBColumnInfo arguments are: in-memory column name, database column name,
                // direction, size and SQL type. Size is 0 for numeric and date types and carries
                // the length only for the NVarChar entries.
                dbColumnInfo = new DBColumnInfo(TotalPriceColumnName, "TotalPrice", ColumnDirection.Output, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(RiderPickupTimeColumnName, "RiderPickupTime", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(AcceptDeliveryTimeColumnName, "AcceptDeliveryTime", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                // The identity column is mapped like any other Output column. Right after it is
                // added, its database name is also recorded as PKColumn.
                dbColumnInfo = new DBColumnInfo(SnappMarketOrderInvoiceIDColumnName, "SnappMarketOrderInvoiceID", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                // PKColumn holds the database column name as a literal, not
                // SnappMarketOrderInvoiceIDColumnName. The two currently have the same text.
                tableInfo.PKColumn = "SnappMarketOrderInvoiceID";
                // NVarChar sizes in this mapping are 200 (Code, VendorCode), 1000 (FirstName,
                // LastName, FullName, PartyPhone) and 2000 (Comment, DeliverAddress,
                // DeclineDescription).
                dbColumnInfo = new DBColumnInfo(CodeColumnName, "Code", ColumnDirection.Output, 200, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(FiscalPeriodRefColumnName, "FiscalPeriodRef", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(FirstNameColumnName, "FirstName", ColumnDirection.Output, 1000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(LastNameColumnName, "LastName", ColumnDirection.Output, 1000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(CommentColumnName, "Comment", ColumnDirection.Output, 2000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(DeliveryPriceColumnName, "DeliveryPrice", ColumnDirection.Output, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(PackingPriceColumnName, "PackingPrice", ColumnDirection.Output, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(DeliveryTimeColumnName, "DeliveryTime", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(PreparationTimeColumnName, "PreparationTime", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(OrderDateColumnName, "OrderDate", ColumnDirection.Output, 0, SqlDbType.DateTime);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                // An enum-typed column mapped as SqlDbType.Int, as State, ExpeditionType and
                // OrderPaymentTypeCode are too. Its DiscountTypeTitle companion is not mapped.
                dbColumnInfo = new DBColumnInfo(DiscountTypeColumnName, "DiscountType", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);


                dbColumnInfo = new DBColumnInfo(PreOrderTimeColumnName, "PreOrderTime", ColumnDirection.Output, 0, SqlDbType.DateTime);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(NewOrderDateColumnName, "NewOrderDate", ColumnDirection.Output, 0, SqlDbType.DateTime);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(VendorMaxPreparationTimeColumnName, "VendorMaxPreparationTime", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(VendorCodeColumnName, "VendorCode", ColumnDirection.Output, 200, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(CreatorColumnName, "Creator", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(CreationDateColumnName, "CreationDate", ColumnDirection.Output, 0, SqlDbType.DateTime);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(LastModifierColumnName, "LastModifier", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(NumberColumnName, "Number", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(LastModificationDateColumnName, "LastModificationDate", ColumnDirection.Output, 0, SqlDbType.DateTime);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                // The Version column is mapped and then named as the table's VersionColumn. The
                // data layer receives it under the database name "Version".
                dbColumnInfo = new DBColumnInfo(VersionColumnName, "Version", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                tableInfo.VersionColumn = "Version";
                dbColumnInfo = new DBColumnInfo(StateColumnName, "State", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(FullNameColumnName, "FullName", ColumnDirection.Output, 1000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(PartyPhoneColumnName, "PartyPhone", ColumnDirection.Output, 1000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(DeliverAddressColumnName, "DeliverAddress", ColumnDirection.Output, 2000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                // DeclineReason is a string in memory but mapped as SqlDbType.Char with size 0,
                // unlike the other text columns, which are NVarChar with a length.
                dbColumnInfo = new DBColumnInfo(DeclineReasonColumnName, "DeclineReason", ColumnDirection.Output, 0, SqlDbType.Char);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(DeclineDescriptionColumnName, "DeclineDescription", ColumnDirection.Output, 2000, SqlDbType.NVarChar);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(ExpeditionTypeColumnName, "ExpeditionType", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(OrderPaymentTypeCodeColumnName, "OrderPaymentTypeCode", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(DiscountValueColumnName, "DiscountValue", ColumnDirection.Output, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                // The last five entries use ColumnDirection.CalcOutput instead of Output. The
                // other 34 mapped columns are Output, so only this group carries the calculated
                // direction.
                dbColumnInfo = new DBColumnInfo(ProductsTotalPriceRialColumnName, "ProductsTotalPriceRial", ColumnDirection.CalcOutput, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(DeliveryPriceRialColumnName, "DeliveryPriceRial", ColumnDirection.CalcOutput, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(PackingPriceRialColumnName, "PackingPriceRial", ColumnDirection.CalcOutput, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(TotalPriceRialColumnName, "TotalPriceRial", ColumnDirection.CalcOutput, 0, SqlDbType.Decimal);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);
                dbColumnInfo = new DBColumnInfo(SaleInvoiceNumberColumnName, "SaleInvoiceNumber", ColumnDirection.CalcOutput, 0, SqlDbType.Int);
                dbColumnInfo.VisibleInImport = true;
                dbColumnInfo.VisibleInExport = true;

                tableInfo.ColumnInfos.Add(dbColumnInfo);

                // The finished object is stored before it is returned, so the block above runs
                // only while _tableInfo is still null.
                _tableInfo = tableInfo;
                return tableInfo;

            }
        }


        /// <summary>
        /// Cache for GetColumns(). It is created and filled on first call and returned as the same
        /// list afterwards.
        /// </summary>
        private List<ColumnInfo> _columns;
        /// <summary>
        /// Returns the display column list, building it once by passing a new list to the overload
        /// below. Callers share this list instance, so adding to or removing from it changes what
        /// later calls return.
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
        /// Appends one ColumnInfo per displayed column, 39 in all, and then lets the base class add
        /// its own entries after these. For each of the four enum columns the entry points at the
        /// *Title column, with the enum column's name as its third argument, so the title text is
        /// what gets displayed. Every entry here sets Visible = true, IsSecondText = false and
        /// IsSearchField = false. The Visibility value is either Hidden, with width 0, or ReadOnly,
        /// with an explicit width.
        /// </summary>
        public override void GetColumns(List<ColumnInfo> columns)
        {
            // TotalPrice uses CurrencyColumnInfo but is Hidden. The ReadOnly currency columns
            // further down are the *Rial ones.
            columns.Add(new CurrencyColumnInfo(TotalPriceColumnName, "مبلغ كل(تومان)", "Total Price")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 0,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // IntegerColumnInfo entries set HasThousandSeparator = false. The same holds for
            // AcceptDeliveryTime, DiscountValue and SaleInvoiceNumber.
            columns.Add(new IntegerColumnInfo(RiderPickupTimeColumnName, "زمان آماده‌سازي سفارش (دقيقه)", "RiderPickupTime")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 0,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false,
                HasThousandSeparator = false
            });
            columns.Add(new IntegerColumnInfo(AcceptDeliveryTimeColumnName, "زمان رسيدن پيك (دقيقه)", "AcceptDeliveryTime")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 0,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false,
                HasThousandSeparator = false
            });
            // The key column is Hidden and described as text even though its DataColumn type is
            // int.
            columns.Add(new TextColumnInfo(SnappMarketOrderInvoiceIDColumnName, "شناسه", "SnappMarketOrderInvoiceID")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 1,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // First ReadOnly entry. ReadOnly columns get an explicit DefaultDisplayWidth (here 60,
            // up to 200 for DeclineDescription), while Hidden ones keep 0.
            columns.Add(new TextColumnInfo(CodeColumnName, "كد", "Code")
            {
                Visible = true,
                DefaultDisplayWidth = 60,
                Order = 1,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(FiscalPeriodRefColumnName, "شناسه سال مالي", "FiscalPeriodRef")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 5,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(FirstNameColumnName, "نام", "FirstName")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 8,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(LastNameColumnName, "نام خانوادگي", "LastName")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 9,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(CommentColumnName, "توضيحات سفارش دهنده", "Comment")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 11,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(DeliveryPriceColumnName, "DeliveryPrice", "DeliveryPrice")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 15,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(PackingPriceColumnName, "PackingPrice", "PackingPrice")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 16,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(DeliveryTimeColumnName, "مدت زمان تحويل", "DeliveryTime")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 17,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(PreparationTimeColumnName, "زمان آماده سازي", "PreparationTime")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 18,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // The only date shown with DateTimeColumnInfo, using the Persian calendar and showing
            // both date and time. Its Order of 20 is shared with the DiscountTypeTitle entry that
            // follows.
            columns.Add(new DateTimeColumnInfo(OrderDateColumnName, "تاريخ", "OrderDate", CalendarType.Persian, DateTimeDisplayType.DateTime)
            {
                Visible = true,
                DefaultDisplayWidth = 105,
                Order = 20,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            // The entry is keyed by DiscountTypeTitleColumnName but labelled "DiscountType". The
            // value displayed is the title that OnColumnChanged keeps in step with DiscountType.
            columns.Add(new TextColumnInfo(DiscountTypeTitleColumnName, "نوع تخفيف", "DiscountType")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 20,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // PreOrderTime is a DateTime column but is described here with TextColumnInfo, like
            // NewOrderDate, CreationDate and LastModificationDate.
            columns.Add(new TextColumnInfo(PreOrderTimeColumnName, "زمان قبلي سفارش", "PreOrderTime")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 22,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(NewOrderDateColumnName, "زمان جديد سفارش", "NewOrderDate")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 23,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(VendorMaxPreparationTimeColumnName, "حداكثر زمان آماده شدن سفارش", "VendorMaxPreparationTime")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 25,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(VendorCodeColumnName, "كد فروشگاه", "VendorCode")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 26,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(CreatorColumnName, "Creator", "Creator")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 27,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(CreationDateColumnName, "CreationDate", "CreationDate")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 28,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(LastModifierColumnName, "LastModifier", "LastModifier")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 29,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // Number is shown ReadOnly with width 45. Its Order of 30 equals that of the
            // LastModificationDate entry below.
            columns.Add(new TextColumnInfo(NumberColumnName, "شماره", "Number")
            {
                Visible = true,
                DefaultDisplayWidth = 45,
                Order = 30,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(LastModificationDateColumnName, "LastModificationDate", "LastModificationDate")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 30,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(VersionColumnName, "نسخه", "Version")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 31,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // Shows the text that OnColumnChanged copies from the State enum's lookup, not the
            // enum itself.
            columns.Add(new TextColumnInfo(StateTitleColumnName, "وضعيت", "State")
            {
                Visible = true,
                DefaultDisplayWidth = 80,
                Order = 40,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(FullNameColumnName, "نام كامل", "FullName")
            {
                Visible = true,
                DefaultDisplayWidth = 100,
                Order = 50,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(PartyPhoneColumnName, "شماره تماس", "PartyPhone")
            {
                Visible = true,
                DefaultDisplayWidth = 90,
                Order = 60,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(DeliverAddressColumnName, "آدرس تحويل", "DeliverAddress")
            {
                Visible = true,
                DefaultDisplayWidth = 150,
                Order = 70,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(DeclineReasonColumnName, "دليل رد سفارش", "DeclineReason")
            {
                Visible = true,
                DefaultDisplayWidth = 110,
                Order = 80,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(DeclineDescriptionColumnName, "توضيحات رد سفارش", "DeclineDescription")
            {
                Visible = true,
                DefaultDisplayWidth = 200,
                Order = 90,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new TextColumnInfo(ExpeditionTypeTitleColumnName, "نوع تحويل", "ExpeditionType")
            {
                Visible = true,
                DefaultDisplayWidth = 80,
                Order = 100,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            // Payment type title entry. Unlike the state and expedition titles, it is Hidden with
            // width 0.
            columns.Add(new TextColumnInfo(OrderPaymentTypeCodeTitleColumnName, "نحوه پرداخت", "OrderPaymentTypeCode")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 110,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false
            });
            // DiscountValue is an int column shown without a thousands separator. It sits at Order
            // 120, before the currency block at 125–145.
            columns.Add(new IntegerColumnInfo(DiscountValueColumnName, "تخفيف", "DiscountValue")
            {
                Visible = true,
                DefaultDisplayWidth = 0,
                Order = 120,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.Hidden,
                IsSearchField = false,
                HasThousandSeparator = false
            });
            // From here the Order values run 125, 130, 140, 145 and 150. These are the highest in
            // this list, and each entry is ReadOnly with an explicit width.
            columns.Add(new CurrencyColumnInfo(ProductsTotalPriceRialColumnName, "جمع مبلغ", "ProductsTotalPriceRial")
            {
                Visible = true,
                DefaultDisplayWidth = 60,
                Order = 125,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new CurrencyColumnInfo(DeliveryPriceRialColumnName, "هزينه ارسال", "DeliveryPriceRial")
            {
                Visible = true,
                DefaultDisplayWidth = 60,
                Order = 130,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            columns.Add(new CurrencyColumnInfo(PackingPriceRialColumnName, "هزينه بسته‌بندي", "PackingPriceRial")
            {
                Visible = true,
                DefaultDisplayWidth = 65,
                Order = 140,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            // TotalPriceRial has the widest currency column, at 110.
            columns.Add(new CurrencyColumnInfo(TotalPriceRialColumnName, "جمع مبلغ با بسته‌بندي و ارسال", "TotalPriceRial")
            {
                Visible = true,
                DefaultDisplayWidth = 110,
                Order = 145,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false
            });
            // SaleInvoiceNumber is an int displayed without a thousands separator. In TableInfo it
            // is mapped as CalcOutput.
            columns.Add(new IntegerColumnInfo(SaleInvoiceNumberColumnName, "شماره فاكتور فروش", "SaleInvoiceNumber")
            {
                Visible = true,
                DefaultDisplayWidth = 80,
                Order = 150,
                IsSecondText = false,
                Visibility = RENNOTIA.Framework.Common.VisibilityType.ReadOnly,
                IsSearchField = false,
                HasThousandSeparator = false
            });
            // The base implementation runs last, so whatever it adds follows this class's 39
            // entries in the list.
            base.GetColumns(columns);
        }

        /// <summary>
        /// Keeps the four *Title columns in step with their enum columns. When State,
        /// ExpeditionType, DiscountType or OrderPaymentTypeCode changes, it reads the row's typed
        /// property, takes Lookup().Title, and writes it to the matching title column only if the
        /// text differs. The casts expect the row to be a SnappMarketOrderInvoiceRow, which
        /// includes any plug-in row derived from it.
        /// </summary>
        protected override void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            // Base handling runs first. Anything it triggers therefore runs while the title column
            // still holds its previous text.
            base.OnColumnChanged(e);
            // Comparing e.Column.ColumnName against each name constant selects at most one branch,
            // since a single change concerns one column. A change to any other column falls
            // through all four checks unchanged.
            if (e.Column.ColumnName == DiscountTypeColumnName)
            {
                // Reads the value through the row's typed DiscountType property rather than the
                // raw cell, then asks its lookup for the display title.
                string title = (e.Row as SnappMarketOrderInvoiceRow).DiscountType.Lookup().Title;
                // The equality check avoids a write when the title already matches. When a write
                // does happen, it raises this method again for DiscountTypeTitle, which matches
                // none of the four names, so the recursion stops after one extra call. For
                // example, setting DiscountType to its current value leaves the title untouched.
                if ((e.Row as SnappMarketOrderInvoiceRow)[DiscountTypeTitleColumnName].CastRefCheckDBNull<string>() != title)
                    (e.Row as SnappMarketOrderInvoiceRow)[DiscountTypeTitleColumnName] = title;
            }
            // Same pattern for State: a change writes StateTitle, which GetColumns shows under the
            // "State" caption key.
            if (e.Column.ColumnName == StateColumnName)
            {
                string title = (e.Row as SnappMarketOrderInvoiceRow).State.Lookup().Title;
                if ((e.Row as SnappMarketOrderInvoiceRow)[StateTitleColumnName].CastRefCheckDBNull<string>() != title)
                    (e.Row as SnappMarketOrderInvoiceRow)[StateTitleColumnName] = title;
            }
            // Same pattern for ExpeditionType and ExpeditionTypeTitle.
            if (e.Column.ColumnName == ExpeditionTypeColumnName)
            {
                string title = (e.Row as SnappMarketOrderInvoiceRow).ExpeditionType.Lookup().Title;
                if ((e.Row as SnappMarketOrderInvoiceRow)[ExpeditionTypeTitleColumnName].CastRefCheckDBNull<string>() != title)
                    (e.Row as SnappMarketOrderInvoiceRow)[ExpeditionTypeTitleColumnName] = title;
            }
            // Same pattern for OrderPaymentTypeCode and OrderPaymentTypeCodeTitle.
            if (e.Column.ColumnName == OrderPaymentTypeCodeColumnName)
            {
                string title = (e.Row as SnappMarketOrderInvoiceRow).OrderPaymentTypeCode.Lookup().Title;
                if ((e.Row as SnappMarketOrderInvoiceRow)[OrderPaymentTypeCodeTitleColumnName].CastRefCheckDBNull<string>() != title)
                    (e.Row as SnappMarketOrderInvoiceRow)[OrderPaymentTypeCodeTitleColumnName] = title;
            }

        }


        /// <summary>
        /// Persian display name of the entity, returned as a fixed string.
        /// </summary>
        public override string EntityNamePersian { get { return "سفارش آنلاين"; } }

        /// <summary>
        /// English display name of the entity, returned as a fixed string alongside the Persian
        /// one.
        /// </summary>
        public override string EntityNameEnglish { get { return "Snapp Market Order Invoice"; } }
        #endregion

    }
}
