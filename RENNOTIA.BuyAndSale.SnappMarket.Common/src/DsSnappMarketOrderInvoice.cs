/*
 * A typed ADO.NET DataSet that holds four tables (invoices, their coupons, their items, and
 * replacements for items) linked by three named DataRelations, plus a default UI view that lists
 * invoice rows fetched through a business service. The default constructor builds the schema in
 * InitClass. The serialization constructor and ReadXmlSerializable rebuild the schema from binary
 * or XML input. Every path then relies on InitVars to point the typed table properties and
 * relation fields at whatever tables and relations are actually in the collections. SchemaChanged
 * calls InitVars again whenever a table or relation is removed, so the properties do not keep
 * pointing at objects that are no longer in the set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    using RENNOTIA.Framework.Business;
    using RENNOTIA.Framework.Service;
    using RENNOTIA.Framework.UI;

    /// <summary>
    /// Default view for this DataSet; DefaultView creates it lazily and then reuses it.
    /// </summary>
    public class SnappMarketOrderInvoiceDefaultUIView
        : DataTableUIView<DsSnappMarketOrderInvoice, SnappMarketOrderInvoiceDataTable, SnappMarketOrderInvoiceRow>
    {
        /// <summary>
        /// Asks ServiceFactory for the invoice business service and calls FetchAll on each call, so
        /// nothing is cached here. Only the rows of the returned SnappMarketOrderInvoice table are
        /// listed; coupons, items and replacements are ignored. Cast throws InvalidCastException if
        /// any row is not a SnappMarketOrderInvoiceRow.
        /// </summary>
        public override System.Collections.Generic.List<SnappMarketOrderInvoiceRow> GetList()
        {
            return
             System.Linq.Enumerable.ToList(
             System.Linq.Enumerable.Cast<SnappMarketOrderInvoiceRow>(
             ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>().FetchAll().SnappMarketOrderInvoice.Rows));
        }
    }
}

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class DsSnappMarketOrderInvoice : BaseDataSet
    {
        #region Class Members

        #region DelegatesEvents - SnappMarketOrderCoupon

        /// <summary>
        /// Per-table row-change handler types; the four delegates differ only in the typed row
        /// carried by RowChangeEventArgs.
        /// </summary>
        public delegate void SnappMarketOrderCouponRowChangeEventHandler(object sender, RowChangeEventArgs<SnappMarketOrderCouponRow> e);

        #endregion

        #region DelegatesEvents - SnappMarketOrderInvoice

        public delegate void SnappMarketOrderInvoiceRowChangeEventHandler(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceRow> e);

        #endregion

        #region DelegatesEvents - SnappMarketOrderInvoiceItem

        public delegate void SnappMarketOrderInvoiceItemRowChangeEventHandler(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceItemRow> e);

        #endregion

        #region DelegatesEvents - SnappMarketOrderInvoiceItemReplacement

        public delegate void SnappMarketOrderInvoiceItemReplacementRowChangeEventHandler(object sender, RowChangeEventArgs<SnappMarketOrderInvoiceItemReplacementRow> e);

        #endregion

        /// <summary>
        /// Backing field for DefaultView; it stays null until the property is first read.
        /// </summary>
        private RENNOTIA.Framework.UI.BaseUIView defaultView;

        /// <summary>
        /// Relation fields are created in InitClass and looked up again by name in InitVars, which
        /// sets them to null if the named relation is gone.
        /// </summary>
        private DataRelation relationFK_SnappMarketOrderCoupon_SnappMarketOrderInvoice;

        private DataRelation relationFK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice;

        private DataRelation relationFK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem;

        #endregion

        /// <summary>
        /// InitClass runs between BeginInit and EndInit, so the tables and relations are added as
        /// one initialization. The schema handlers are attached only after the schema exists.
        /// </summary>
        public DsSnappMarketOrderInvoice()
        {
            BeginInit();
            InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);

            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            EndInit();
        }

        /// <summary>
        /// Deserialization constructor. It has two paths: a binary one that only rebinds, and an
        /// XML one that rebuilds the schema from the "XmlSchema" string before loading the data.
        /// </summary>
        protected DsSnappMarketOrderInvoice(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // On the binary path InitVars(false) only reassigns the typed properties from
            // base.Tables and does not call each table's own InitVars. Any table missing from the
            // collection leaves its property null.
            if (IsBinarySerialized(info, context) == true)
            {
                InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += schemaChangedHandler1;
                base.Relations.CollectionChanged += schemaChangedHandler1;
                // Returning here also skips GetSerializationData, which the XML path below uses to
                // load rows.
                return;
            }

            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));

            // With IncludeSchema the schema is first read into a throwaway DataSet. AddDataTables
            // then adds typed copies of the known tables, so the later Merge finds typed tables
            // under those names instead of creating plain DataTable objects.
            if (DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
            {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(strSchema)));

                AddDataTables(ds);

                // Copies the DataSet-level settings read from the schema before merging, so the
                // merge runs with the incoming locale, case sensitivity and constraint setting.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // MissingSchemaAction.Add lets tables or columns in the incoming schema that this
                // instance lacks be added rather than dropped. InitVars must come after the merge
                // so the properties see the final tables.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                InitVars();
            }
            else
            {
                // Without IncludeSchema the schema is read straight into this instance.
                ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(strSchema)));
            }
            // Row data is read only after the schema is in place on both XML paths, so the rows
            // have columns to load into.
            GetSerializationData(info, context);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
        }

        #region Properties - SnappMarketOrderCoupon 

        /// <summary>
        /// Returning false keeps the designer serializer from persisting this table property. The
        /// same pattern repeats for the other three tables.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSnappMarketOrderCoupon()
        {
            return false;
        }

        public SnappMarketOrderCouponDataTable SnappMarketOrderCoupon { get; private set; }

        #endregion

        /// <summary>
        /// The invoice table is the root of the relation chain: coupons and items reference it, and
        /// replacements reference items.
        /// </summary>
        public override DataTable MasterDataTable
        {
            get
            {
                return SnappMarketOrderInvoice;
            }
        }

        /// <summary>
        /// Created on first read and cached; later reads return the same view instance.
        /// </summary>
        public override RENNOTIA.Framework.UI.BaseUIView DefaultView
        {
            get
            {
                if ((defaultView == null))
                {
                    this.defaultView = new SnappMarketOrderInvoiceDefaultUIView();

                }
                return this.defaultView;
            }
        }

        #region Properties - SnappMarketOrderInvoice

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSnappMarketOrderInvoice()
        {
            return false;
        }

        public SnappMarketOrderInvoiceDataTable SnappMarketOrderInvoice { get; private set; }

        #endregion

        #region Properties - SnappMarketOrderInvoiceItem

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSnappMarketOrderInvoiceItem()
        {
            return false;
        }

        public SnappMarketOrderInvoiceItemDataTable SnappMarketOrderInvoiceItem { get; private set; }

        #endregion

        #region Properties - SnappMarketOrderInvoiceItemReplacement

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSnappMarketOrderInvoiceItemReplacement()
        {
            return false;
        }

        public SnappMarketOrderInvoiceItemReplacementDataTable SnappMarketOrderInvoiceItemReplacement { get; private set; }

        #endregion

        /// <summary>
        /// base.Clone produces a new instance with the same schema. Its typed properties must be
        /// rebound to its own tables by InitVars, or they would not refer to the clone's tables.
        /// SchemaSerializationMode is copied explicitly.
        /// </summary>
        public override DataSet Clone()
        {
            DsSnappMarketOrderInvoice cln = ((DsSnappMarketOrderInvoice)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        /// <summary>
        /// False for both tables and relations keeps designer serialization from writing them out
        /// as separate properties.
        /// </summary>
        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

        /// <summary>
        /// In IncludeSchema mode, Reset first empties this instance. Each table removal raises
        /// SchemaChanged, so InitVars runs and the properties become null until the final InitVars.
        /// The XML, schema included, is read into a plain DataSet and merged in the same way as in
        /// the serialization constructor.
        /// </summary>
        protected override void ReadXmlSerializable(XmlReader reader)
        {
            if (DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
            {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                AddDataTables(ds);
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                InitVars();
            }
            else
            {
                // Here the XML is read directly into the existing tables, followed by a full
                // InitVars.
                ReadXml(reader);
                InitVars();
            }
        }

        /// <summary>
        /// Writes this schema to an in-memory stream and parses it back into an XmlSchema.
        /// Resetting Position to 0 is required, otherwise the reader would start at the end of what
        /// was just written.
        /// </summary>
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new XmlTextReader(stream), null);
        }

        /// <summary>
        /// Full rebind: also calls each typed table's InitVars.
        /// </summary>
        internal void InitVars()
        {
            InitVars(true);
        }

        /// <summary>
        /// Each table is looked up by its virtual name property. The Tables indexer gives null for
        /// an absent name, which the checks below skip. The direct cast throws InvalidCastException
        /// if a table with that name exists but is not the typed class. initTable false rebinds
        /// only the DataSet-level properties.
        /// </summary>
        internal virtual void InitVars(bool initTable)
        {


            #region Init Variables - SnappMarketOrderCoupon

            this.SnappMarketOrderCoupon = ((SnappMarketOrderCouponDataTable)(base.Tables[this.SnappMarketOrderCouponDataTableName]));
            if ((initTable == true))
            {
                if ((this.SnappMarketOrderCoupon != null))
                {
                    this.SnappMarketOrderCoupon.InitVars();
                }
            }

            #endregion

            #region Init Variables - SnappMarketOrderInvoice

            this.SnappMarketOrderInvoice = ((SnappMarketOrderInvoiceDataTable)(base.Tables[this.SnappMarketOrderInvoiceDataTableName]));
            if ((initTable == true))
            {
                if ((this.SnappMarketOrderInvoice != null))
                {
                    this.SnappMarketOrderInvoice.InitVars();
                }
            }

            #endregion

            #region Init Variables - SnappMarketOrderInvoiceItem

            this.SnappMarketOrderInvoiceItem = ((SnappMarketOrderInvoiceItemDataTable)(base.Tables[this.SnappMarketOrderInvoiceItemDataTableName]));
            if ((initTable == true))
            {
                if ((this.SnappMarketOrderInvoiceItem != null))
                {
                    this.SnappMarketOrderInvoiceItem.InitVars();
                }
            }

            #endregion

            #region Init Variables - SnappMarketOrderInvoiceItemReplacement

            this.SnappMarketOrderInvoiceItemReplacement = ((SnappMarketOrderInvoiceItemReplacementDataTable)(base.Tables[this.SnappMarketOrderInvoiceItemReplacementDataTableName]));
            if ((initTable == true))
            {
                if ((this.SnappMarketOrderInvoiceItemReplacement != null))
                {
                    this.SnappMarketOrderInvoiceItemReplacement.InitVars();
                }
            }

            #endregion

            // The DataRelationCollection string indexer returns null when no relation has that
            // name, so a removed relation leaves its field null rather than failing.
            this.relationFK_SnappMarketOrderCoupon_SnappMarketOrderInvoice = base.Relations["FK_SnappMarketOrderCoupon_SnappMarketOrderInvoice"];
            this.relationFK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice = base.Relations["FK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice"];
            this.relationFK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem = base.Relations["FK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem"];
        }

        /// <summary>
        /// Tables must be added before the relations, because each DataRelation is built from
        /// columns of already-created typed tables.
        /// </summary>
        protected override void InitClass()
        {

            #region DataSet Settings

            this.DataSetName = "DsSnappMarketOrderInvoice";
            this.Namespace = "http://tempuri.org/DsSnappMarketOrderInvoice.xsd";
            this.Prefix = "";
            this.EnforceConstraints = true;
            // IncludeSchema makes serialization carry the schema, which selects the rebuild
            // branches in the serialization constructor and ReadXmlSerializable.
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            #endregion

            #region Instantiate DataTables - SnappMarketOrderCoupon

            this.SnappMarketOrderCoupon = new SnappMarketOrderCouponDataTable();
            base.Tables.Add(this.SnappMarketOrderCoupon);

            #endregion

            #region Instantiate DataTables - SnappMarketOrderInvoice

            this.SnappMarketOrderInvoice = new SnappMarketOrderInvoiceDataTable();
            base.Tables.Add(this.SnappMarketOrderInvoice);

            #endregion

            #region Instantiate DataTables - SnappMarketOrderInvoiceItem

            this.SnappMarketOrderInvoiceItem = new SnappMarketOrderInvoiceItemDataTable();
            base.Tables.Add(this.SnappMarketOrderInvoiceItem);

            #endregion

            #region Instantiate DataTables - SnappMarketOrderInvoiceItemReplacement

            this.SnappMarketOrderInvoiceItemReplacement = new SnappMarketOrderInvoiceItemReplacementDataTable();
            base.Tables.Add(this.SnappMarketOrderInvoiceItemReplacement);

            #endregion

            #region Declare DataRelations - SnappMarketOrderCoupon

            // The final argument false means no UniqueConstraint or ForeignKeyConstraint is
            // created for this relation. A coupon whose SnappMarketOrderInvoiceRef matches no
            // invoice ID is therefore not rejected by it, even with EnforceConstraints true.
            this.relationFK_SnappMarketOrderCoupon_SnappMarketOrderInvoice = new DataRelation("FK_SnappMarketOrderCoupon_SnappMarketOrderInvoice", new DataColumn[] { this.SnappMarketOrderInvoice.SnappMarketOrderInvoiceIDColumn }, new DataColumn[] { this.SnappMarketOrderCoupon.SnappMarketOrderInvoiceRefColumn }, false);
            this.Relations.Add(this.relationFK_SnappMarketOrderCoupon_SnappMarketOrderInvoice);

            #endregion

            #region Declare DataRelations - SnappMarketOrderInvoiceItem

            this.relationFK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice = new DataRelation("FK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice", new DataColumn[] { this.SnappMarketOrderInvoice.SnappMarketOrderInvoiceIDColumn }, new DataColumn[] { this.SnappMarketOrderInvoiceItem.SnappMarketOrderInvoiceRefColumn }, false);
            this.Relations.Add(this.relationFK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice);

            #endregion

            #region Declare DataRelations - SnappMarketOrderInvoiceItemReplacement

            // Replacements hang off items, not invoices: each replacement's
            // SnappMarketOrderInvoiceItemRef points to an item's ID, which in turn points to an
            // invoice. This relation also creates no constraints.
            this.relationFK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem = new DataRelation("FK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem", new DataColumn[] { this.SnappMarketOrderInvoiceItem.SnappMarketOrderInvoiceItemIDColumn }, new DataColumn[] { this.SnappMarketOrderInvoiceItemReplacement.SnappMarketOrderInvoiceItemRefColumn }, false);
            this.Relations.Add(this.relationFK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem);

            #endregion

        }

        /// <summary>
        /// Only Remove triggers a rebind; adds are ignored. A table added later is reflected in the
        /// properties only after InitVars is called by another path.
        /// </summary>
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove))
            {
                InitVars();
            }
        }

        /// <summary>
        /// Virtual table names are used by InitVars and AddDataTables for lookup, so a subclass can
        /// rename tables in one place. For example, returning "Coupon" here makes both methods look
        /// for a table called "Coupon".
        /// </summary>
        protected virtual string SnappMarketOrderCouponDataTableName
        {
            get { return "SnappMarketOrderCoupon"; }
        }

        protected virtual string SnappMarketOrderInvoiceDataTableName
        {
            get { return "SnappMarketOrderInvoice"; }
        }

        protected virtual string SnappMarketOrderInvoiceItemDataTableName
        {
            get { return "SnappMarketOrderInvoiceItem"; }
        }

        protected virtual string SnappMarketOrderInvoiceItemReplacementDataTableName
        {
            get { return "SnappMarketOrderInvoiceItemReplacement"; }
        }

        /// <summary>
        /// Called before Merge so typed tables exist under the expected names. A name absent from
        /// ds adds nothing, and the matching property stays null after InitVars.
        /// </summary>
        protected virtual void AddDataTables(DataSet ds)
        {
            //Add all tables
            if (ds.Tables[SnappMarketOrderCouponDataTableName] != null)
            {
                // Each typed table is built from the source table in ds and added to this
                // instance's collection; ds itself keeps its own table.
                base.Tables.Add(new SnappMarketOrderCouponDataTable(ds.Tables[SnappMarketOrderCouponDataTableName]));
            }
            if (ds.Tables[SnappMarketOrderInvoiceDataTableName] != null)
            {
                base.Tables.Add(new SnappMarketOrderInvoiceDataTable(ds.Tables[SnappMarketOrderInvoiceDataTableName]));
            }
            if (ds.Tables[SnappMarketOrderInvoiceItemDataTableName] != null)
            {
                base.Tables.Add(new SnappMarketOrderInvoiceItemDataTable(ds.Tables[SnappMarketOrderInvoiceItemDataTableName]));
            }
            if (ds.Tables[SnappMarketOrderInvoiceItemReplacementDataTableName] != null)
            {
                base.Tables.Add(new SnappMarketOrderInvoiceItemReplacementDataTable(ds.Tables[SnappMarketOrderInvoiceItemReplacementDataTableName]));
            }
        }
    }
}
