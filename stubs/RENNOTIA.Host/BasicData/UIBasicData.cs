// Stand-in for the host ERP's master data that its screens and selectors read (items by type, item
// units, stocks, parties, stock quantities): typed tables in the database and the UI
// views over them; only the members the plug-in's UI calls.
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.BasicData.SalesBasicData.Common.Item;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Caching;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.UI;
using RENNOTIA.Framework.Vouchers;

namespace RENNOTIA.BasicData.SalesBasicData.Common.Item
{
    /// <summary>Column names of the item table, for selectors.</summary>
    public static class ItemDataTable<TRow>
    {
        public static string CodeColumnName = "Code";
        public static string TitleColumnName = "Title";
    }

    public class ItemUIView : DataTableUIView<ItemUIView.Ds, ItemDataTable, ItemRow>
    {
        public class Ds : SimpleDataSet<ItemDataTable> { }

        public override List<ItemRow> GetList() => CacheManager.GetList<ItemRow>().ToList();
    }

    /// <summary>The items of one type.</summary>
    public class ItemListUIView : ItemUIView
    {
        private readonly ItemType _type;
        public ItemListUIView(ItemType type) { _type = type; }
        public override List<ItemRow> GetList() => base.GetList().Where(i => i.Type == _type).ToList();
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common.ItemUnit
{
    public interface IItemUnitBusiness : IBaseService { }

    public class ItemUnitBusiness : BaseService, IItemUnitBusiness { }

    /// <summary>An item's units: its main unit and its sub units; built in memory, not stored.</summary>
    public class ItemUnitDataTable : SimpleDataTable<ItemUnitRow>
    {
        public static string UnitTitleColumnName = "UnitTitle";

        public ItemUnitDataTable() : base("ItemUnit") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("UnitRef", typeof(int?)), ("ItemRef", typeof(int)), ("UnitTitle", typeof(string)), ("ItemBarCode", typeof(string)),
            ("IsMainUnit", typeof(bool)), ("UnitsRatio", typeof(decimal)), ("IsUnitRatioConstant", typeof(bool))
        };

        public override TableInfo TableInfo => null;
    }

    public class ItemUnitRow : SimpleDataRow
    {
        public ItemUnitRow(System.Data.DataRowBuilder builder) : base(builder) { }

        public int? UnitRef { get => Get<int?>("UnitRef"); set => Set("UnitRef", value); }
        public string UnitTitle { get => Get<string>("UnitTitle"); set => Set("UnitTitle", value); }
        public string ItemBarCode { get => Get<string>("ItemBarCode"); set => Set("ItemBarCode", value); }
        public bool IsMainUnit { get => Get<bool>("IsMainUnit"); set => Set("IsMainUnit", value); }
        public decimal UnitsRatio { get => Get<decimal>("UnitsRatio"); set => Set("UnitsRatio", value); }
        public bool IsUnitRatioConstant { get => Get<bool>("IsUnitRatioConstant"); set => Set("IsUnitRatioConstant", value); }
    }

    public class ItemUnitUIView : DataTableUIView<ItemUnitUIView.Ds, ItemUnitDataTable, ItemUnitRow>
    {
        private readonly int? _itemRef;

        public class Ds : SimpleDataSet<ItemUnitDataTable> { }

        public ItemUnitUIView(int? itemRef) { _itemRef = itemRef; }

        public override List<ItemUnitRow> GetList()
        {
            var table = new ItemUnitDataTable();
            var item = CacheManager.GetList<ItemRow>().FirstOrDefault(i => i.ItemID == _itemRef);
            if (item == null)
                return new List<ItemUnitRow>();
            table.Rows.Add(item.UnitRef, item.ItemID, item.UnitTitle, item.BarCode, true, 1m, true);
            foreach (var sub in CacheManager.GetList<ItemSubUnitRow>().Where(s => s.ItemRef == item.ItemID))
                table.Rows.Add(sub.UnitRef, item.ItemID, sub.UnitTitle, sub.BarCode, false, sub.UnitsRatio, sub.IsUnitRatioConstant);
            return table.Rows.Cast<ItemUnitRow>().ToList();
        }
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common.ItemStockSummary
{
    /// <summary>The real quantity of an item, at one purchase price, in one stock and fiscal period (main unit).</summary>
    public class ItemStockSummaryDataTable : SimpleDataTable<ItemStockSummaryRow>
    {
        public ItemStockSummaryDataTable() : base("ItemStockSummary") { }

        protected override (string Name, Type Type)[] ColumnList => new[]
        {
            ("ItemStockSummaryID", typeof(int)), ("FiscalPeriodRef", typeof(int)), ("StockRef", typeof(int)), ("ItemRef", typeof(int)),
            ("PurchasePrice", typeof(decimal?)), ("Quantity", typeof(decimal))
        };
    }

    public class ItemStockSummaryRow : SimpleDataRow
    {
        public ItemStockSummaryRow(System.Data.DataRowBuilder builder) : base(builder) { }

        public int FiscalPeriodRef { get => Get<int>("FiscalPeriodRef"); set => Set("FiscalPeriodRef", value); }
        public int StockRef { get => Get<int>("StockRef"); set => Set("StockRef", value); }
        public int ItemRef { get => Get<int>("ItemRef"); set => Set("ItemRef", value); }
        public decimal? PurchasePrice { get => Get<decimal?>("PurchasePrice"); set => Set("PurchasePrice", value); }
        public decimal Quantity { get => Get<decimal>("Quantity"); set => Set("Quantity", value); }
    }

    public class ItemQuantity
    {
        public int ItemRef { get; set; }
        public decimal Quantity { get; set; }
    }

    public interface IItemStockSummaryBusiness : IBaseService
    {
        IEnumerable<ItemQuantity> FetchItemQuantities(int[] stockIds);
        Dictionary<(int ItemRef, decimal? PurchasePrice), decimal> GetItemRealQuantityByPrice(List<(int ItemRef, decimal? PurchasePrice)> keys, int fiscalPeriodId, int stockId, DateTime at);
    }

    public class ItemStockSummaryBusiness : BaseService, IItemStockSummaryBusiness
    {
        /// <summary>Each item's quantity summed over the given stocks and all purchase prices.</summary>
        public IEnumerable<ItemQuantity> FetchItemQuantities(int[] stockIds)
            => CacheManager.GetList<ItemStockSummaryRow>().Where(r => stockIds.Contains(r.StockRef)).GroupBy(r => r.ItemRef)
                .Select(g => new ItemQuantity { ItemRef = g.Key, Quantity = g.Sum(r => r.Quantity) }).ToList();

        /// <summary>The quantity of each (item, purchase price) in the stock; a null price sums all prices of the item.</summary>
        public Dictionary<(int ItemRef, decimal? PurchasePrice), decimal> GetItemRealQuantityByPrice(List<(int ItemRef, decimal? PurchasePrice)> keys, int fiscalPeriodId, int stockId, DateTime at)
        {
            var rows = CacheManager.GetList<ItemStockSummaryRow>().Where(r => r.StockRef == stockId && r.FiscalPeriodRef == fiscalPeriodId).ToList();
            return keys.Distinct().ToDictionary(k => k, k => rows.Where(r => r.ItemRef == k.ItemRef && (k.PurchasePrice == null || r.PurchasePrice == k.PurchasePrice)).Sum(r => r.Quantity));
        }
    }
}

namespace RENNOTIA.BasicData.SalesBasicData.Common
{
    public class StockDefaultUIView : DataTableUIView<StockDefaultUIView.Ds, StockDataTable, StockRow>
    {
        public class Ds : SimpleDataSet<StockDataTable> { }

        public override List<StockRow> GetList() => CacheManager.GetList<StockRow>().ToList();
    }

    /// <summary>The host's party screens: the party list and its column names.</summary>
    public static class Party
    {
        public class PartyListUIView : DataTableUIView<PartyListUIView.Ds, Common.PartyDataTable, PartyRow>
        {
            public class Ds : SimpleDataSet<Common.PartyDataTable> { }

            /// <summary>Parties here have no active flag, so every party is listed either way.</summary>
            public PartyListUIView(bool onlyActive) { }

            public override List<PartyRow> GetList() => CacheManager.GetList<PartyRow>().ToList();
        }

        public static class PartyDataTable
        {
            public static string FullNameColumnName = "FullName";
            public static string CodeColumnName = "Code";
        }
    }
}

namespace RENNOTIA.Framework.FiscalPeriod { internal static class FiscalPeriodNamespace { } }

namespace RENNOTIA.Framework.Association
{
    /// <summary>The item types as the association (settings) screens name them; same values as Vouchers.ItemType.</summary>
    public enum ItemType
    {
        Goods = RENNOTIA.Framework.Vouchers.ItemType.Goods,
        Service = RENNOTIA.Framework.Vouchers.ItemType.Service
    }
}

namespace RENNOTIA.Framework.Utility { internal static class UtilityNamespace { } }
namespace RENNOTIA.Framework.Domain { internal static class DomainNamespace { } }
namespace RENNOTIA.Framework.Messaging.Message { internal static class MessagingNamespace { } }
namespace RENNOTIA.BuyAndSale.InvoiceManagement.Common.OrderManagement { internal static class OrderManagementNamespace { } }
namespace RENNOTIA.BuyAndSale.InvoiceManagement.Common.TransferManagement { internal static class TransferManagementNamespace { } }
