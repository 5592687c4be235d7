/*
 * Wraps one data row of a market order coupon and gives typed access to each column of the owning
 * table. Getters turn DBNull into 0, null or the NONE reward type. Setters compare with the stored
 * value first and write only when it differs or was DBNull, so repeated equal assignments never
 * reach the row indexer. RewardCodeTitle derives a title from RewardCode through LookupService and
 * caches it in its own column. The constructor reads that title once, so a new row already has the
 * column filled.
 */
using RENNOTIA.BasicData.SalesBasicData.Common;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Helper;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// Implements IVersionBased through the Version property below, which is backed by its own
    /// column.
    /// </summary>
    public class SnappMarketOrderCouponRow : BaseDataRow, IVersionBased
    {
        /// <summary>
        /// Typed copy of Table, set during construction so members can use the concrete table type
        /// without casting each time.
        /// </summary>
        private SnappMarketOrderCouponDataTable dataTable;

        #region ctors

        /// <summary>
        /// Only code in this assembly can build the row, through the DataRowBuilder that the table
        /// passes in. SetDataTable runs before SetLookupTitles, so the typed table reference exists
        /// before any column is read.
        /// </summary>
        internal SnappMarketOrderCouponRow(DataRowBuilder rb) : base(rb)
        {
            SetDataTable();
            SetLookupTitles();
        }
        /// <summary>
        /// Virtual so a derived row can supply its own table reference. It is called from the
        /// constructor, so an override runs before the derived constructor body.
        /// </summary>
        protected virtual void SetDataTable()
        {
            this.dataTable = (SnappMarketOrderCouponDataTable)Table;
        }
        /// <summary>
        /// Reads RewardCodeTitle only for its side effect of writing the cached title column. A
        /// RowNotInTableException from that read is ignored so construction still succeeds, and
        /// every other exception is rethrown unchanged.
        /// </summary>
        private void SetLookupTitles()
        {
            try
            {
                _ = this.RewardCodeTitle;
            }
            catch (RowNotInTableException)
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion ctors

        #region Fields

        /// <summary>
        /// Primary key column; an unset (DBNull) key reads as 0, so 0 and "not assigned" look the
        /// same to callers.
        /// </summary>
        public Int32 SnappMarketOrderCouponID
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.SnappMarketOrderCouponIDColumnName];
                if (value == DBNull.Value) return 0;
                else return (Int32)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.SnappMarketOrderCouponIDColumnName];
                // The DBNull test comes first so the unboxing cast never runs on DBNull, where it
                // would throw InvalidCastException.
                if (old == DBNull.Value || (Int32)old != value)
                {
                    this[SnappMarketOrderCouponDataTable.SnappMarketOrderCouponIDColumnName] = value;
                }
            }
        }
        /// <summary>
        /// Maps the base row's generic ID onto this table's key column, so reads and writes through
        /// either name hit the same value.
        /// </summary>
        public override Int32 ID
        {
            get => this.SnappMarketOrderCouponID;
            set => this.SnappMarketOrderCouponID = value;
        }

        /// <summary>
        /// Nullable column: null on the CLR side and DBNull in the row stand for the same state in
        /// both directions.
        /// </summary>
        public Int32? ExternalID
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.ExternalIDColumnName];
                if (value == DBNull.Value) return null;
                else return (Int32?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.ExternalIDColumnName];
                // Assigning null when the column is already DBNull writes nothing, so clearing an
                // empty value leaves the row alone.
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.ExternalIDColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    // Lifted comparison of Int32? values; for example, stored 5 and new 5 skip the
                    // write, while stored 5 and new 6 overwrite it.
                    if (old == DBNull.Value || (Int32?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.ExternalIDColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Link to the owning invoice row; like the key, DBNull reads as 0 rather than null.
        /// </summary>
        public Int32 SnappMarketOrderInvoiceRef
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName];
                if (value == DBNull.Value) return 0;
                else return (Int32)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName];
                if (old == DBNull.Value || (Int32)old != value)
                {
                    this[SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName] = value;
                }
            }
        }
        /// <summary>
        /// DBNull reads as NONE, so a row whose reward column was never set behaves like one
        /// explicitly set to NONE.
        /// </summary>
        public SnappMarketOrderCouponRewardType RewardCode
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.RewardCodeColumnName];
                if (value == DBNull.Value) return SnappMarketOrderCouponRewardType.NONE;
                else return (SnappMarketOrderCouponRewardType)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.RewardCodeColumnName];
                // Enum equality is compared on the underlying value, so reassigning the same
                // member does not mark the column as written.
                if (old == DBNull.Value || (SnappMarketOrderCouponRewardType)old != value)
                {
                    this[SnappMarketOrderCouponDataTable.RewardCodeColumnName] = value;
                }
            }
        }
        /// <summary>
        /// Read-only, but the getter has a side effect: it refreshes the stored title column
        /// whenever it differs from the lookup result. A value that is not a defined enum member
        /// returns an empty string and leaves the column untouched.
        /// </summary>
        public String RewardCodeTitle
        {
            get
            {
                if (Enum.IsDefined(typeof(SnappMarketOrderCouponRewardType), this.RewardCode))
                {
                    string title = LookupService.Lookup(this.RewardCode).Title;

                    // Writes only when the cached title is stale. For example, if the column is
                    // DBNull and the lookup gives a title, the column is set; if they already
                    // match, the row is not written.
                    if (DeveloperHelper.CastRefCheckDBNull<string>(this[SnappMarketOrderCouponDataTable.RewardCodeTitleColumnName]) != title)
                    {
                        this[SnappMarketOrderCouponDataTable.RewardCodeTitleColumnName] = title;
                    }
                    return title;
                }
                return "";
            }
        }
        /// <summary>
        /// String columns use the same null/DBNull mapping. The != comparison is ordinal, so a
        /// change in letter case alone still counts as a new value and is written.
        /// </summary>
        public String ConditionCode
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.ConditionCodeColumnName];
                if (value == DBNull.Value) return null;
                else return (String)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.ConditionCodeColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.ConditionCodeColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (String)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.ConditionCodeColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same null-to-DBNull and compare-before-write pattern as ConditionCode.
        /// </summary>
        public String Title
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.TitleColumnName];
                if (value == DBNull.Value) return null;
                else return (String)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.TitleColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.TitleColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (String)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.TitleColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same null-to-DBNull and compare-before-write pattern as ConditionCode.
        /// </summary>
        public String Descriptions
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.DescriptionsColumnName];
                if (value == DBNull.Value) return null;
                else return (String)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.DescriptionsColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.DescriptionsColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (String)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.DescriptionsColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Optional reference; null clears the column to DBNull, and any other value is written
        /// only when it differs.
        /// </summary>
        public Int32? ProductVariationID
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.ProductVariationIDColumnName];
                if (value == DBNull.Value) return null;
                else return (Int32?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.ProductVariationIDColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.ProductVariationIDColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (Int32?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.ProductVariationIDColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Decimal equality ignores trailing zeros: stored 10.0 and new 10.00 compare equal, so the
        /// write is skipped and the stored scale stays as it was.
        /// </summary>
        public Decimal? DeliveryFee
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.DeliveryFeeColumnName];
                if (value == DBNull.Value) return null;
                else return (Decimal?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.DeliveryFeeColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.DeliveryFeeColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (Decimal?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.DeliveryFeeColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same nullable decimal pattern as DeliveryFee, including the scale-insensitive
        /// comparison.
        /// </summary>
        public Decimal? SfShare
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.SfShareColumnName];
                if (value == DBNull.Value) return null;
                else return (Decimal?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.SfShareColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.SfShareColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (Decimal?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.SfShareColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same nullable decimal pattern as DeliveryFee.
        /// </summary>
        public Decimal? MaxDiscount
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.MaxDiscountColumnName];
                if (value == DBNull.Value) return null;
                else return (Decimal?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.MaxDiscountColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.MaxDiscountColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (Decimal?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.MaxDiscountColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same nullable decimal pattern as DeliveryFee; null here means DBNull, not zero.
        /// </summary>
        public Decimal? Total
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.TotalColumnName];
                if (value == DBNull.Value) return null;
                else return (Decimal?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.TotalColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.TotalColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (Decimal?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.TotalColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same nullable decimal pattern as DeliveryFee, stored in a column separate from
        /// MaxDiscount.
        /// </summary>
        public Decimal? MaxDiscountAmount
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.MaxDiscountAmountColumnName];
                if (value == DBNull.Value) return null;
                else return (Decimal?)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.MaxDiscountAmountColumnName];
                if (value == null)
                {
                    if (old != DBNull.Value)
                    {
                        this[SnappMarketOrderCouponDataTable.MaxDiscountAmountColumnName] = DBNull.Value;
                    }
                }
                else
                {
                    if (old == DBNull.Value || (Decimal?)old != value)
                    {
                        this[SnappMarketOrderCouponDataTable.MaxDiscountAmountColumnName] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Version value for IVersionBased; DBNull reads as 0, so a fresh row reports version 0
        /// until one is assigned.
        /// </summary>
        public Int32 Version
        {
            get
            {
                Object value = this[SnappMarketOrderCouponDataTable.VersionColumnName];
                if (value == DBNull.Value) return 0;
                else return (Int32)value;
            }
            set
            {
                Object old = this[SnappMarketOrderCouponDataTable.VersionColumnName];
                if (old == DBNull.Value || (Int32)old != value)
                {
                    this[SnappMarketOrderCouponDataTable.VersionColumnName] = value;
                }
            }
        }
        /// <summary>
        /// Sets RewardCode to NONE before the base defaults run. On a new row the column is DBNull,
        /// so the setter's DBNull branch writes NONE explicitly instead of relying on the getter's
        /// fallback.
        /// </summary>
        public override void SetDefaultValues()
        {
            this.RewardCode = SnappMarketOrderCouponRewardType.NONE;
            base.SetDefaultValues();
        }

        #endregion Fields
    }
}
