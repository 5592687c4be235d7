/*
 * Wraps one row of a SnappMarketOrderInvoiceDataTable as typed properties over its columns. On
 * read, DBNull becomes a default value; on write, a value goes into the row only when it differs
 * from what is stored. The constructor first caches the owning table, because every property
 * reaches its DataColumn through that cached field. It then reads each lookup title property so
 * that their title columns are filled from LookupService. Nullable properties map null to DBNull,
 * and most enum getters fall back to a fixed member when the column is empty. The last members
 * expose coupon and item child rows, default values for a new row, and the data the numbering code
 * uses to fill Number within a fiscal period.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Helper;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Numbering;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{

	/// <summary>
	///Represents strongly named DataRow class.
	///</summary>
	public class SnappMarketOrderInvoiceRow : BaseDataRow, IVersionBased, ITrackedDataRow, INumberedEntity<SnappMarketOrderInvoiceDataTable>, INumberedEntity
	{
		/// <summary>
		/// Typed reference to the owning table, assigned by SetDataTable during construction. Every
		/// property dereferences it to find its column, so it must be set before any property is
		/// read.
		/// </summary>
		private SnappMarketOrderInvoiceDataTable dataTable;

		/// <summary>
		/// Order matters here: SetLookupTitles reads properties that dereference dataTable, so
		/// running it before SetDataTable would throw NullReferenceException.
		/// </summary>
		internal SnappMarketOrderInvoiceRow(global::System.Data.DataRowBuilder rb)
			: base(rb)
		{
			SetDataTable();
			SetLookupTitles();
		}

		/// <summary>
		/// Virtual so a derived row can supply the table differently. It is called from this
		/// constructor, so an override runs before any derived constructor body.
		/// </summary>
		protected virtual void SetDataTable()
		{
			// The cast throws InvalidCastException if the row's table is not a
			// SnappMarketOrderInvoiceDataTable.
			dataTable = (SnappMarketOrderInvoiceDataTable)base.Table;
		}

		/// <summary>
		/// Reads each title property only for its side effect: each getter writes the looked-up
		/// title into its title column when the stored one differs. The local variable is
		/// overwritten each time and its value is never used.
		/// </summary>
		private void SetLookupTitles()
		{
			// Only RowNotInTableException is swallowed, in which case the titles are left as they
			// were. Any other exception is rethrown unchanged by the bare throw.
			try
			{
				string title = StateTitle;
				title = ExpeditionTypeTitle;
				title = DiscountTypeTitle;
				title = OrderPaymentTypeCodeTitle;
			}
			catch (global::System.Data.RowNotInTableException) { }
			catch (Exception) { throw; }
		}

		/// <summary>
		/// Key column accessor; DBNull reads as 0. The setter writes only when the column is DBNull
		/// or holds a different value, so setting 5 over a stored 5 leaves the row untouched. The
		/// (int) cast in the comparison throws if the column holds a boxed value of another type.
		/// The other non-nullable properties below follow this same pattern.
		/// </summary>
		public int SnappMarketOrderInvoiceID
		{
			get
			{
				object value = this[dataTable.SnappMarketOrderInvoiceIDColumn];
				if (value == global::System.Convert.DBNull) return default(int); else return ((int)(value));
			}
			set
			{
				object currentValue = this[dataTable.SnappMarketOrderInvoiceIDColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((int)(currentValue)) != value)))
				{
					this[dataTable.SnappMarketOrderInvoiceIDColumn] = value;
				}
			}
		}

		/// <summary>
		/// Maps the base ID onto SnappMarketOrderInvoiceID, so reads and writes through ID use the
		/// same DBNull default and change check.
		/// </summary>
		public override int ID
		{
			get
			{
				return SnappMarketOrderInvoiceID;
			}
			set
			{
				SnappMarketOrderInvoiceID = value;
			}
		}

		/// <summary>
		/// Unlike the nullable string properties below, this setter has no null branch. A null
		/// value is compared with the stored string and, when they differ, is assigned as null
		/// rather than as DBNull. DBNull reads back as null.
		/// </summary>
		public string Code
		{
			get
			{
				object value = this[dataTable.CodeColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.CodeColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((string)(currentValue)) != value)))
				{
					this[dataTable.CodeColumn] = value;
				}
			}
		}

		/// <summary>
		/// The numbering interface reads and writes this value through INumberedEntity.Number;
		/// DBNull reads as 0.
		/// </summary>
		public int Number
		{
			get
			{
				object value = this[dataTable.NumberColumn];
				if (value == global::System.Convert.DBNull) return default(int); else return ((int)(value));
			}
			set
			{
				object currentValue = this[dataTable.NumberColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((int)(currentValue)) != value)))
				{
					this[dataTable.NumberColumn] = value;
				}
			}
		}

		/// <summary>
		/// DBNull reads as default(SnappMarketOrderInvoiceState), the enum's zero value. Unlike the
		/// other enum properties here, there is no named fallback member, while SetDefaultValues
		/// uses Sent.
		/// </summary>
		public SnappMarketOrderInvoiceState State
		{
			get
			{
				object value = this[dataTable.StateColumn];
				if (value == global::System.Convert.DBNull) return default(SnappMarketOrderInvoiceState); else return ((SnappMarketOrderInvoiceState)(value));
			}
			set
			{
				object currentValue = this[dataTable.StateColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((SnappMarketOrderInvoiceState)(currentValue)) != value)))
				{
					this[dataTable.StateColumn] = value;
				}
			}
		}

		/// <summary>
		/// This getter has a side effect. When State is a defined member, it looks up that member's
		/// title and stores it in StateTitleColumn if the stored title differs, then returns it. A
		/// numeric value with no enum member returns "" and leaves the column unchanged. Because of
		/// this, merely reading the property can modify the row.
		/// </summary>
		public string StateTitle
		{
			get
			{
				if (Enum.IsDefined(typeof(SnappMarketOrderInvoiceState), State))
				{
					string title = LookupService.Lookup<SnappMarketOrderInvoiceState>(State).Title;
					if (DeveloperHelper.CastRefCheckDBNull<string>(this[dataTable.StateTitleColumn]) != title)
						this[dataTable.StateTitleColumn] = title;
					return title;
				}

				return "";
			}
		}

		/// <summary>
		/// The value is also the first entry of NumberingDependentValues. DBNull reads as 0.
		/// </summary>
		public int FiscalPeriodRef
		{
			get
			{
				object value = this[dataTable.FiscalPeriodRefColumn];
				if (value == global::System.Convert.DBNull) return default(int); else return ((int)(value));
			}
			set
			{
				object currentValue = this[dataTable.FiscalPeriodRefColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((int)(currentValue)) != value)))
				{
					this[dataTable.FiscalPeriodRefColumn] = value;
				}
			}
		}

		/// <summary>
		/// Nullable-string pattern shared by the string columns that follow. Null becomes DBNull,
		/// written only if the column is not already DBNull. A non-null value is written only when
		/// the stored value is DBNull or a different string. DBNull reads back as null.
		/// </summary>
		public string DeclineDescription
		{
			get
			{
				object value = this[dataTable.DeclineDescriptionColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.DeclineDescriptionColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.DeclineDescriptionColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.DeclineDescriptionColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Same null-to-DBNull pattern as DeclineDescription; a value is written only on change.
		/// </summary>
		public string FullName
		{
			get
			{
				object value = this[dataTable.FullNameColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.FullNameColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.FullNameColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.FullNameColumn] = value;
					}
				}
			}
		}


		public string FirstName
		{
			get
			{
				object value = this[dataTable.FirstNameColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.FirstNameColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.FirstNameColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.FirstNameColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Same nullable-string pattern; assigning null to an already empty column does nothing.
		/// </summary>
		public string LastName
		{
			get
			{
				object value = this[dataTable.LastNameColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.LastNameColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.LastNameColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.LastNameColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Same nullable-string pattern as the name columns above.
		/// </summary>
		public string PartyPhone
		{
			get
			{
				object value = this[dataTable.PartyPhoneColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.PartyPhoneColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.PartyPhoneColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.PartyPhoneColumn] = value;
					}
				}
			}
		}

		public string Comment
		{
			get
			{
				object value = this[dataTable.CommentColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.CommentColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.CommentColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.CommentColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Same nullable-string pattern; an empty string is stored as "", not as DBNull.
		/// </summary>
		public string DeliverAddress
		{
			get
			{
				object value = this[dataTable.DeliverAddressColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.DeliverAddressColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.DeliverAddressColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.DeliverAddressColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// DBNull reads as DateTime.MinValue, the same value SetDefaultValues assigns, so callers
		/// cannot tell an empty date from a defaulted one.
		/// </summary>
		public DateTime OrderDate
		{
			get
			{
				object value = this[dataTable.OrderDateColumn];
				if (value == global::System.Convert.DBNull) return default(DateTime); else return ((DateTime)(value));
			}
			set
			{
				object currentValue = this[dataTable.OrderDateColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((DateTime)(currentValue)) != value)))
				{
					this[dataTable.OrderDateColumn] = value;
				}
			}
		}

		/// <summary>
		/// Null clears the column to DBNull. A non-null value is compared by unboxing the stored
		/// value with (decimal), which requires the column to hold a boxed decimal.
		/// GetValueOrDefault cannot lose data here because value is known to be non-null. Example:
		/// with 12.50m stored, setting 12.5m compares equal, because decimal equality ignores
		/// scale, so nothing is written.
		/// </summary>
		public decimal? DeliveryPrice
		{
			get
			{
				object value = this[dataTable.DeliveryPriceColumn];
				if (value == global::System.Convert.DBNull) return default(decimal?); else return ((decimal?)(value));
			}
			set
			{
				object currentValue = this[dataTable.DeliveryPriceColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.DeliveryPriceColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (decimal)currentValue)))
					{
						this[dataTable.DeliveryPriceColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Same nullable-decimal pattern as DeliveryPrice. The non-nullable PackingPriceRial column
		/// below is separate and is not touched by this setter.
		/// </summary>
		public decimal? PackingPrice
		{
			get
			{
				object value = this[dataTable.PackingPriceColumn];
				if (value == global::System.Convert.DBNull) return default(decimal?); else return ((decimal?)(value));
			}
			set
			{
				object currentValue = this[dataTable.PackingPriceColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.PackingPriceColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (decimal)currentValue)))
					{
						this[dataTable.PackingPriceColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Nullable-int pattern: null clears to DBNull. Otherwise the value is compared after
		/// unboxing the stored value with (int), and is written only when it differs.
		/// </summary>
		public int? DeliveryTime
		{
			get
			{
				object value = this[dataTable.DeliveryTimeColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.DeliveryTimeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.DeliveryTimeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.DeliveryTimeColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Same nullable-int pattern as DeliveryTime.
		/// </summary>
		public int? PreparationTime
		{
			get
			{
				object value = this[dataTable.PreparationTimeColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.PreparationTimeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.PreparationTimeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.PreparationTimeColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// DBNull reads as NONE rather than the enum's zero value, which matches the default
		/// assigned in SetDefaultValues.
		/// </summary>
		public SnappMarketOrderInvoiceExpeditionType ExpeditionType
		{
			get
			{
				object value = this[dataTable.ExpeditionTypeColumn];
				if (value == global::System.Convert.DBNull) return SnappMarketOrderInvoiceExpeditionType.NONE; else return ((SnappMarketOrderInvoiceExpeditionType)(value));
			}
			set
			{
				object currentValue = this[dataTable.ExpeditionTypeColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((SnappMarketOrderInvoiceExpeditionType)(currentValue)) != value)))
				{
					this[dataTable.ExpeditionTypeColumn] = value;
				}
			}
		}

		/// <summary>
		/// Same side-effecting title lookup as StateTitle. Because an empty column reads as the
		/// defined member NONE, NONE's title is written rather than "" being returned.
		/// </summary>
		public string ExpeditionTypeTitle
		{
			get
			{
				if (Enum.IsDefined(typeof(SnappMarketOrderInvoiceExpeditionType), ExpeditionType))
				{
					string title = LookupService.Lookup<SnappMarketOrderInvoiceExpeditionType>(ExpeditionType).Title;
					if (DeveloperHelper.CastRefCheckDBNull<string>(this[dataTable.ExpeditionTypeTitleColumn]) != title)
						this[dataTable.ExpeditionTypeTitleColumn] = title;
					return title;
				}

				return "";
			}
		}

		/// <summary>
		/// DBNull reads as PERCENTAGE, so an empty column cannot be told apart from an explicit
		/// PERCENTAGE.
		/// </summary>
		public SnappMarketOrderInvoiceDiscountType DiscountType
		{
			get
			{
				object value = this[dataTable.DiscountTypeColumn];
				if (value == global::System.Convert.DBNull) return SnappMarketOrderInvoiceDiscountType.PERCENTAGE; else return ((SnappMarketOrderInvoiceDiscountType)(value));
			}
			set
			{
				object currentValue = this[dataTable.DiscountTypeColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((SnappMarketOrderInvoiceDiscountType)(currentValue)) != value)))
				{
					this[dataTable.DiscountTypeColumn] = value;
				}
			}
		}

		/// <summary>
		/// Same title caching as StateTitle. An empty DiscountType column yields PERCENTAGE's title
		/// and stores it in DiscountTypeTitleColumn.
		/// </summary>
		public string DiscountTypeTitle
		{
			get
			{
				if (Enum.IsDefined(typeof(SnappMarketOrderInvoiceDiscountType), DiscountType))
				{
					string title = LookupService.Lookup<SnappMarketOrderInvoiceDiscountType>(DiscountType).Title;
					if (DeveloperHelper.CastRefCheckDBNull<string>(this[dataTable.DiscountTypeTitleColumn]) != title)
						this[dataTable.DiscountTypeTitleColumn] = title;
					return title;
				}

				return "";
			}
		}

		/// <summary>
		/// Nullable-int pattern; null clears the column to DBNull.
		/// </summary>
		public int? DiscountValue
		{
			get
			{
				object value = this[dataTable.DiscountValueColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.DiscountValueColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.DiscountValueColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.DiscountValueColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Nullable DateTime pattern. DateTime equality compares ticks only, so two values with the
		/// same ticks but a different Kind count as equal and are not written.
		/// </summary>
		public DateTime? PreOrderTime
		{
			get
			{
				object value = this[dataTable.PreOrderTimeColumn];
				if (value == global::System.Convert.DBNull) return default(DateTime?); else return ((DateTime?)(value));
			}
			set
			{
				object currentValue = this[dataTable.PreOrderTimeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.PreOrderTimeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (DateTime)currentValue)))
					{
						this[dataTable.PreOrderTimeColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Compares with the lifted != after unboxing the stored value to DateTime?. Since value is
		/// non-null in this branch, this gives the same result as the GetValueOrDefault form used
		/// by PreOrderTime.
		/// </summary>
		public DateTime? NewOrderDate
		{
		    get
		    {
		        object value = this[dataTable.NewOrderDateColumn];
		        if (value == global::System.Convert.DBNull) return default(DateTime?); else return ((DateTime?)(value));
		    }
		    set
		    {
		        object currentValue = this[dataTable.NewOrderDateColumn];
		        if ((value == null))
		        {
		            if ((currentValue != global::System.Convert.DBNull))
		            {
		                this[dataTable.NewOrderDateColumn] = global::System.Convert.DBNull;
		            }
		        }
		        else
		        {
		            if (((currentValue == global::System.Convert.DBNull)
		                 || (value != (DateTime?) currentValue)))
		            {
		                this[dataTable.NewOrderDateColumn] = value;
		            }
		        }
		    }
		}

		/// <summary>
		/// DBNull reads as NONE, matching SetDefaultValues.
		/// </summary>
		public SnappMarketOrderInvoicePaymentType OrderPaymentTypeCode
		{
			get
			{
				object value = this[dataTable.OrderPaymentTypeCodeColumn];
				if (value == global::System.Convert.DBNull) return SnappMarketOrderInvoicePaymentType.NONE; else return ((SnappMarketOrderInvoicePaymentType)(value));
			}
			set
			{
				object currentValue = this[dataTable.OrderPaymentTypeCodeColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((SnappMarketOrderInvoicePaymentType)(currentValue)) != value)))
				{
					this[dataTable.OrderPaymentTypeCodeColumn] = value;
				}
			}
		}

		/// <summary>
		/// Same title caching as StateTitle; an empty payment column yields NONE's title.
		/// </summary>
		public string OrderPaymentTypeCodeTitle
		{
			get
			{
				if (Enum.IsDefined(typeof(SnappMarketOrderInvoicePaymentType), OrderPaymentTypeCode))
				{
					string title = LookupService.Lookup<SnappMarketOrderInvoicePaymentType>(OrderPaymentTypeCode).Title;
					if (DeveloperHelper.CastRefCheckDBNull<string>(this[dataTable.OrderPaymentTypeCodeTitleColumn]) != title)
						this[dataTable.OrderPaymentTypeCodeTitleColumn] = title;
					return title;
				}

				return "";
			}
		}

		/// <summary>
		/// Nullable-int pattern; a value is written only when it differs from the stored int.
		/// </summary>
		public int? VendorMaxPreparationTime
		{
			get
			{
				object value = this[dataTable.VendorMaxPreparationTimeColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.VendorMaxPreparationTimeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.VendorMaxPreparationTimeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.VendorMaxPreparationTimeColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Nullable-string pattern; null clears the column to DBNull.
		/// </summary>
		public string VendorCode
		{
			get
			{
				object value = this[dataTable.VendorCodeColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.VendorCodeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.VendorCodeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (((string)(currentValue)) != value)))
					{
						this[dataTable.VendorCodeColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// DBNull reads as 0. CreationDate, LastModifier and LastModificationDate below use the
		/// same change-only setters, with DateTime.MinValue as their empty value.
		/// </summary>
		public int Creator
		{
			get
			{
				object value = this[dataTable.CreatorColumn];
				if (value == global::System.Convert.DBNull) return default(int); else return ((int)(value));
			}
			set
			{
				object currentValue = this[dataTable.CreatorColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((int)(currentValue)) != value)))
				{
					this[dataTable.CreatorColumn] = value;
				}
			}
		}

		public DateTime CreationDate
		{
			get
			{
				object value = this[dataTable.CreationDateColumn];
				if (value == global::System.Convert.DBNull) return default(DateTime); else return ((DateTime)(value));
			}
			set
			{
				object currentValue = this[dataTable.CreationDateColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((DateTime)(currentValue)) != value)))
				{
					this[dataTable.CreationDateColumn] = value;
				}
			}
		}

		public int LastModifier
		{
			get
			{
				object value = this[dataTable.LastModifierColumn];
				if (value == global::System.Convert.DBNull) return default(int); else return ((int)(value));
			}
			set
			{
				object currentValue = this[dataTable.LastModifierColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((int)(currentValue)) != value)))
				{
					this[dataTable.LastModifierColumn] = value;
				}
			}
		}

		public DateTime LastModificationDate
		{
			get
			{
				object value = this[dataTable.LastModificationDateColumn];
				if (value == global::System.Convert.DBNull) return default(DateTime); else return ((DateTime)(value));
			}
			set
			{
				object currentValue = this[dataTable.LastModificationDateColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((DateTime)(currentValue)) != value)))
				{
					this[dataTable.LastModificationDateColumn] = value;
				}
			}
		}

		/// <summary>
		/// DBNull reads as 0; the value is written only when it changes.
		/// </summary>
		public int Version
		{
			get
			{
				object value = this[dataTable.VersionColumn];
				if (value == global::System.Convert.DBNull) return default(int); else return ((int)(value));
			}
			set
			{
				object currentValue = this[dataTable.VersionColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((int)(currentValue)) != value)))
				{
					this[dataTable.VersionColumn] = value;
				}
			}
		}

		/// <summary>
		/// Non-nullable decimal: DBNull reads as 0, and null cannot be assigned.
		/// </summary>
		public decimal TotalPrice
		{
			get
			{
				object value = this[dataTable.TotalPriceColumn];
				if (value == global::System.Convert.DBNull) return default(decimal); else return ((decimal)(value));
			}
			set
			{
				object currentValue = this[dataTable.TotalPriceColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((decimal)(currentValue)) != value)))
				{
					this[dataTable.TotalPriceColumn] = value;
				}
			}
		}

		/// <summary>
		/// Uses the same setter as Code rather than the nullable-string pattern of
		/// DeclineDescription, so null is assigned directly instead of being mapped to DBNull.
		/// </summary>
		public string DeclineReason
		{
			get
			{
				object value = this[dataTable.DeclineReasonColumn];
				if (value == global::System.Convert.DBNull) return default(string); else return ((string)(value));
			}
			set
			{
				object currentValue = this[dataTable.DeclineReasonColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((string)(currentValue)) != value)))
				{
					this[dataTable.DeclineReasonColumn] = value;
				}
			}
		}

		/// <summary>
		/// Nullable-int pattern; the stored value must be a boxed int for the comparison.
		/// </summary>
		public int? RiderPickupTime
		{
			get
			{
				object value = this[dataTable.RiderPickupTimeColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.RiderPickupTimeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.RiderPickupTimeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.RiderPickupTimeColumn] = value;
					}
				}
			}
		}


		/// <summary>
		/// Same nullable-int pattern as RiderPickupTime.
		/// </summary>
		public int? AcceptDeliveryTime
		{
			get
			{
				object value = this[dataTable.AcceptDeliveryTimeColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.AcceptDeliveryTimeColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.AcceptDeliveryTimeColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.AcceptDeliveryTimeColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Non-nullable decimal, unlike the nullable DeliveryPrice and PackingPrice columns; DBNull
		/// reads as 0.
		/// </summary>
		public decimal TotalPriceRial
		{
			get
			{
				object value = this[dataTable.TotalPriceRialColumn];
				if (value == global::System.Convert.DBNull) return default(decimal); else return ((decimal)(value));
			}
			set
			{
				object currentValue = this[dataTable.TotalPriceRialColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((decimal)(currentValue)) != value)))
				{
					this[dataTable.TotalPriceRialColumn] = value;
				}
			}
		}

		/// <summary>
		/// Non-nullable decimal; DBNull reads as 0.
		/// </summary>
		public decimal PackingPriceRial
		{
			get
			{
				object value = this[dataTable.PackingPriceRialColumn];
				if (value == global::System.Convert.DBNull) return default(decimal); else return ((decimal)(value));
			}
			set
			{
				object currentValue = this[dataTable.PackingPriceRialColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((decimal)(currentValue)) != value)))
				{
					this[dataTable.PackingPriceRialColumn] = value;
				}
			}
		}

		/// <summary>
		/// Non-nullable decimal; DBNull reads as 0.
		/// </summary>
		public decimal DeliveryPriceRial
		{
			get
			{
				object value = this[dataTable.DeliveryPriceRialColumn];
				if (value == global::System.Convert.DBNull) return default(decimal); else return ((decimal)(value));
			}
			set
			{
				object currentValue = this[dataTable.DeliveryPriceRialColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((decimal)(currentValue)) != value)))
				{
					this[dataTable.DeliveryPriceRialColumn] = value;
				}
			}
		}


		/// <summary>
		/// Nullable int, kept separate from Number, which the numbering interface drives.
		/// </summary>
		public int? SaleInvoiceNumber
		{
			get
			{
				object value = this[dataTable.SaleInvoiceNumberColumn];
				if (value == global::System.Convert.DBNull) return default(int?); else return ((int?)(value));
			}
			set
			{
				object currentValue = this[dataTable.SaleInvoiceNumberColumn];
				if ((value == null))
				{
					if ((currentValue != global::System.Convert.DBNull))
					{
						this[dataTable.SaleInvoiceNumberColumn] = global::System.Convert.DBNull;
					}
				}
				else
				{
					if (((currentValue == global::System.Convert.DBNull)
								|| (value.GetValueOrDefault() != (int)currentValue)))
					{
						this[dataTable.SaleInvoiceNumberColumn] = value;
					}
				}
			}
		}

		/// <summary>
		/// Non-nullable decimal; DBNull reads as 0.
		/// </summary>
		public decimal ProductsTotalPriceRial
		{
			get
			{
				object value = this[dataTable.ProductsTotalPriceRialColumn];
				if (value == global::System.Convert.DBNull) return default(decimal); else return ((decimal)(value));
			}
			set
			{
				object currentValue = this[dataTable.ProductsTotalPriceRialColumn];
				if (((currentValue == global::System.Convert.DBNull)
							|| (((decimal)(currentValue)) != value)))
				{
					this[dataTable.ProductsTotalPriceRialColumn] = value;
				}
			}
		}

		/// <summary>
		/// Looks up the relation by name in the table's ChildRelations. The DataRelationCollection
		/// string indexer returns null for an unknown name, so a table without this relation yields
		/// an empty array instead of throwing. The array cast throws InvalidCastException unless
		/// GetChildRows returns an array of the typed row class.
		/// </summary>
		public SnappMarketOrderCouponRow[] SnappMarketOrderCoupons
		{
			get
			{
				if ((base.Table.ChildRelations["FK_SnappMarketOrderCoupon_SnappMarketOrderInvoice"] == null))
					return new SnappMarketOrderCouponRow[0];
				else
					return ((SnappMarketOrderCouponRow[])(base.GetChildRows(base.Table.ChildRelations["FK_SnappMarketOrderCoupon_SnappMarketOrderInvoice"])));
			}
		}

		/// <summary>
		/// Same approach as SnappMarketOrderCoupons, using the item relation name; an empty array
		/// is returned when the relation is absent.
		/// </summary>
		public SnappMarketOrderInvoiceItemRow[] SnappMarketOrderInvoiceItems
		{
			get
			{
				if ((base.Table.ChildRelations["FK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice"] == null))
					return new SnappMarketOrderInvoiceItemRow[0];
				else
					return ((SnappMarketOrderInvoiceItemRow[])(base.GetChildRows(base.Table.ChildRelations["FK_SnappMarketOrderInvoiceItem_SnappMarketOrderInvoice"])));
			}
		}

		/// <summary>
		/// Calls the base first so that these assignments override any the base makes to the same
		/// columns. The enum defaults match the getters' DBNull fallbacks except State, which is
		/// set to Sent although an empty State column reads as the enum's zero value.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			Code = String.Empty;
			OrderDate = DateTime.MinValue;
			State = SnappMarketOrderInvoiceState.Sent;
			ExpeditionType = SnappMarketOrderInvoiceExpeditionType.NONE;
			DiscountType = SnappMarketOrderInvoiceDiscountType.PERCENTAGE;
			OrderPaymentTypeCode = SnappMarketOrderInvoicePaymentType.NONE;
		}


		/// <summary>
		/// The cast throws InvalidCastException if the table does not implement IBaseDataTable.
		/// </summary>
		public string EntityName
		{
			get
			{
				return ((IBaseDataTable)this.Table).EntityName;
			}
		}
		/// <summary>
		/// Explicit implementation that exposes Number as object. The setter unboxes with (int), so
		/// the value must be a boxed int: for example, a boxed long 7L throws InvalidCastException
		/// instead of being converted.
		/// </summary>
		object INumberedEntity.Number
		{
			get
			{
				return Number;
			}
			set
			{
				Number = (int)value;
			}
		}

		/// <summary>
		/// Returns the table's static column name for Number.
		/// </summary>
		public string NumberColumnName
		{
			get { return SnappMarketOrderInvoiceDataTable.NumberColumnName; }
		}

		public NumberType NumberType
		{
			get { return NumberType.BySpecificColumn; }
		}

		/// <summary>
		/// Builds a new array on each read, naming FiscalPeriodRef as the dependent property with a
		/// Persian and an English caption.
		/// </summary>
		public NumberingDependentProperty[] NumberingDependentPorperties
		{
			get
			{
				return new NumberingDependentProperty[] 
								{
									new NumberingDependentProperty(SnappMarketOrderInvoiceDataTable.FiscalPeriodRefColumnName,"دوره مالي","Fiscal Period",true)
								};
			}
		}

		/// <summary>
		/// Builds a new array on each read: FiscalPeriodRef followed by Convert.ToInt32(false),
		/// which is 0. For fiscal period 12, the result is {12, 0}.
		/// </summary>
		public int?[] NumberingDependentValues
		{
			get
			{
				return new int?[]{	
									FiscalPeriodRef,
									Convert.ToInt32(false)
								};
			}
		}

		/// <summary>
		/// Builds a new one-element array holding "=" on each read.
		/// </summary>
		public string[] NumberingDependentOperators
		{
			get
			{
				return new string[] { "=" };
			}
		}
	}
}
