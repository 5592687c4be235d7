/*
 * Defines the typed row for an order invoice item, exposing each column of
 * SnappMarketOrderInvoiceItemDataTable as a property and linking the item to its replacement rows.
 * Each column-backed property follows one pattern. On read, DBNull becomes 0 for value types and
 * null for strings and nullable decimals. On write, the assignment is skipped when the stored
 * value already equals the new one, so a no-op set raises no column-change events. ID forwards to
 * SnappMarketOrderInvoiceItemID, Version serves IVersionBased, and SetDefaultValues seeds a new
 * row after the base defaults.
 */
using System;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Common.DependentTables;
using RENNOTIA.BasicData.SalesBasicData.Common;
using System.Data;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;


namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// The constructor is internal, so code outside this assembly gets rows from the table's row
    /// builder rather than by constructing them directly.
    /// </summary>
    public class SnappMarketOrderInvoiceItemRow : BaseDataRow, RENNOTIA.Framework.Common.IVersionBased
    {
        private SnappMarketOrderInvoiceItemDataTable dataTable;

        /// <summary>
        /// Runs when the table builds a row; SetDataTable caches the typed table before
        /// SetLookupTitles runs.
        /// </summary>
        internal SnappMarketOrderInvoiceItemRow(DataRowBuilder rb) : base(rb)
        {
            this.SetDataTable();
            this.SetLookupTitles();
        }

        /// <summary>
        /// Casts Table to the concrete item table type and caches it. The method is virtual, so a
        /// derived row can bind differently. If the row belongs to any other table type, the cast
        /// throws InvalidCastException.
        /// </summary>
        protected virtual void SetDataTable()
        {
            this.dataTable = (SnappMarketOrderInvoiceItemDataTable)base.Table;
        }

        private void SetLookupTitles()
        {
            try
            {

            }
            catch (RowNotInTableException)
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Because DBNull reads as 0, a row with no ID and a row whose ID is 0 look the same to
        /// callers.
        /// </summary>
        public int SnappMarketOrderInvoiceItemID
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (int)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName];
                // Writes only when the cell is DBNull or holds a different value. For example,
                // with 5 stored, setting 5 does nothing and setting 7 writes; setting 5 on a
                // DBNull cell also writes.
                if (obj == Convert.DBNull || ((int)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName] = value;
            }
        }

        /// <summary>
        /// Maps the base class's generic ID onto this table's key column, so framework code that
        /// reads or writes ID works on SnappMarketOrderInvoiceItemID.
        /// </summary>
        public override int ID
        {
            get
            {
                return SnappMarketOrderInvoiceItemID;
            }
            set
            {
                SnappMarketOrderInvoiceItemID = value;
            }
        }

        
        /// <summary>
        /// The parent invoice reference reads 0 when unset, following the same value-type pattern
        /// as the ID.
        /// </summary>
        public int SnappMarketOrderInvoiceRef
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (int)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName];
                if (obj == Convert.DBNull || ((int)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName] = value;
            }
        }

        
        /// <summary>
        /// Reads 0 on DBNull, but SetDefaultValues stores -1, so a row seeded with defaults reads
        /// -1 and an unseeded row reads 0.
        /// </summary>
        public Int32 RowNumber
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.RowNumberColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (Int32)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.RowNumberColumnName];
                if (obj == Convert.DBNull || ((Int32)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.RowNumberColumnName] = value;
            }
        }

        
        /// <summary>
        /// String columns read DBNull as null, so callers cannot tell a barcode that was never set
        /// from one cleared with null.
        /// </summary>
        public String Barcode
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (System.String)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName];
                // A null value clears the cell to DBNull, but only if it holds something. For
                // example, with "A1" stored: setting "A1" does nothing, setting null writes
                // DBNull, and setting null again does nothing. The != comparison is ordinal and
                // case-sensitive.
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((String)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.BarcodeColumnName] = value;
            }
        }

        
        /// <summary>
        /// A non-nullable decimal: DBNull reads as 0, and this setter can never put the column back
        /// to DBNull.
        /// </summary>
        public Decimal Quantity
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.QuantityColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (Decimal)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.QuantityColumnName];
                if (obj == Convert.DBNull || ((Decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.QuantityColumnName] = value;
            }
        }

        
        public String Title
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.TitleColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (System.String)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.TitleColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.TitleColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((String)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.TitleColumnName] = value;
            }
        }

        
        /// <summary>
        /// Nullable decimal: null maps to DBNull in both directions, and the cast to decimal?
        /// expects the cell to hold a boxed decimal.
        /// </summary>
        public decimal? Discount
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.DiscountColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (decimal?)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.DiscountColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.DiscountColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.DiscountColumnName] = value;
            }
        }

        
        public decimal? Price
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.PriceColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (decimal?)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.PriceColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.PriceColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.PriceColumnName] = value;
            }
        }

        
        /// <summary>
        /// Same nullable pattern as Price: null clears the cell, and any other value writes only
        /// when it differs.
        /// </summary>
        public decimal? Vat
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.VatColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (decimal?)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.VatColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.VatColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.VatColumnName] = value;
            }
        }

        
        public String BundleCode
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.BundleCodeColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (System.String)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.BundleCodeColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.BundleCodeColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((String)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.BundleCodeColumnName] = value;
            }
        }

        
        /// <summary>
        /// The version value used by IVersionBased; DBNull reads as 0.
        /// </summary>
        public Int32 Version
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.VersionColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (Int32)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.VersionColumnName];
                if (obj == Convert.DBNull || ((Int32)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.VersionColumnName] = value;
            }
        }

        
        /// <summary>
        /// Nullable, unlike FeeSnappMarket below, so setting it to null clears the column.
        /// </summary>
        public decimal? FeeDasht
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.FeeDashtColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (decimal?)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.FeeDashtColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.FeeDashtColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.FeeDashtColumnName] = value;
            }
        }

        
        /// <summary>
        /// A non-nullable decimal, unlike FeeDasht: DBNull reads as 0 and cannot be written back
        /// through this property.
        /// </summary>
        public decimal FeeSnappMarket
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.FeeSnappMarketColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (Decimal)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.FeeSnappMarketColumnName];
                if (obj == Convert.DBNull || ((Decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.FeeSnappMarketColumnName] = value;
            }
        }

        
        public decimal? Stock
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.StockColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (decimal?)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.StockColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.StockColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.StockColumnName] = value;
            }
        }

        
        /// <summary>
        /// String pattern: DBNull reads as null, null clears the cell, and equal text is not
        /// rewritten.
        /// </summary>
        public string TitleDasht
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.TitleDashtColumnName];
                if (obj == Convert.DBNull)
                    return null;
                return (System.String)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.TitleDashtColumnName];
                if (value == null)
                {
                    if (obj != Convert.DBNull)
                        base[SnappMarketOrderInvoiceItemDataTable.TitleDashtColumnName] = Convert.DBNull;
                }
                else if (obj == Convert.DBNull || ((String)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.TitleDashtColumnName] = value;
            }
        }

        
        /// <summary>
        /// Like FeeSnappMarket, NetPriceSnappMarket and DiscountSnappMarket are non-nullable, so
        /// DBNull reads as 0.
        /// </summary>
        public decimal NetPriceSnappMarket
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.NetPriceSnappMarketColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (Decimal)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.NetPriceSnappMarketColumnName];
                if (obj == Convert.DBNull || ((Decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.NetPriceSnappMarketColumnName] = value;
            }
        }

        
        public decimal DiscountSnappMarket
        {
            get
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.DiscountSnappMarketColumnName];
                if (obj == Convert.DBNull)
                    return 0;
                return (Decimal)obj;
            }

            set
            {
                object obj = base[SnappMarketOrderInvoiceItemDataTable.DiscountSnappMarketColumnName];
                if (obj == Convert.DBNull || ((Decimal)obj) != value)
                    base[SnappMarketOrderInvoiceItemDataTable.DiscountSnappMarketColumnName] = value;
            }
        }

        /// <summary>
        /// Returns the child rows reached through the named foreign-key relation; when the table
        /// has no relation by that name, it returns an empty array instead of failing, so callers
        /// can iterate either way.
        /// </summary>
        public SnappMarketOrderInvoiceItemReplacementRow[] SnappMarketOrderInvoiceItemReplacements
        {
            get
            {
                // The relation is found by name in the table's ChildRelations; a null result means
                // no relation with that name has been added.
                if (this.Table.ChildRelations["FK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem"] == null)
                    return new SnappMarketOrderInvoiceItemReplacementRow[0];
                else
                    return (SnappMarketOrderInvoiceItemReplacementRow[])this.GetChildRows(this.Table.ChildRelations["FK_SnappMarketOrderInvoiceItemReplacement_SnappMarketOrderInvoiceItem"]);
            }
        }

        /// <summary>
        /// Calls the base defaults first so that these assignments win for the same columns.
        /// RowNumber -1, an empty Barcode and Quantity 0 are stored explicitly; on a DBNull
        /// Quantity the setter still writes 0, turning the null into a real zero.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            RowNumber = -1;
            Barcode = String.Empty;
            Quantity = 0;
        }
    }

}
