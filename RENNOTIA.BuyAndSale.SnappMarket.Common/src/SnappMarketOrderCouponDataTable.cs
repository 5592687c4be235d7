/*
 * Defines a typed ADO.NET table of coupon rows that belong to order invoices, along with how it
 * maps to the database and how it is shown in lists. InitClass builds the columns, and InitVars
 * rebinds the column properties by name when the columns already exist. The lazily built TableInfo
 * maps each column to POS.[SnappMarketOrderCoupon] for reading and saving, and GetColumns
 * describes the display columns. Whenever RewardCode changes, OnColumnChanged looks up its title
 * and copies it into RewardCodeTitle. A RowDeleting handler records the invoice reference of the
 * row being removed in instance state.
 */
using RENNOTIA.Framework;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.PlugIn;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketOrderCouponDataTable : BaseDataTable<SnappMarketOrderCouponRow>
    {
        /// <summary>
        /// These in-memory column names are shared by InitClass, InitVars, TableInfo and
        /// GetColumns, so renaming one changes it in all four places. The database column names
        /// passed to DBColumnInfo in TableInfo are separate literals and do not follow such a
        /// change.
        /// </summary>
        public static string SnappMarketOrderCouponIDColumnName = "SnappMarketOrderCouponID";
        public static string ExternalIDColumnName = "ExternalID";
        public static string SnappMarketOrderInvoiceRefColumnName =
                                                        "SnappMarketOrderInvoiceRef";
        public static string RewardCodeColumnName = "RewardCode";
        public static string RewardCodeTitleColumnName = "RewardCodeTitle";
        public static string ConditionCodeColumnName = "ConditionCode";
        public static string TitleColumnName = "Title";
        public static string DescriptionsColumnName = "Descriptions";
        public static string ProductVariationIDColumnName = "ProductVariationID";
        public static string DeliveryFeeColumnName = "DeliveryFee";
        public static string SfShareColumnName = "SfShare";
        public static string MaxDiscountColumnName = "MaxDiscount";
        public static string TotalColumnName = "Total";
        public static string MaxDiscountAmountColumnName = "MaxDiscountAmount";
        public static string VersionColumnName = "Version";

        /// <summary>
        /// Holds the SnappMarketOrderInvoiceRef of the row most recently passed to RowDeleting;
        /// only the deleting handler writes it.
        /// </summary>
        private int deletingParentRef;
        /// <summary>
        /// Every constructor path subscribes the delete handlers exactly once. The parameterless
        /// constructor gets its subscription by chaining to this one rather than calling
        /// SubscribeToRowDelete itself.
        /// </summary>
        public SnappMarketOrderCouponDataTable(string tableName) : base(tableName)
        {
            SubscribeToRowDelete();
        }
        public SnappMarketOrderCouponDataTable() : this("SnappMarketOrderCoupon")
        {
        }
        /// <summary>
        /// Used when the table is rebuilt from serialized data; it must subscribe again because
        /// event handlers are not carried over by serialization.
        /// </summary>
        protected SnappMarketOrderCouponDataTable(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            SubscribeToRowDelete();
        }
        public SnappMarketOrderCouponDataTable(DataTable table) : base(table)
        {
            SubscribeToRowDelete();
        }

        private void SubscribeToRowDelete()
        {
            this.RowDeleted += SnappMarketOrderCouponDataTable_RowDeleted;
            this.RowDeleting += SnappMarketOrderCouponDataTable_RowDeleting;
        }
        private void SnappMarketOrderCouponDataTable_RowDeleting(object sender, RowChangeEventArgs<SnappMarketOrderCouponRow> e)
        {
            // The reference is read in the Deleting phase while the row still has current values;
            // ADO.NET refuses to read current values from a row once it is in the Deleted state.
            this.deletingParentRef = e.Row.SnappMarketOrderInvoiceRef;
        }
        private void SnappMarketOrderCouponDataTable_RowDeleted(object sender, RowChangeEventArgs<SnappMarketOrderCouponRow> e)
        {
        }

        /// <summary>
        /// Each property is assigned either by InitClass, which creates the column, or by InitVars,
        /// which finds an existing one. Until one of them runs, the property is null.
        /// </summary>
        public DataColumn SnappMarketOrderCouponIDColumn { get; private set; }
        public DataColumn ExternalIDColumn { get; private set; }
        public DataColumn SnappMarketOrderInvoiceRefColumn { get; private set; }
        public DataColumn RewardCodeColumn { get; private set; }
        public DataColumn RewardCodeTitleColumn { get; private set; }
        public DataColumn ConditionCodeColumn { get; private set; }
        public DataColumn TitleColumn { get; private set; }
        public DataColumn DescriptionsColumn { get; private set; }
        public DataColumn ProductVariationIDColumn { get; private set; }
        public DataColumn DeliveryFeeColumn { get; private set; }
        public DataColumn SfShareColumn { get; private set; }
        public DataColumn MaxDiscountColumn { get; private set; }
        public DataColumn TotalColumn { get; private set; }
        public DataColumn MaxDiscountAmountColumn { get; private set; }
        public DataColumn VersionColumn { get; private set; }
        /// <summary>
        /// ADO.NET calls this when cloning or copying, so the copy is again a
        /// SnappMarketOrderCouponDataTable with the same subscriptions instead of a plain
        /// DataTable.
        /// </summary>
        protected override DataTable CreateInstance()
        {
            return new SnappMarketOrderCouponDataTable();
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // A plug-in gets the first chance to supply the row object, which lets it return a
            // derived row type. A null result means no plug-in handled it, and the default
            // SnappMarketOrderCouponRow is built from the same builder.
            var r = PlugInService.NewRowFromBuilder(builder, this);
            if (r == null)
                return new SnappMarketOrderCouponRow(builder);
            return r;
        }
        /// <summary>
        /// Binds the properties to columns that already exist, looked up by their shared names. The
        /// string indexer of DataColumnCollection returns null for a missing name, so a table
        /// lacking a column leaves that property null instead of throwing.
        /// </summary>
        public override void InitVars()
        {
            this.SnappMarketOrderCouponIDColumn = base.Columns[SnappMarketOrderCouponIDColumnName];
            this.ExternalIDColumn = base.Columns[ExternalIDColumnName];
            this.SnappMarketOrderInvoiceRefColumn = base.Columns[SnappMarketOrderInvoiceRefColumnName];
            this.RewardCodeColumn = base.Columns[RewardCodeColumnName];
            this.RewardCodeTitleColumn = base.Columns[RewardCodeTitleColumnName];
            this.ConditionCodeColumn = base.Columns[ConditionCodeColumnName];
            this.TitleColumn = base.Columns[TitleColumnName];
            this.DescriptionsColumn = base.Columns[DescriptionsColumnName];
            this.ProductVariationIDColumn = base.Columns[ProductVariationIDColumnName];
            this.DeliveryFeeColumn = base.Columns[DeliveryFeeColumnName];
            this.SfShareColumn = base.Columns[SfShareColumnName];
            this.MaxDiscountColumn = base.Columns[MaxDiscountColumnName];
            this.TotalColumn = base.Columns[TotalColumnName];
            this.MaxDiscountAmountColumn = base.Columns[MaxDiscountAmountColumnName];
            this.VersionColumn = base.Columns[VersionColumnName];

        }
        /// <summary>
        /// Creates the columns in the order they are added, and that order fixes their ordinal
        /// positions. Every column is nullable except the ID, because of the primary-key constraint
        /// below.
        /// </summary>
        public override void InitClass()
        {
            this.SnappMarketOrderCouponIDColumn = new DataColumn(SnappMarketOrderCouponIDColumnName,
                typeof(int), null, MappingType.Element);
            base.Columns.Add(this.SnappMarketOrderCouponIDColumn);
            this.SnappMarketOrderCouponIDColumn.AllowDBNull = true;
            // The final true marks this constraint as the primary key. ADO.NET then sets the
            // table's PrimaryKey to this column and turns AllowDBNull off for it, so each row
            // needs a distinct, non-null SnappMarketOrderCouponID even though the line above
            // allowed nulls.
            this.Constraints.Add(new UniqueConstraint("ConstraintSnappMarketOrderCouponID", new DataColumn[] { this.SnappMarketOrderCouponIDColumn }, true));
            this.SnappMarketOrderCouponIDColumn.Unique = true;

            this.ExternalIDColumn = new DataColumn(ExternalIDColumnName,
                typeof(int), null, MappingType.Element);
            base.Columns.Add(this.ExternalIDColumn);
            this.ExternalIDColumn.AllowDBNull = true;

            this.SnappMarketOrderInvoiceRefColumn = new DataColumn(SnappMarketOrderInvoiceRefColumnName,
                typeof(int), null, MappingType.Element);
            base.Columns.Add(this.SnappMarketOrderInvoiceRefColumn);
            this.SnappMarketOrderInvoiceRefColumn.AllowDBNull = true;

            // In memory the column holds SnappMarketOrderCouponRewardType values, while TableInfo
            // maps it to a SQL Int column.
            this.RewardCodeColumn = new DataColumn(RewardCodeColumnName,
                typeof(SnappMarketOrderCouponRewardType), null, MappingType.Element);
            base.Columns.Add(this.RewardCodeColumn);
            this.RewardCodeColumn.AllowDBNull = true;

            // RewardCodeTitle has no entry in TableInfo, so it is not read from or saved to the
            // database through that mapping. Its value comes from OnColumnChanged whenever
            // RewardCode is set.
            this.RewardCodeTitleColumn = new DataColumn(RewardCodeTitleColumnName,
                typeof(string), null, MappingType.Element);
            base.Columns.Add(this.RewardCodeTitleColumn);
            this.RewardCodeTitleColumn.AllowDBNull = true;

            this.ConditionCodeColumn = new DataColumn(ConditionCodeColumnName,
                typeof(string), null, MappingType.Element);
            base.Columns.Add(this.ConditionCodeColumn);
            this.ConditionCodeColumn.AllowDBNull = true;

            this.TitleColumn = new DataColumn(TitleColumnName,
                typeof(string), null, MappingType.Element);
            base.Columns.Add(this.TitleColumn);
            this.TitleColumn.AllowDBNull = true;

            this.DescriptionsColumn = new DataColumn(DescriptionsColumnName,
                typeof(string), null, MappingType.Element);
            base.Columns.Add(this.DescriptionsColumn);
            this.DescriptionsColumn.AllowDBNull = true;

            this.ProductVariationIDColumn = new DataColumn(ProductVariationIDColumnName,
                typeof(int), null, MappingType.Element);
            base.Columns.Add(this.ProductVariationIDColumn);
            this.ProductVariationIDColumn.AllowDBNull = true;

            // The five decimal columns from here on are amounts. The table stores them as given
            // and performs no arithmetic between them.
            this.DeliveryFeeColumn = new DataColumn(DeliveryFeeColumnName,
                typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.DeliveryFeeColumn);
            this.DeliveryFeeColumn.AllowDBNull = true;

            this.SfShareColumn = new DataColumn(SfShareColumnName,
                typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.SfShareColumn);
            this.SfShareColumn.AllowDBNull = true;

            this.MaxDiscountColumn = new DataColumn(MaxDiscountColumnName,
                typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.MaxDiscountColumn);
            this.MaxDiscountColumn.AllowDBNull = true;

            this.TotalColumn = new DataColumn(TotalColumnName,
                typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.TotalColumn);
            this.TotalColumn.AllowDBNull = true;

            this.MaxDiscountAmountColumn = new DataColumn(MaxDiscountAmountColumnName,
                typeof(decimal), null, MappingType.Element);
            base.Columns.Add(this.MaxDiscountAmountColumn);
            this.MaxDiscountAmountColumn.AllowDBNull = true;

            this.VersionColumn = new DataColumn(VersionColumnName,
                typeof(int), null, MappingType.Element);
            base.Columns.Add(this.VersionColumn);
            this.VersionColumn.AllowDBNull = true;

        }

        private TableInfo _tableInfo;
        /// <summary>
        /// Built on first access and cached in _tableInfo, so later calls return the same instance.
        /// Both reading and saving use the same database object.
        /// </summary>
        public override TableInfo TableInfo
        {
            get
            {
                if (_tableInfo != null)
                    return _tableInfo;
                TableInfo ti = new TableInfo();
                ti.ReadFromDBObject = "POS.[SnappMarketOrderCoupon]";
                ti.SaveToDBObject = "POS.[SnappMarketOrderCoupon]";

                DBColumnInfo ci;

                // Each DBColumnInfo pairs an in-memory column name with a database column name, a
                // direction, a length and a SQL type. The length is 0 for numeric types and a
                // character limit for NVarChar columns.
                ci = new DBColumnInfo(SnappMarketOrderCouponIDColumnName, "SnappMarketOrderCouponID", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Int);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);
                // PKColumn holds the database column name, while VersionColumn below holds the
                // in-memory name. The two happen to be spelled the same here.
                ti.PKColumn = "SnappMarketOrderCouponID";

                ci = new DBColumnInfo(ExternalIDColumnName, "ExternalID", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Int);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(SnappMarketOrderInvoiceRefColumnName, "SnappMarketOrderInvoiceRef", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Int);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(RewardCodeColumnName, "RewardCode", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Int);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                // ConditionCode is limited to 200 characters, Title to 1000 and Descriptions to
                // 2000. Longer values set in memory are not truncated by the table itself.
                ci = new DBColumnInfo(ConditionCodeColumnName, "ConditionCode", ColumnDirection.InputOutput, 200, System.Data.SqlDbType.NVarChar);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(TitleColumnName, "Title", ColumnDirection.InputOutput, 1000, System.Data.SqlDbType.NVarChar);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(DescriptionsColumnName, "Descriptions", ColumnDirection.InputOutput, 2000, System.Data.SqlDbType.NVarChar);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(ProductVariationIDColumnName, "ProductVariationID", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Int);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(DeliveryFeeColumnName, "DeliveryFee", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Decimal);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(SfShareColumnName, "SfShare", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Decimal);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(MaxDiscountColumnName, "MaxDiscount", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Decimal);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(TotalColumnName, "Total", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Decimal);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(MaxDiscountAmountColumnName, "MaxDiscountAmount", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Decimal);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);

                ci = new DBColumnInfo(VersionColumnName, "Version", ColumnDirection.InputOutput, 0, System.Data.SqlDbType.Int);
                ci.VisibleInImport = true;
                ci.VisibleInExport = true;
                ti.ColumnInfos.Add(ci);
                // Names Version as the row's version column for the framework's save logic. It is
                // also an ordinary nullable int in the table.
                ti.VersionColumn = VersionColumnName;
                _tableInfo = ti;
                return ti;
            }
        }

        private List<ColumnInfo> _columns;
        /// <summary>
        /// Builds the list once and caches it. Callers share this same list object, so any change
        /// they make to it shows up in later calls.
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
        /// Adds this table's 14 display columns with Order 1 through 14 and then lets the base
        /// class append its own. Entries from the base therefore always come after these.
        /// </summary>
        public override void GetColumns(List<ColumnInfo> columns)
        {
            columns.Add(new TextColumnInfo(SnappMarketOrderCouponIDColumnName, "SnappMarketOrderCouponID", "SnappMarketOrderCouponID")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 1,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(ExternalIDColumnName, "ExternalID", "ExternalID")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 2,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(SnappMarketOrderInvoiceRefColumnName, "SnappMarketOrderInvoiceRef", "SnappMarketOrderInvoiceRef")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 3,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            // The RewardCode entry is built on RewardCodeTitleColumnName but labelled with
            // RewardCodeColumnName, so the list shows the looked-up title text where the reward
            // code would go. There is no separate entry for the raw code.
            columns.Add(new TextColumnInfo(RewardCodeTitleColumnName, RewardCodeColumnName, RewardCodeColumnName)
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 4,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(ConditionCodeColumnName, "ConditionCode", "ConditionCode")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 5,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(TitleColumnName, "Title", "Title")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 6,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(DescriptionsColumnName, "Descriptions", "Descriptions")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 7,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(ProductVariationIDColumnName, "ProductVariationID", "ProductVariationID")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 8,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(DeliveryFeeColumnName, "DeliveryFee", "DeliveryFee")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 9,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(SfShareColumnName, "SfShare", "SfShare")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 10,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(MaxDiscountColumnName, "MaxDiscount", "MaxDiscount")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 11,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(TotalColumnName, "Total", "Total")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 12,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(MaxDiscountAmountColumnName, "MaxDiscountAmount", "MaxDiscountAmount")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 13,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            columns.Add(new TextColumnInfo(VersionColumnName, "Version", "Version")
            {
                Visible = true,                DefaultDisplayWidth = 0,
                Order = 14,
                IsSecondText = false,
                Visibility=VisibilityType.Everytime,
                IsSearchField =  false
            }
            );
            base.GetColumns(columns);
        }

        
        /// <summary>
        /// The base handler runs first, so the new RewardCode value is already in the row when the
        /// title is looked up.
        /// </summary>
        protected override void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            base.OnColumnChanged(e);
            if (e.Column.ColumnName == RewardCodeColumnName)
            {
                // The title is found through LookupService using the row's typed RewardCode. For
                // example, if the code is set to a value whose lookup title is "A", then "A" is
                // what gets compared and stored.
                var value=LookupService.Lookup<SnappMarketOrderCouponRewardType>((e.Row as SnappMarketOrderCouponRow).RewardCode).Title;
                // The existing title is compared after CastRefCheckDBNull, and it is written only
                // when it differs. This avoids raising another change event and marking the row
                // modified when the title is already correct. The write re-enters this method for
                // RewardCodeTitle, which does not match the RewardCode test, so it does not
                // recurse.
                if (((e.Row as SnappMarketOrderCouponRow)[RewardCodeTitleColumnName]).CastRefCheckDBNull<string>() != value )
                {
                    (e.Row as SnappMarketOrderCouponRow)[RewardCodeTitleColumnName] = value;
                }
            }
        }

        public override string EntityNamePersian { get { return ""; } }
        public override string EntityNameEnglish { get { return ""; } }
    }
}
