using System;
using System.IO;
using System.Linq;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Helper;
using Xunit;

namespace SnappMarket.Common.Tests
{
    /// <summary>Item-sync rows stored and read through the item-sync DAO, on a fresh database per test.</summary>
    public class ItemSyncStoreTests
    {
        private readonly DsSnappMarketItemSyncBaseDAO dao = new DsSnappMarketItemSyncBaseDAO();

        public ItemSyncStoreTests()
        {
            DatabaseHelper.DatabaseFile = Path.Combine(Path.GetTempPath(), "snappmarket-" + Guid.NewGuid().ToString("N") + ".db");
        }

        private static void AddRow(DsSnappMarketItemSync ds, int itemRef, string barcode, decimal price)
        {
            var row = ds.SnappMarketItemSync.NewTypedRow();
            row.ItemRef = itemRef;
            row.UnitRef = 1;
            row.Code = "K" + itemRef;
            row.Title = "كالا " + itemRef;
            row.BarCode = barcode;
            row.UnitTitle = "عدد";
            row.Price = price;
            row.AvailableStock = 3;
            row.SnappIsAvtice = true;
            row.LastSync = new DateTime(2026, 3, 1, 9, 0, 0);
            ds.SnappMarketItemSync.AddRow(row);
        }

        private void Save(DsSnappMarketItemSync ds)
        {
            dao.Save(ds);
            dao.AcceptChanges(ds);
        }

        [Fact]
        public void AddedChangedAndDeletedRowsAreStored()
        {
            var ds = new DsSnappMarketItemSync();
            AddRow(ds, 10, "111", 5000);
            AddRow(ds, 11, "222", 7000);
            Save(ds);

            ds.SnappMarketItemSync.First(r => r.BarCode == "111").Price = 5500;
            ds.SnappMarketItemSync.First(r => r.BarCode == "222").Delete();
            Save(ds);

            var row = Assert.Single(dao.FetchAll().SnappMarketItemSync);
            Assert.Equal("111", row.BarCode);
            Assert.Equal(5500m, row.Price);
            Assert.Equal(2, row.Version);
            Assert.True(row.SnappIsAvtice);
            Assert.Equal(new DateTime(2026, 3, 1, 9, 0, 0), row.LastSync);
            var byItem = dao.FetchByEffect(new FetchEffect().AddFilter(new SimpleFilter(SnappMarketItemSyncDataTable.ItemRefColumnName, SimpleFilterCondition.EqualTo, 10)));
            Assert.Equal(row.ID, Assert.Single(byItem.SnappMarketItemSync).ID);
        }
    }
}
