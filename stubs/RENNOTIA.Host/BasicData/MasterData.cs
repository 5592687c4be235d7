// Stand-in for the host ERP's master data that the plug-in reads (items, sub units, sale prices, stocks,
// parties, fiscal periods, sale invoices): typed tables in the same database, with the members the parts call.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.DAL.TableAdaptersManager;
using RENNOTIA.Framework.Eventing;
using RENNOTIA.Framework.Vouchers;

namespace RENNOTIA.Framework.Vouchers
{
    public enum VoucherState
    {
        Temporary,
        Deleted,
        Vanished,
        Permanent
    }

    public enum ItemType
    {
        Goods,
        Service
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common.Item
{
    public class ItemDataTable : SimpleDataTable<ItemRow>
    {
        public ItemDataTable() : base("Item") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("ItemID", typeof(int)), ("Code", typeof(string)), ("Title", typeof(string)), ("Type", typeof(ItemType)), ("TaxPercent", typeof(decimal)),
            ("DutyPercent", typeof(decimal)), ("SaleTaxExempt", typeof(bool)), ("PurchaseTaxExempt", typeof(bool)), ("TracingOnPurchasePrice", typeof(bool)),
            ("HasSerial", typeof(bool)), ("ReadFromScale", typeof(bool)), ("PropertyValues", typeof(string)), ("ItemGroupHierarchyTitle", typeof(string)),
            ("UnitRef", typeof(int?)), ("UnitTitle", typeof(string)), ("BarCode", typeof(string)), ("IsActive", typeof(bool))
        };
    }

    public class ItemRow : SimpleDataRow
    {
        public ItemRow(DataRowBuilder builder) : base(builder) { }

        public int ItemID { get => Get<int>("ItemID"); set => Set("ItemID", value); }
        public string Code { get => Get<string>("Code"); set => Set("Code", value); }
        public string Title { get => Get<string>("Title"); set => Set("Title", value); }
        public ItemType Type { get => Get<ItemType>("Type"); set => Set("Type", value); }
        public decimal TaxPercent { get => Get<decimal>("TaxPercent"); set => Set("TaxPercent", value); }
        public decimal DutyPercent { get => Get<decimal>("DutyPercent"); set => Set("DutyPercent", value); }
        public bool SaleTaxExempt { get => Get<bool>("SaleTaxExempt"); set => Set("SaleTaxExempt", value); }
        public bool PurchaseTaxExempt { get => Get<bool>("PurchaseTaxExempt"); set => Set("PurchaseTaxExempt", value); }
        public bool TracingOnPurchasePrice { get => Get<bool>("TracingOnPurchasePrice"); set => Set("TracingOnPurchasePrice", value); }
        public bool HasSerial { get => Get<bool>("HasSerial"); set => Set("HasSerial", value); }
        public bool ReadFromScale { get => Get<bool>("ReadFromScale"); set => Set("ReadFromScale", value); }
        public string PropertyValues { get => Get<string>("PropertyValues"); set => Set("PropertyValues", value); }
        public string ItemGroupHierarchyTitle { get => Get<string>("ItemGroupHierarchyTitle"); set => Set("ItemGroupHierarchyTitle", value); }
        public int? UnitRef { get => Get<int?>("UnitRef"); set => Set("UnitRef", value); }
        public string UnitTitle { get => Get<string>("UnitTitle"); set => Set("UnitTitle", value); }
        public string BarCode { get => Get<string>("BarCode"); set => Set("BarCode", value); }
        public bool IsActive { get => Get<bool>("IsActive"); set => Set("IsActive", value); }
    }

    public class ItemSubUnitDataTable : SimpleDataTable<ItemSubUnitRow>
    {
        public ItemSubUnitDataTable() : base("ItemSubUnit") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("ItemSubUnitID", typeof(int)), ("ItemRef", typeof(int)), ("UnitRef", typeof(int?)), ("UnitTitle", typeof(string)),
            ("UnitsRatio", typeof(decimal)), ("IsUnitRatioConstant", typeof(bool)), ("BarCode", typeof(string))
        };
    }

    public class ItemSubUnitRow : SimpleDataRow
    {
        public ItemSubUnitRow(DataRowBuilder builder) : base(builder) { }

        public int ItemSubUnitID { get => Get<int>("ItemSubUnitID"); set => Set("ItemSubUnitID", value); }
        public int ItemRef { get => Get<int>("ItemRef"); set => Set("ItemRef", value); }
        public int? UnitRef { get => Get<int?>("UnitRef"); set => Set("UnitRef", value); }
        public string UnitTitle { get => Get<string>("UnitTitle"); set => Set("UnitTitle", value); }
        public decimal UnitsRatio { get => Get<decimal>("UnitsRatio"); set => Set("UnitsRatio", value); }
        public bool IsUnitRatioConstant { get => Get<bool>("IsUnitRatioConstant"); set => Set("IsUnitRatioConstant", value); }
        public string BarCode { get => Get<string>("BarCode"); set => Set("BarCode", value); }
    }

    public interface IItemBusiness : IBaseService
    {
        IList<ItemSubUnitRow> FindItemSubUnitsByBarcode(string barcode);
    }

    public class ItemBusiness : BaseService, IItemBusiness
    {
        /// <summary>The sub units whose barcode is the given one.</summary>
        public IList<ItemSubUnitRow> FindItemSubUnitsByBarcode(string barcode)
        {
            var table = new ItemSubUnitDataTable();
            TableAdapterFactory.GetAdapter<ItemSubUnitDataTable>().FillByEffect(new FetchEffect().AddFilter(new SimpleFilter("BarCode", SimpleFilterCondition.IsEqual, barcode)), table);
            return table.ToList();
        }
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common.Prices
{
    public class ItemSalePriceDataTable : SimpleDataTable<ItemSalePriceRow>
    {
        public ItemSalePriceDataTable() : base("ItemSalePrice") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("ItemSalePriceID", typeof(int)), ("ItemRef", typeof(int)), ("UnitRef", typeof(int?)), ("PurchasePrice", typeof(decimal?)),
            ("Price1", typeof(decimal?)), ("Price2", typeof(decimal?)), ("Price3", typeof(decimal?)), ("Price4", typeof(decimal?)), ("Price5", typeof(decimal?))
        };
    }

    /// <summary>An item unit's sale prices, one per sale type (Price1 … Price5).</summary>
    public class ItemSalePriceRow : SimpleDataRow
    {
        public ItemSalePriceRow(DataRowBuilder builder) : base(builder) { }

        public int ItemRef { get => Get<int>("ItemRef"); set => Set("ItemRef", value); }
        public int? UnitRef { get => Get<int?>("UnitRef"); set => Set("UnitRef", value); }
        public decimal? PurchasePrice { get => Get<decimal?>("PurchasePrice"); set => Set("PurchasePrice", value); }
        public decimal? Price1 { get => Get<decimal?>("Price1"); set => Set("Price1", value); }

        /// <summary>The price of the sale type; null for a sale type without a price column or price.</summary>
        public decimal? GetSalePrice(int saleType)
        {
            return Table.Columns.Contains("Price" + saleType) ? Get<decimal?>("Price" + saleType) : null;
        }
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common
{
    public class StockDataTable : SimpleDataTable<StockRow>
    {
        public static string CodeColumnName = "Code";
        public static string TitleColumnName = "Title";

        public StockDataTable() : base("Stock") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("StockID", typeof(int)), ("Code", typeof(string)), ("Title", typeof(string)), ("IsMain", typeof(bool)), ("StockClerk", typeof(string))
        };
    }

    public class StockRow : SimpleDataRow
    {
        public StockRow(DataRowBuilder builder) : base(builder) { }

        public int StockID { get => Get<int>("StockID"); set => Set("StockID", value); }
        public string Code { get => Get<string>("Code"); set => Set("Code", value); }
        public string Title { get => Get<string>("Title"); set => Set("Title", value); }
        public bool IsMain { get => Get<bool>("IsMain"); set => Set("IsMain", value); }
        public string StockClerk { get => Get<string>("StockClerk"); set => Set("StockClerk", value); }
    }

    public interface IPartyRow
    {
        int ID { get; }
        string FullName { get; }
        string Code { get; }
        bool IsCustomer { get; }
        bool IsVendor { get; }
        string IdentificationCode { get; }
        string EconomicCode { get; }
    }

    public class PartyDataTable : SimpleDataTable<PartyRow>
    {
        public PartyDataTable() : base("Party") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("PartyID", typeof(int)), ("Code", typeof(string)), ("FullName", typeof(string)), ("IsCustomer", typeof(bool)), ("IsVendor", typeof(bool)),
            ("IdentificationCode", typeof(string)), ("EconomicCode", typeof(string))
        };
    }

    public class PartyRow : SimpleDataRow, IPartyRow
    {
        public PartyRow(DataRowBuilder builder) : base(builder) { }

        public string Code => Get<string>("Code");
        public string FullName => Get<string>("FullName");
        public bool IsCustomer => Get<bool>("IsCustomer");
        public bool IsVendor { get => Get<bool>("IsVendor"); set => Set("IsVendor", value); }
        public string IdentificationCode { get => Get<string>("IdentificationCode"); set => Set("IdentificationCode", value); }
        public string EconomicCode { get => Get<string>("EconomicCode"); set => Set("EconomicCode", value); }
    }
}

namespace RENNOTIA.Framework.FiscalPeriodManagement.Common
{
    public class FiscalPeriodDataTable : SimpleDataTable<FiscalPeriodRow>
    {
        public FiscalPeriodDataTable() : base("FiscalPeriod") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("FiscalPeriodID", typeof(int)), ("Title", typeof(string)), ("StartDate", typeof(DateTime)), ("EndDate", typeof(DateTime))
        };
    }

    public class FiscalPeriodRow : SimpleDataRow
    {
        public FiscalPeriodRow(DataRowBuilder builder) : base(builder) { }

        public int FiscalPeriodID { get => Get<int>("FiscalPeriodID"); set => Set("FiscalPeriodID", value); }
        public DateTime StartDate { get => Get<DateTime>("StartDate"); set => Set("StartDate", value); }
        public DateTime EndDate { get => Get<DateTime>("EndDate"); set => Set("EndDate", value); }
    }
}

namespace RENNOTIA.BuyAndSale.InvoiceManagement.Common
{
    public class SaleInvoiceDataTable : SimpleDataTable<SaleInvoiceRow>
    {
        public static string SnappMarketOrderInvoiceRefColumnName = "SnappMarketOrderInvoiceRef";

        public SaleInvoiceDataTable() : base("SaleInvoice") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("SaleInvoiceID", typeof(int)), ("Number", typeof(int)), ("Date", typeof(DateTime)), ("State", typeof(VoucherState)), ("PartyRef", typeof(int)),
            ("StockRef", typeof(int)), ("SaleType", typeof(int)), ("Description", typeof(string)), ("SnappMarketOrderInvoiceRef", typeof(int?)),
            ("PartyTitle", typeof(string)), ("PartyCode", typeof(string)), ("PartyIsCustomer", typeof(bool)), ("PartyIsVendor", typeof(bool)),
            ("PartyIdentificationCode", typeof(string)), ("PartyEconomicCode", typeof(string)), ("TotalPrice", typeof(decimal)), ("TotalDiscount", typeof(decimal)),
            ("TotalTax", typeof(decimal)), ("TotalNetPrice", typeof(decimal))
        };
    }

    public class SaleInvoiceRow : SimpleDataRow
    {
        public SaleInvoiceRow(DataRowBuilder builder) : base(builder) { }

        public int SaleInvoiceID { get => Get<int>("SaleInvoiceID"); set => Set("SaleInvoiceID", value); }
        public int Number { get => Get<int>("Number"); set => Set("Number", value); }
        public DateTime Date { get => Get<DateTime>("Date"); set => Set("Date", value); }
        public VoucherState State { get => Get<VoucherState>("State"); set => Set("State", value); }
        public int PartyRef { get => Get<int>("PartyRef"); set => Set("PartyRef", value); }
        public int StockRef { get => Get<int>("StockRef"); set => Set("StockRef", value); }
        public int SaleType { get => Get<int>("SaleType"); set => Set("SaleType", value); }
        public string Description { get => Get<string>("Description"); set => Set("Description", value); }
        public int? SnappMarketOrderInvoiceRef { get => Get<int?>("SnappMarketOrderInvoiceRef"); set => Set("SnappMarketOrderInvoiceRef", value); }
        public string PartyTitle { get => Get<string>("PartyTitle"); set => Set("PartyTitle", value); }
        public string PartyCode { get => Get<string>("PartyCode"); set => Set("PartyCode", value); }
        public bool PartyIsCustomer { get => Get<bool>("PartyIsCustomer"); set => Set("PartyIsCustomer", value); }
        public bool PartyIsVendor { get => Get<bool>("PartyIsVendor"); set => Set("PartyIsVendor", value); }
        public string PartyIdentificationCode { get => Get<string>("PartyIdentificationCode"); set => Set("PartyIdentificationCode", value); }
        public string PartyEconomicCode { get => Get<string>("PartyEconomicCode"); set => Set("PartyEconomicCode", value); }
        public decimal TotalPrice { get => Get<decimal>("TotalPrice"); set => Set("TotalPrice", value); }
        public decimal TotalDiscount { get => Get<decimal>("TotalDiscount"); set => Set("TotalDiscount", value); }
        public decimal TotalTax { get => Get<decimal>("TotalTax"); set => Set("TotalTax", value); }
        public decimal TotalNetPrice { get => Get<decimal>("TotalNetPrice"); set => Set("TotalNetPrice", value); }
    }

    /// <summary>A sale invoice and its lines; a line follows its header's ID when the header is saved.</summary>
    public class DsSaleInvoice : SimpleDataSet<SaleInvoiceDataTable>
    {
        public SaleInvoiceDataTable SaleInvoice => Table;
        public SaleInvoiceItemDataTable SaleInvoiceItem { get; private set; }

        protected override void InitClass()
        {
            base.InitClass();
            SaleInvoiceItem = new SaleInvoiceItemDataTable();
            Tables.Add(SaleInvoiceItem);
            Relations.Add(new DataRelation("FK_SaleInvoiceItem_SaleInvoice", SaleInvoice.Columns["SaleInvoiceID"], SaleInvoiceItem.Columns["SaleInvoiceRef"], false));
        }
    }

    public interface ISaleInvoiceBusiness : IBaseBusiness<DsSaleInvoice>
    {
        event EventHandler<EntityEventArgs<DsSaleInvoice>> BeforeSavingEntity;

        DsSaleInvoice FetchByEffect(FetchEffect effect);
    }
}
