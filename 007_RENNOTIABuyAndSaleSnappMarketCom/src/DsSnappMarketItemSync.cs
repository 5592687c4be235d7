using System;
using System.Data;
using System.Xml;
using System.Runtime.Serialization;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.UI;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    using RENNOTIA.Framework.Service;

    public class SnappMarketItemSyncDefaultUIView
        : DataTableUIView<DsSnappMarketItemSync, SnappMarketItemSyncDataTable, SnappMarketItemSyncRow>
    {
        /// <summary>
        /// Each call fetches every item-sync row through the business service.
        /// </summary>
        public override System.Collections.Generic.List<SnappMarketItemSyncRow> GetList()
        {
            return
             System.Linq.Enumerable.ToList(
             System.Linq.Enumerable.Cast<SnappMarketItemSyncRow>(
             ServiceFactory.Create<ISnappMarketItemSyncBusiness>().FetchAll().SnappMarketItemSync.Rows));
        }
    }

    /// <summary>
    /// One-table dataset of the shop's items as synced with the marketplace.
    /// </summary>
    public class DsSnappMarketItemSync : BaseDataSet
    {
        public delegate void SnappMarketItemSyncRowChangeEventHandler(object sender, RowChangeEventArgs<SnappMarketItemSyncRow> e);

        private BaseUIView defaultView;

        public DsSnappMarketItemSync()
        {
            BeginInit();
            InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            EndInit();
        }

        protected DsSnappMarketItemSync(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (IsBinarySerialized(info, context) == true)
            {
                InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += schemaChangedHandler1;
                base.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }

            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if (DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
            {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(strSchema)));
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
                ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(strSchema)));
            }
            GetSerializationData(info, context);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSnappMarketItemSync()
        {
            return false;
        }

        public SnappMarketItemSyncDataTable SnappMarketItemSync { get; private set; }

        public override DataTable MasterDataTable
        {
            get
            {
                return SnappMarketItemSync;
            }
        }

        public override BaseUIView DefaultView
        {
            get
            {
                if ((defaultView == null))
                {
                    this.defaultView = new SnappMarketItemSyncDefaultUIView();
                }
                return this.defaultView;
            }
        }

        public override DataSet Clone()
        {
            DsSnappMarketItemSync cln = ((DsSnappMarketItemSync)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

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
                ReadXml(reader);
                InitVars();
            }
        }

        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new XmlTextReader(stream), null);
        }

        internal void InitVars()
        {
            InitVars(true);
        }

        internal virtual void InitVars(bool initTable)
        {
            this.SnappMarketItemSync = ((SnappMarketItemSyncDataTable)(base.Tables[this.SnappMarketItemSyncDataTableName]));
            if ((initTable == true))
            {
                if ((this.SnappMarketItemSync != null))
                {
                    this.SnappMarketItemSync.InitVars();
                }
            }
        }

        protected override void InitClass()
        {
            this.DataSetName = "DsSnappMarketItemSync";
            this.Namespace = "http://tempuri.org/DsSnappMarketItemSync.xsd";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            this.SnappMarketItemSync = new SnappMarketItemSyncDataTable();
            base.Tables.Add(this.SnappMarketItemSync);
        }

        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove))
            {
                InitVars();
            }
        }

        protected virtual string SnappMarketItemSyncDataTableName
        {
            get { return "SnappMarketItemSync"; }
        }

        protected virtual void AddDataTables(DataSet ds)
        {
            if (ds.Tables[SnappMarketItemSyncDataTableName] != null)
            {
                base.Tables.Add(new SnappMarketItemSyncDataTable(ds.Tables[SnappMarketItemSyncDataTableName]));
            }
        }
    }
}
