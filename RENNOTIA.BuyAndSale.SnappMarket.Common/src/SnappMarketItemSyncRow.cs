using System;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Xml.Serialization;
using RENNOTIA.Framework.Runtime;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.AppPlugin;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Controls;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
	/// <summary>
	/// A strongly-typed Row object for the SnappMarketItemSync entity.
	/// </summary>
	public class SnappMarketItemSyncRow : BaseDataRow, IVersionBased, ITrackedDataRow
	{
		/// <summary>
		/// Typed reference to the owning table, assigned once from the constructor through
		/// SetDataTable.
		/// </summary>
		private SnappMarketItemSyncDataTable dataTable;

		/// <summary>
		/// Rows are built by their table through a DataRowBuilder. SetDataTable runs before
		/// SetLookupTitles so the typed table is in place first. Because SetDataTable is virtual
		/// and called here, an override runs before a derived class's constructor body and cannot
		/// rely on fields that body assigns.
		/// </summary>
		internal SnappMarketItemSyncRow(DataRowBuilder rb) : base(rb)
		{
			SetDataTable();
			SetLookupTitles();
		}

		protected virtual void SetDataTable()
		{
			// The cast throws InvalidCastException if this row belongs to a table of any other
			// type.
			this.dataTable = (SnappMarketItemSyncDataTable)this.Table;
		}

		private void SetLookupTitles()
		{
			// Any exception other than RowNotInTableException is rethrown with its original stack
			// trace.
			try
			{
			}
			catch (RowNotInTableException)
			{
				// we need the LookupTitle only for displaying data, so we ignore this exception
			}
			catch (Exception)
			{
				throw;
			}
		}

		#region Properties
		/// <summary>
		/// Gets or sets the value of the SnappMarketItemSyncID column, which is (not localizable).
		/// </summary>
		public int SnappMarketItemSyncID
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.SnappMarketItemSyncIDColumnName];
				// A DBNull column reads as 0, so an unset value cannot be told apart from a stored
				// 0. The other non-nullable getters follow the same rule: false for bool, 0m for
				// decimal and DateTime.MinValue for DateTime.
				if (value == Convert.DBNull)
				{
					return 0;
				}
				return (int)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.SnappMarketItemSyncIDColumnName];
				// The column is written only when it is DBNull or holds a different value.
				// Assigning the current value again therefore raises no column change events and
				// does not mark an unchanged row as Modified. Every setter in this class keeps
				// this check.
				if ((currentValue == Convert.DBNull) || ((int)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.SnappMarketItemSyncIDColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Override for ID property
		/// </summary>
		public override int ID
		{
			get
			{
				// ID is the generic key seen by the base row, and it reads and writes the same
				// SnappMarketItemSyncID column.
				return this.SnappMarketItemSyncID;
			}
			set
			{
				this.SnappMarketItemSyncID = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of the ItemRef column, which is (not localizable).
		/// </summary>
		public int ItemRef
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.ItemRefColumnName];
				if (value == Convert.DBNull)
				{
					return 0;
				}
				return (int)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.ItemRefColumnName];
				if ((currentValue == Convert.DBNull) || ((int)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.ItemRefColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Title column, which is (not localizable).
		/// </summary>
		public string Title
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.TitleColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((string)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.TitleColumnName];
				// Unlike BarCode, a null value is handed to the row indexer unchanged rather than
				// being mapped to DBNull first.
				if ((currentValue == Convert.DBNull) || ((string)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.TitleColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Code column, which is (not localizable).
		/// </summary>
		public string Code
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.CodeColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((string)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.CodeColumnName];
				if ((currentValue == Convert.DBNull) || ((string)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.CodeColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the BarCode column, which is (not localizable).
		/// </summary>
		public string BarCode
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.BarCodeColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((string)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.BarCodeColumnName];
				// Null clears the column to DBNull, but only when it is not already DBNull. The
				// getter turns DBNull back into null, so null round-trips.
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.BarCodeColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((string)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.BarCodeColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the IsActive column, which is (not localizable).
		/// </summary>
		public bool IsActive
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.IsActiveColumnName];
				if (value == Convert.DBNull)
				{
					return false;
				}
				return (bool)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.IsActiveColumnName];
				if ((currentValue == Convert.DBNull) || ((bool)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.IsActiveColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the TracingOnPurchasePrice column, which is (not localizable).
		/// </summary>
		public bool TracingOnPurchasePrice
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.TracingOnPurchasePriceColumnName];
				if (value == Convert.DBNull)
				{
					return false;
				}
				return (bool)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.TracingOnPurchasePriceColumnName];
				if ((currentValue == Convert.DBNull) || ((bool)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.TracingOnPurchasePriceColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the LastSync column, which is (not localizable).
		/// </summary>
		public DateTime? LastSync
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.LastSyncColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((DateTime?)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.LastSyncColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.LastSyncColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((System.DateTime?)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.LastSyncColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Version column, which is (not localizable).
		/// </summary>
		public int Version
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.VersionColumnName];
				if (value == Convert.DBNull)
				{
					return 0;
				}
				return (int)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.VersionColumnName];
				if ((currentValue == Convert.DBNull) || ((int)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.VersionColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Creator column, which is (not localizable).
		/// </summary>
		public int Creator
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.CreatorColumnName];
				if (value == Convert.DBNull)
				{
					return 0;
				}
				return (int)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.CreatorColumnName];
				if ((currentValue == Convert.DBNull) || ((int)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.CreatorColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the CreationDate column, which is (not localizable).
		/// </summary>
		public DateTime CreationDate
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.CreationDateColumnName];
				if (value == Convert.DBNull)
				{
					return (DateTime)default;
				}
				return (DateTime)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.CreationDateColumnName];
				if ((currentValue == Convert.DBNull) || ((System.DateTime)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.CreationDateColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the LastModifier column, which is (not localizable).
		/// </summary>
		public int LastModifier
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.LastModifierColumnName];
				if (value == Convert.DBNull)
				{
					return 0;
				}
				return (int)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.LastModifierColumnName];
				if ((currentValue == Convert.DBNull) || ((int)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.LastModifierColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the LastModificationDate column, which is (not localizable).
		/// </summary>
		public DateTime LastModificationDate
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.LastModificationDateColumnName];
				if (value == Convert.DBNull)
				{
					return (DateTime)default;
				}
				return (DateTime)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.LastModificationDateColumnName];
				if ((currentValue == Convert.DBNull) || ((System.DateTime)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.LastModificationDateColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Price column, which is (not localizable).
		/// </summary>
		public decimal Price
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.PriceColumnName];
				if (value == Convert.DBNull)
				{
					return (decimal)default;
				}
				return (decimal)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.PriceColumnName];
				if ((currentValue == Convert.DBNull) || ((decimal)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.PriceColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the AvailableStock column, which is (not localizable).
		/// </summary>
		public decimal AvailableStock
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.AvailableStockColumnName];
				if (value == Convert.DBNull)
				{
					return (decimal)default;
				}
				return (decimal)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.AvailableStockColumnName];
				if ((currentValue == Convert.DBNull) || ((decimal)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.AvailableStockColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the PurchasePrice column, which is (not localizable).
		/// </summary>
		public decimal? PurchasePrice
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.PurchasePriceColumnName];
				// Unlike Price, DBNull reads as null here, so a missing purchase price stays
				// distinct from 0.
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((decimal?)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.PurchasePriceColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.PurchasePriceColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((decimal?)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.PurchasePriceColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the SnappIsAvtice column, which is (not localizable).
		/// </summary>
		public bool? SnappIsAvtice
		{
			// All Snapp* columns are nullable. DBNull reads back as null, and setting null stores
			// DBNull.
			get
			{
				object value = this[SnappMarketItemSyncDataTable.SnappIsAvticeColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((bool?)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.SnappIsAvticeColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.SnappIsAvticeColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((bool?)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.SnappIsAvticeColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the SnappAvailableStock column, which is (not localizable).
		/// </summary>
		public decimal? SnappAvailableStock
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.SnappAvailableStockColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((decimal?)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.SnappAvailableStockColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.SnappAvailableStockColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((decimal?)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.SnappAvailableStockColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the SnappPrice column, which is (not localizable).
		/// </summary>
		public decimal? SnappPrice
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.SnappPriceColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((decimal?)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.SnappPriceColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.SnappPriceColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((decimal?)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.SnappPriceColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the SnappDiscount column, which is (not localizable).
		/// </summary>
		public decimal? SnappDiscount
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.SnappDiscountColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((decimal?)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.SnappDiscountColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.SnappDiscountColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((decimal?)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.SnappDiscountColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the UnitRef column, which is (not localizable).
		/// </summary>
		public int UnitRef
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.UnitRefColumnName];
				if (value == Convert.DBNull)
				{
					return 0;
				}
				return (int)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.UnitRefColumnName];
				if ((currentValue == Convert.DBNull) || ((int)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.UnitRefColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the UnitTitle column, which is (not localizable).
		/// </summary>
		public string UnitTitle
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.UnitTitleColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((string)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.UnitTitleColumnName];
				if ((currentValue == Convert.DBNull) || ((string)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.UnitTitleColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the IsMainUnit column, which is (not localizable).
		/// </summary>
		public bool IsMainUnit
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.IsMainUnitColumnName];
				if (value == Convert.DBNull)
				{
					return false;
				}
				return (bool)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.IsMainUnitColumnName];
				if ((currentValue == Convert.DBNull) || ((bool)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.IsMainUnitColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the UnitRatio column, which is (not localizable).
		/// </summary>
		public decimal UnitRatio
		{
			get
			{
				// An unset ratio reads as 0, not 1.
				object value = this[SnappMarketItemSyncDataTable.UnitRatioColumnName];
				if (value == Convert.DBNull)
				{
					return (decimal)default;
				}
				return (decimal)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.UnitRatioColumnName];
				if ((currentValue == Convert.DBNull) || ((decimal)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.UnitRatioColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the IsUnitRatioConstant column, which is (not localizable).
		/// </summary>
		public bool IsUnitRatioConstant
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.IsUnitRatioConstantColumnName];
				if (value == Convert.DBNull)
				{
					return false;
				}
				return (bool)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.IsUnitRatioConstantColumnName];
				if ((currentValue == Convert.DBNull) || ((bool)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.IsUnitRatioConstantColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Result column, which is (not localizable).
		/// </summary>
		public string Result
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.ResultColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((string)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.ResultColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.ResultColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((string)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.ResultColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Discount column, which is (not localizable).
		/// </summary>
		public decimal Discount
		{
			get
			{
				// DBNull reads as 0, which is also the value SetDefaultValues writes.
				object value = this[SnappMarketItemSyncDataTable.DiscountColumnName];
				if (value == Convert.DBNull)
				{
					return (decimal)default;
				}
				return (decimal)value;
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.DiscountColumnName];
				if ((currentValue == Convert.DBNull) || ((decimal)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.DiscountColumnName] = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the ItemGroup column, which is (not localizable).
		/// </summary>
		public string ItemGroup
		{
			get
			{
				object value = this[SnappMarketItemSyncDataTable.ItemGroupColumnName];
				if (value == Convert.DBNull)
				{
					return null;
				}
				return ((string)value);
			}
			set
			{
				object currentValue = this[SnappMarketItemSyncDataTable.ItemGroupColumnName];
				if (value == null)
				{
					if (currentValue != Convert.DBNull)
					{
						this[SnappMarketItemSyncDataTable.ItemGroupColumnName] = Convert.DBNull;
					}
				}
				else if ((currentValue == Convert.DBNull) || ((string)currentValue != value))
				{
					this[SnappMarketItemSyncDataTable.ItemGroupColumnName] = value;
				}
			}
		}

		#endregion

		#region Validation Rules

		public override void RegisterValidationRules()
		{
			// Base rules are registered before the column rules below.
			base.RegisterValidationRules();

			this.AddRule(SnappMarketItemSyncDataTable.BarCodeColumnName, new RequiredValidationRule());
			this.AddRule(SnappMarketItemSyncDataTable.CodeColumnName, new RequiredValidationRule());
			this.AddRule(SnappMarketItemSyncDataTable.UnitTitleColumnName, new RequiredValidationRule());
			this.AddRule(SnappMarketItemSyncDataTable.AvailableStockColumnName, new RequiredValidationRule());
			this.AddRule(SnappMarketItemSyncDataTable.DiscountColumnName, new RequiredValidationRule());
			// Discount must fall in the inclusive range 0..100: 0 and 100 pass, while -0.01 and
			// 100.01 fail.
			this.AddRule(SnappMarketItemSyncDataTable.DiscountColumnName, new LogicalValidationRule(LogicalOperator.GreaterThanOrEqual, (decimal)0));
			this.AddRule(SnappMarketItemSyncDataTable.DiscountColumnName, new LogicalValidationRule(LogicalOperator.LessThanOrEqual, (decimal)100));
			this.AddRule(SnappMarketItemSyncDataTable.PriceColumnName, new RequiredValidationRule());
			// Both Price bounds are exclusive. 10 fails and 10.01 passes. The upper limit is
			// int.MaxValue (2147483647), so 2147483646.99 passes and 2147483647 fails.
			this.AddRule(SnappMarketItemSyncDataTable.PriceColumnName, new LogicalValidationRule(LogicalOperator.GreaterThan, (decimal)10));
			this.AddRule(SnappMarketItemSyncDataTable.PriceColumnName, new LogicalValidationRule(LogicalOperator.LessThan, (decimal)int.MaxValue));
			// The PurchasePrice rule follows TracingOnPurchasePrice as it stands when this method
			// runs. Changing the flag later keeps the chosen rule until rules are registered
			// again. When tracing is off, null is passed in place of a RequiredValidationRule.
			if (TracingOnPurchasePrice)
				this.AddRule(SnappMarketItemSyncDataTable.PurchasePriceColumnName, new RequiredValidationRule());
			else
				this.AddRule(SnappMarketItemSyncDataTable.PurchasePriceColumnName, null);
		}
		#endregion

		#region Set Default value

		public override void SetDefaultValues()
		{
			// Base defaults are applied first so they cannot overwrite this value. A starting
			// Discount of 0 satisfies both its required rule and its 0..100 range.
			base.SetDefaultValues();
			Discount = 0;
		}
		#endregion
	}
}
