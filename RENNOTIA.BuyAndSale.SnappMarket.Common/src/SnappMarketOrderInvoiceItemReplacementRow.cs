/*
 * Typed data row for one item replacement on an order. It records the original and replacement
 * barcode and title, and links to an order item by reference. Each property reads its cell by
 * column name and maps DBNull to 0 or null. Setters write only when the value differs, so
 * assigning the current value writes nothing. Validation requires both barcodes.
 */
#region

using System;
using RENNOTIA.Framework.Common;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketOrderInvoiceItemReplacementRow : BaseDataRow
    {
        /// <summary>
        /// Rows are built by the data table through DataRowBuilder. The constructor caches the
        /// typed owning table, then runs the lookup-title hook.
        /// </summary>
        internal SnappMarketOrderInvoiceItemReplacementRow(System.Data.DataRowBuilder rb)
            : base(rb)
        {
            SetDataTable();
            SetLookupTitles();
        }

        /// <summary>
        /// Being virtual, it can be overridden by a derived row; the cast throws
        /// InvalidCastException if Table is not a SnappMarketOrderInvoiceItemReplacementDataTable.
        /// </summary>
        protected virtual void SetDataTable()
        {
            dataTable = ((SnappMarketOrderInvoiceItemReplacementDataTable)(Table));
        }
        private void SetLookupTitles()
        {
            try
            {

            }
            catch (System.Data.RowNotInTableException)
            {

            }
            catch (Exception)
            {
                throw;
            }
       
        }

        /// <summary>
        /// Typed owning table, set by SetDataTable during construction.
        /// </summary>
        private SnappMarketOrderInvoiceItemReplacementDataTable dataTable;


		/// <summary>
		/// Key column; a DBNull cell reads as 0. The setter assigns only when the cell is DBNull or
		/// holds a different int, so assigning the value it already holds writes nothing.
		/// </summary>
		public int SnappMarketOrderInvoiceItemReplacementID {
            get
            {
                object value = this[SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemReplacementIDColumnName];
                if (value == Convert.DBNull)
                    return (0);
                else
                    return (int)value;
            }
            set
            {
                object currentValue = this[SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemReplacementIDColumnName];
                if (currentValue == Convert.DBNull || (int)currentValue != value)
                    this[SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemReplacementIDColumnName] = value;
            }
        }
        /// <summary>
        /// ID maps onto the replacement key, so framework code using ID reads and writes the same
        /// cell.
        /// </summary>
        public override int ID { get => SnappMarketOrderInvoiceItemReplacementID; set => SnappMarketOrderInvoiceItemReplacementID = value; }

		/// <summary>
		/// Reference to the order item this replacement belongs to; DBNull reads as 0, and the same
		/// write-if-changed rule applies.
		/// </summary>
		public int SnappMarketOrderInvoiceItemRef {
            get
            {
                object value = this[SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName];
                if (value == Convert.DBNull)
                    return (0);
                else
                    return (int)value;
            }
            set
            {
                object currentValue = this[SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName];
                if (currentValue == Convert.DBNull || (int)currentValue != value)
                    this[SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName] = value;
            }
        }
        /// <summary>
        /// Assigning null clears the cell to DBNull, but only when it is not already empty. A
        /// non-null value is written when the cell is empty or holds a different string.
        /// </summary>
        public string OriginalItemTitle {
            get
            {
                object value = this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalItemTitleColumnName];
                if (value == Convert.DBNull)
                    return (null);
                else
                    return (string)value;
            }
            set
            {
                object currentValue = this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalItemTitleColumnName];
                if (value == null)
                {
                    if (currentValue != Convert.DBNull)
                        this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalItemTitleColumnName] = Convert.DBNull;
                }
                else
                    if (currentValue == Convert.DBNull || (string)currentValue != value)
                        this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalItemTitleColumnName] = value;
            }
        }
		/// <summary>
		/// DBNull reads as null; a value is written when the cell is empty or differs by ordinal
		/// string comparison.
		/// </summary>
		public string ReplacementBarcode {
            get
            {
                object value = this[SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementBarcodeColumnName];
                if (value == Convert.DBNull)
                    return (null);
                else
                    return (string)value;
            }
            set
            {
                object currentValue = this[SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementBarcodeColumnName];
                if (currentValue == Convert.DBNull || (string)currentValue != value)
                    this[SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementBarcodeColumnName] = value;
            }
        }
		/// <summary>
		/// Same read and write-if-changed rules as ReplacementBarcode.
		/// </summary>
		public string ReplacementTitle {
            get
            {
                object value = this[SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementTitleColumnName];
                if (value == Convert.DBNull)
                    return (null);
                else
                    return (string)value;
            }
            set
            {
                object currentValue = this[SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementTitleColumnName];
                if (currentValue == Convert.DBNull || (string)currentValue != value)
                    this[SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementTitleColumnName] = value;
            }
        }
		/// <summary>
		/// Same rules again; along with ReplacementBarcode, this is one of the two columns
		/// RegisterValidationRules marks as required.
		/// </summary>
		public string OriginalBarcode {
            get
            {
                object value = this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalBarcodeColumnName];
                if (value == Convert.DBNull)
                    return (null);
                else
                    return (string)value;
            }
            set
            {
                object currentValue = this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalBarcodeColumnName];
                if (currentValue == Convert.DBNull || (string)currentValue != value)
                    this[SnappMarketOrderInvoiceItemReplacementDataTable.OriginalBarcodeColumnName] = value;
            }
        }
        /// <summary>
        /// Marks both barcode columns as required, so a replacement row missing either barcode
        /// fails validation; titles and the item reference are not checked here.
        /// </summary>
        public override void RegisterValidationRules()
        {
            AddRule(SnappMarketOrderInvoiceItemReplacementDataTable.OriginalBarcodeColumnName, new RequiredValidationRule());
            AddRule(SnappMarketOrderInvoiceItemReplacementDataTable.ReplacementBarcodeColumnName, new RequiredValidationRule());
        }

    }
}
