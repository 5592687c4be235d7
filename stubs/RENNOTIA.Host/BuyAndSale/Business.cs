// Stand-in for the host ERP's business services that the Business part calls: sale invoices (with the
// before-save event that plug-ins hook through [BusinessEventHandler]), stocks, fiscal periods and sale prices,
// over the master data tables in the same database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using RENNOTIA.BasicData.SalesBasicData.Common.Prices;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.DAL.TableAdaptersManager;
using RENNOTIA.Framework.Eventing;
using RENNOTIA.Framework.FiscalPeriodManagement.Common;
using RENNOTIA.Framework.Service;
using RENNOTIA.Framework.Vouchers;

namespace RENNOTIA.BuyAndSale.InvoiceManagement.Common
{
    public class SaleInvoiceItemDataTable : SimpleDataTable<SaleInvoiceItemRow>
    {
        public SaleInvoiceItemDataTable() : base("SaleInvoiceItem") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("SaleInvoiceItemID", typeof(int)), ("SaleInvoiceRef", typeof(int)), ("RowNumber", typeof(int)), ("ItemRef", typeof(int)), ("ItemCode", typeof(string)),
            ("ItemTitle", typeof(string)), ("ItemType", typeof(ItemType)), ("ItemTaxPercent", typeof(decimal)), ("ItemDutyPercent", typeof(decimal)),
            ("ItemSaleTaxExempt", typeof(bool)), ("ItemPurchaseTaxExempt", typeof(bool)), ("ItemHasTracingOnPurchasePrice", typeof(bool)), ("ItemHasSerial", typeof(bool)),
            ("ItemReadFromScale", typeof(bool)), ("ItemPropertyValues", typeof(string)), ("ItemGroupHierarchyTitle", typeof(string)), ("ItemUnitRef", typeof(int?)),
            ("ItemUnitTitle", typeof(string)), ("StockRef", typeof(int)), ("StockCode", typeof(string)), ("StockTitle", typeof(string)), ("StockIsMain", typeof(bool)),
            ("StockClerk", typeof(string)), ("Duty", typeof(decimal)), ("Discount", typeof(decimal)), ("Tax", typeof(decimal)), ("IsMainUnit", typeof(bool)),
            ("IsUnitRatioConstant", typeof(bool)), ("UnitsRatio", typeof(decimal)), ("ItemSubUnitRef", typeof(int?)), ("VoucherItemUnitRef", typeof(int?)),
            ("VoucherItemUnitTitle", typeof(string)), ("ItemBarCode", typeof(string)), ("VoucherItemQuantity", typeof(decimal)), ("Quantity", typeof(decimal)),
            ("PurchasePrice", typeof(decimal?)), ("Fee", typeof(decimal?)), ("MainUnitFee", typeof(decimal?)), ("Price", typeof(decimal?)), ("NetPrice", typeof(decimal?)),
            ("Price1", typeof(decimal?))
        };
    }

    public class SaleInvoiceItemRow : SimpleDataRow
    {
        public SaleInvoiceItemRow(DataRowBuilder builder) : base(builder) { }

        public int SaleInvoiceRef { get => Get<int>("SaleInvoiceRef"); set => Set("SaleInvoiceRef", value); }
        public int RowNumber { get => Get<int>("RowNumber"); set => Set("RowNumber", value); }
        public int ItemRef { get => Get<int>("ItemRef"); set => Set("ItemRef", value); }
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public string ItemTitle { get => Get<string>("ItemTitle"); set => Set("ItemTitle", value); }
        public ItemType ItemType { get => Get<ItemType>("ItemType"); set => Set("ItemType", value); }
        public decimal ItemTaxPercent { get => Get<decimal>("ItemTaxPercent"); set => Set("ItemTaxPercent", value); }
        public decimal ItemDutyPercent { get => Get<decimal>("ItemDutyPercent"); set => Set("ItemDutyPercent", value); }
        public bool ItemSaleTaxExempt { get => Get<bool>("ItemSaleTaxExempt"); set => Set("ItemSaleTaxExempt", value); }
        public bool ItemPurchaseTaxExempt { get => Get<bool>("ItemPurchaseTaxExempt"); set => Set("ItemPurchaseTaxExempt", value); }
        public bool ItemHasTracingOnPurchasePrice { get => Get<bool>("ItemHasTracingOnPurchasePrice"); set => Set("ItemHasTracingOnPurchasePrice", value); }
        public bool ItemHasSerial { get => Get<bool>("ItemHasSerial"); set => Set("ItemHasSerial", value); }
        public bool ItemReadFromScale { get => Get<bool>("ItemReadFromScale"); set => Set("ItemReadFromScale", value); }
        public string ItemPropertyValues { get => Get<string>("ItemPropertyValues"); set => Set("ItemPropertyValues", value); }
        public string ItemGroupHierarchyTitle { get => Get<string>("ItemGroupHierarchyTitle"); set => Set("ItemGroupHierarchyTitle", value); }
        public int? ItemUnitRef { get => Get<int?>("ItemUnitRef"); set => Set("ItemUnitRef", value); }
        public string ItemUnitTitle { get => Get<string>("ItemUnitTitle"); set => Set("ItemUnitTitle", value); }
        public int StockRef { get => Get<int>("StockRef"); set => Set("StockRef", value); }
        public string StockCode { get => Get<string>("StockCode"); set => Set("StockCode", value); }
        public string StockTitle { get => Get<string>("StockTitle"); set => Set("StockTitle", value); }
        public bool StockIsMain { get => Get<bool>("StockIsMain"); set => Set("StockIsMain", value); }
        public string StockClerk { get => Get<string>("StockClerk"); set => Set("StockClerk", value); }
        public decimal Duty { get => Get<decimal>("Duty"); set => Set("Duty", value); }
        public decimal Discount { get => Get<decimal>("Discount"); set => Set("Discount", value); }
        public decimal Tax { get => Get<decimal>("Tax"); set => Set("Tax", value); }
        public bool IsMainUnit { get => Get<bool>("IsMainUnit"); set => Set("IsMainUnit", value); }
        public bool IsUnitRatioConstant { get => Get<bool>("IsUnitRatioConstant"); set => Set("IsUnitRatioConstant", value); }
        public decimal UnitsRatio { get => Get<decimal>("UnitsRatio"); set => Set("UnitsRatio", value); }
        public int? ItemSubUnitRef { get => Get<int?>("ItemSubUnitRef"); set => Set("ItemSubUnitRef", value); }
        public int? VoucherItemUnitRef { get => Get<int?>("VoucherItemUnitRef"); set => Set("VoucherItemUnitRef", value); }
        public string VoucherItemUnitTitle { get => Get<string>("VoucherItemUnitTitle"); set => Set("VoucherItemUnitTitle", value); }
        public string ItemBarCode { get => Get<string>("ItemBarCode"); set => Set("ItemBarCode", value); }
        public decimal VoucherItemQuantity { get => Get<decimal>("VoucherItemQuantity"); set => Set("VoucherItemQuantity", value); }
        public decimal Quantity { get => Get<decimal>("Quantity"); set => Set("Quantity", value); }
        public decimal? PurchasePrice { get => Get<decimal?>("PurchasePrice"); set => Set("PurchasePrice", value); }
        public decimal? Fee { get => Get<decimal?>("Fee"); set => Set("Fee", value); }
        public decimal? MainUnitFee { get => Get<decimal?>("MainUnitFee"); set => Set("MainUnitFee", value); }
        public decimal? Price { get => Get<decimal?>("Price"); set => Set("Price", value); }
        public decimal? NetPrice { get => Get<decimal?>("NetPrice"); set => Set("NetPrice", value); }
        public decimal? Price1 { get => Get<decimal?>("Price1"); set => Set("Price1", value); }
    }

    /// <summary>Sale invoices: a save raises BeforeSavingEntity (with the plug-ins' [BusinessEventHandler] methods attached), then writes the header and its lines.</summary>
    public class SaleInvoiceBusiness : BaseService, ISaleInvoiceBusiness
    {
        public SaleInvoiceBusiness()
        {
            BusinessEventHandlers.Attach(this, typeof(ISaleInvoiceBusiness));
        }

        public event EventHandler<EntityEventArgs<DsSaleInvoice>> BeforeSavingEntity;

        public DsSaleInvoice FetchAll() => FetchByEffect(new FetchEffect());

        public DsSaleInvoice FetchByID(int id) => FetchByID(id, true);

        public DsSaleInvoice FetchByID(int id, bool withChildren)
        {
            var ds = FetchByEffect(new FetchEffect().AddFilter(new SimpleFilter("SaleInvoiceID", SimpleFilterCondition.IsEqual, id)));
            if (withChildren)
                TableAdapterFactory.GetAdapter<SaleInvoiceItemDataTable>().FillByEffect(new FetchEffect().AddFilter(new SimpleFilter("SaleInvoiceRef", SimpleFilterCondition.IsEqual, id)), ds.SaleInvoiceItem);
            return ds;
        }

        public DsSaleInvoice FetchByEffect(FetchEffect effect)
        {
            var ds = new DsSaleInvoice();
            TableAdapterFactory.GetAdapter<SaleInvoiceDataTable>().FillByEffect(effect, ds.SaleInvoice);
            return ds;
        }

        public void Save(DsSaleInvoice dataset)
        {
            BeforeSavingEntity?.Invoke(this, new EntityEventArgs<DsSaleInvoice>(dataset));
            foreach (var invoice in dataset.SaleInvoice.Where(i => i.RowState == DataRowState.Added && i.Number == 0))
                invoice.Number = Convert.ToInt32(Database.Query("SELECT IFNULL(MAX([Number]), 0) + 1 FROM [SaleInvoice]").Rows[0][0]);
            TableAdapterFactory.GetAdapter<SaleInvoiceDataTable>().Save(dataset.SaleInvoice, false);
            TableAdapterFactory.GetAdapter<SaleInvoiceItemDataTable>().Save(dataset.SaleInvoiceItem, false);
            dataset.AcceptChanges();
        }
    }

    public static class SaleInvoiceTotals
    {
        /// <summary>The header's totals: the sums of its live lines' prices, discounts, taxes and net prices.</summary>
        public static void CalculateTotals(this SaleInvoiceRow invoice)
        {
            var lines = ((DsSaleInvoice)invoice.Table.DataSet).SaleInvoiceItem.Where(l => l.RowState != DataRowState.Deleted && l.SaleInvoiceRef == invoice.SaleInvoiceID).ToList();
            invoice.TotalPrice = lines.Sum(l => l.Price ?? 0);
            invoice.TotalDiscount = lines.Sum(l => l.Discount);
            invoice.TotalTax = lines.Sum(l => l.Tax);
            invoice.TotalNetPrice = lines.Sum(l => l.NetPrice ?? 0);
        }
    }
}

namespace RENNOTIA.BuyAndSale.InvoiceManagement.Common.Services
{
    internal static class ServicesNamespace
    {
    }
}

namespace RENNOTIA.Framework.Eventing
{
    /// <summary>The host's part of [BusinessEventHandler]: subscribes every such method that names the business's interface to its event.</summary>
    public static class BusinessEventHandlers
    {
        public static void Attach(object business, Type businessInterface)
        {
            var handlers = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Database.LoadableTypes).Where(t => t.IsInterface)
                .SelectMany(t => t.GetMethods().Select(m => (Interface: t, Method: m, Attribute: m.GetCustomAttribute<BusinessEventHandlerAttribute>())))
                .Where(h => h.Attribute != null && h.Attribute.BusinessType == businessInterface).ToList();
            foreach (var handler in handlers)
            {
                var evt = businessInterface.GetEvent(handler.Attribute.EventName);
                var service = typeof(ServiceFactory).GetMethod("Create").MakeGenericMethod(handler.Interface).Invoke(null, null);
                evt.AddEventHandler(business, Delegate.CreateDelegate(evt.EventHandlerType, service, handler.Method));
            }
        }
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common
{
    public interface IStockBusiness : IBaseService
    {
        DsStock FetchByID(int id);
    }

    public class DsStock : SimpleDataSet<StockDataTable>
    {
        public StockDataTable Stock => Table;
    }

    public class StockBusiness : BaseService, IStockBusiness
    {
        public DsStock FetchByID(int id)
        {
            var ds = new DsStock();
            TableAdapterFactory.GetAdapter<StockDataTable>().FillById(id, ds.Stock);
            return ds;
        }
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common.Prices
{
    public class SaleType
    {
        public int Number { get; set; }
        public string Title { get; set; }
    }

    public interface IItemSalePriceBusiness : IBaseService
    {
        IEnumerable<SaleType> GetSaleTypes();
        DsItemSalePrice FetchByItems(int[] itemIds, bool withChildren);
    }

    public class DsItemSalePrice : SimpleDataSet<ItemSalePriceDataTable>
    {
        public ItemSalePriceDataTable ItemSalePrice => Table;
    }

    public class ItemSalePriceBusiness : BaseService, IItemSalePriceBusiness
    {
        /// <summary>The sale types are the price columns Price1 … Price5.</summary>
        public IEnumerable<SaleType> GetSaleTypes() => Enumerable.Range(1, 5).Select(n => new SaleType { Number = n, Title = "Price" + n });

        public DsItemSalePrice FetchByItems(int[] itemIds, bool withChildren)
        {
            var ds = new DsItemSalePrice();
            TableAdapterFactory.GetAdapter<ItemSalePriceDataTable>().FillByEffect(new FetchEffect().AddFilter(new InCollectionFilter("ItemRef", itemIds.Cast<object>().ToArray())), ds.ItemSalePrice);
            return ds;
        }
    }
}

namespace RENNOTIA.Framework.FiscalPeriodManagement.Common
{
    public interface IFiscalPeriodBusiness : IBaseService
    {
        FiscalPeriodRow GetFiscalPeriod(DateTime date);
    }

    public class FiscalPeriodBusiness : BaseService, IFiscalPeriodBusiness
    {
        /// <summary>The period whose dates hold the day; null when none does.</summary>
        public FiscalPeriodRow GetFiscalPeriod(DateTime date)
        {
            var table = new FiscalPeriodDataTable();
            TableAdapterFactory.GetAdapter<FiscalPeriodDataTable>().FillAll(table);
            return table.FirstOrDefault(p => p.StartDate.Date <= date.Date && date.Date <= p.EndDate.Date);
        }
    }
}

namespace RENNOTIA.Framework.Configuration
{
    public static class ConfigurationValueExtensions
    {
        /// <summary>The setting's number; null when it is unset, blank or not a number.</summary>
        public static int? AsInt(this string value) => int.TryParse(value, out var number) ? number : (int?)null;
    }
}

namespace RENNOTIA.Framework.Exceptions
{
    /// <summary>Several errors thrown as one; its message lists theirs, one a line.</summary>
    public class SgMultilineException : Exception
    {
        public SgMultilineException(List<Exception> exceptions) : base(string.Join(Environment.NewLine, exceptions.Select(e => e.Message)))
        {
            Exceptions = exceptions;
        }

        public List<Exception> Exceptions { get; }

        private RENNOTIA.Framework.Messages.SgMessage _master;

        public SgMultilineException() : this(new List<Exception>())
        {
        }

        /// <summary>The master message heads the collected errors, one per line.</summary>
        public override string Message => string.Join(Environment.NewLine,
            new[] { _master?.Title }.Where(t => t != null).Concat(Exceptions.Select(e => e.Message)));

        public void SetMasterMessage(RENNOTIA.Framework.Messages.SgMessage message) => _master = message;

        public void AddException(SgException exception) => Exceptions.Add(exception);

        /// <summary>Throws this exception when any error was collected.</summary>
        public void ThrowExceptions()
        {
            if (Exceptions.Count > 0)
                throw this;
        }
    }
}
