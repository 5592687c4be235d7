/*
 * Loads and saves a typed dataset of order invoices with three child tables: coupons and invoice
 * items keyed to the invoice, and item replacements keyed to items. The fetch methods turn
 * constraints off and fill the invoice table first. They then fill each child table through a
 * filter built from keys already loaded in its parent table, so the order invoice, then coupon and
 * item, then replacement, is required. Constraints are turned back on at the end. Save sometimes
 * first runs a lock and license check that ends the process on any failure, then writes all four
 * tables and restores row state from a backup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using RENNOTIA.Framework;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.DAL.TableAdaptersManager;
using RENNOTIA.Framework.Numbering;
using RENNOTIA.Framework.Logging;
using System.Security.Cryptography;
using RENNOTIA.Framework.Cryptography;
using RENNOTIA.Framework.Helper;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Text;
using System.Linq;
using System.IO;
using RENNOTIA.Framework.Session;
using System.Configuration;
using RENNOTIA.Framework.Lock;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
	/// <summary>
	/// Data access object for DsSnappMarketOrderInvoice with no fields of its own; all state lives
	/// in the dataset passed in or built by each call, and adapters are requested from
	/// TableAdapterFactory on every property read.
	/// </summary>
	public class DsSnappMarketOrderInvoiceBaseDAO : IBaseDAO<DsSnappMarketOrderInvoice>
	{
		#region Table adapters

		/// <summary>
		/// Each read calls the factory anew; whether the same adapter instance comes back is up to
		/// TableAdapterFactory, so callers should not hold state on the returned object.
		/// </summary>
		protected TableAdapter<SnappMarketOrderCouponDataTable> SnappMarketOrderCouponAdapter
		{
			get
			{
				return TableAdapterFactory.GetAdapter<SnappMarketOrderCouponDataTable>();
			}
		}


		protected TableAdapter<SnappMarketOrderInvoiceDataTable> SnappMarketOrderInvoiceAdapter
		{
			get
			{
				return TableAdapterFactory.GetAdapter<SnappMarketOrderInvoiceDataTable>();
			}
		}


		protected TableAdapter<SnappMarketOrderInvoiceItemDataTable> SnappMarketOrderInvoiceItemAdapter
		{
			get
			{
				return TableAdapterFactory.GetAdapter<SnappMarketOrderInvoiceItemDataTable>();
			}
		}

		/// <summary>
		/// Replacement rows are tied to invoice item rows through the item ref column, not to
		/// invoices, so every query on this adapter is filtered by item IDs.
		/// </summary>
		protected TableAdapter<SnappMarketOrderInvoiceItemReplacementDataTable> SnappMarketOrderInvoiceItemReplacementAdapter
		{
			get
			{
				return TableAdapterFactory.GetAdapter<SnappMarketOrderInvoiceItemReplacementDataTable>();
			}
		}

		#endregion

		#region FetchById

		/// <summary>
		/// Fetch dataset and fill it with data using id of main table
		/// </summary>
		/// <param name="id">Id of main table</param>
		public DsSnappMarketOrderInvoice FetchByID(int id)
		{
			// Delegates with withChildren false, so only the invoice table is filled and the three
			// child tables stay empty.
			return FetchByID(id, false);
		}

		#endregion

		#region fetchall
		/// <summary>
		/// Fetch dataset and fill it with all data, does not involve TOP n
		/// </summary>
		public DsSnappMarketOrderInvoice FetchAll()
		{
			// Delegates with withChildren false; the returned dataset holds invoice rows only.
			return FetchAll(false);
		}
		#endregion

		#region fetchbyid

		/// <summary>
		/// Fetch dataset and fill it with data using id of main table and if desired, with all its children
		/// </summary>
		/// <param name="id">Id of main table</param>
		/// <param name="withChildren">With children or not</param>
		public virtual DsSnappMarketOrderInvoice FetchByID(int id, bool withChildren)
		{
			// One variable is reused for the three child queries; each gets a fresh FetchEffect so
			// filters do not pile up.
			FetchEffect effect = null;

			var dataset = new DsSnappMarketOrderInvoice();
			// With constraints off, tables can be filled one by one without relation checks
			// between partial loads; they are all checked together when turned back on.
			dataset.EnforceConstraints = false;
			SnappMarketOrderInvoiceAdapter.FillById(id, dataset.SnappMarketOrderInvoice);

			if (withChildren)
			{
				// The InCollectionFilter takes its values from the invoice rows just loaded,
				// matching the coupon's invoice ref column against the invoice ID column, so only
				// coupons of the fetched invoice are read.
				effect = new FetchEffect()
					.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoice, SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName, SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName));
				SnappMarketOrderCouponAdapter.FillByEffect(effect, dataset.SnappMarketOrderCoupon);

				effect = new FetchEffect()
					.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoice, SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName, SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName));
				SnappMarketOrderInvoiceItemAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItem);

				// Filters on the item table rather than the invoice table, so this must run after
				// the items are filled above, or no replacements would match.
				effect = new FetchEffect()
					.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoiceItem, SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName, SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName));
				SnappMarketOrderInvoiceItemReplacementAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItemReplacement);

			}


			// Re-enabling constraints validates the whole dataset at once; as with any DataSet,
			// rows that break a key or relation make this throw a ConstraintException.
			dataset.EnforceConstraints = true;

			return dataset;
		}
		#endregion

		#region fetchall with children

		/// <summary>
		/// Fetch dataset and fill it with all data, does not involve TOP n, and if desired, with all its children
		/// </summary>
		/// <param name="withChildren">With children or not</param>
		public virtual DsSnappMarketOrderInvoice FetchAll(bool withChildren)
		{
			// Unlike FetchByID, children are read with FillAll and no parent filter, since every
			// invoice row is loaded as well.
			var dataset = new DsSnappMarketOrderInvoice();
			dataset.EnforceConstraints = false;
			SnappMarketOrderInvoiceAdapter.FillAll(dataset.SnappMarketOrderInvoice);

			if (withChildren)
			{
				SnappMarketOrderCouponAdapter.FillAll(dataset.SnappMarketOrderCoupon);

				SnappMarketOrderInvoiceItemAdapter.FillAll(dataset.SnappMarketOrderInvoiceItem);

				SnappMarketOrderInvoiceItemReplacementAdapter.FillAll(dataset.SnappMarketOrderInvoiceItemReplacement);

			}

			dataset.EnforceConstraints = true;

			return dataset;
		}

		#endregion
		#region fetchbyeffect
		/// <summary>
		/// Fetch dataset and fill it with all data, involve TOP n, but no children in that case
		/// </summary>
		/// <param name="effect">FetchEffect containing TOP n or all</param>
		public virtual DsSnappMarketOrderInvoice FetchByEffect(FetchEffect effect)
		{
			// Only the invoice table is filled; the effect decides which rows, for example a TOP n
			// limit, and child tables are left empty.
			var dataset = new DsSnappMarketOrderInvoice();
			dataset.EnforceConstraints = false;
			SnappMarketOrderInvoiceAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoice);
			dataset.EnforceConstraints = true;

			return dataset;
		}

		#endregion

		#region FetchByEffects
		/// <summary>
		/// Fetch dataset and fill it with the main table and its children, each using its own effect if given
		/// </summary>
		/// <param name="effects">FetchEffect for each table type</param>

		public virtual DsSnappMarketOrderInvoice FetchByEffects(Dictionary<Type, FetchEffect> effects)
		{
			// Each table is looked up by its DataTable type in the dictionary; a table with no
			// entry or a null entry gets an unfiltered FetchEffect before its parent filter is
			// added.
			FetchEffect effect = null;

			var dataset = new DsSnappMarketOrderInvoice();
			dataset.EnforceConstraints = false;
			// The invoice table uses its effect only when the key is present and the value is not
			// null; otherwise all invoice rows are loaded.
			if (effects.ContainsKey(typeof(SnappMarketOrderInvoiceDataTable)) && effects[typeof(SnappMarketOrderInvoiceDataTable)] != null)
			{
				SnappMarketOrderInvoiceAdapter.FillByEffect(effects[typeof(SnappMarketOrderInvoiceDataTable)], dataset.SnappMarketOrderInvoice);
			}
			else
			{
				SnappMarketOrderInvoiceAdapter.FillAll(dataset.SnappMarketOrderInvoice);
			}

			effect = null;
			if (effects.ContainsKey(typeof(SnappMarketOrderCouponDataTable)))
				effect = effects[typeof(SnappMarketOrderCouponDataTable)];

			if (effect == null)
				effect = new FetchEffect();
			// When the caller supplied an effect, the parent filter is added onto that same
			// FetchEffect instance. For example, a dictionary holding only a coupon effect loads
			// all invoices, coupons by that effect plus the invoice ID filter, and items and
			// replacements by their parent filters alone.
			effect.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoice, SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName, SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName));
			SnappMarketOrderCouponAdapter.FillByEffect(effect, dataset.SnappMarketOrderCoupon);

			effect = null;
			if (effects.ContainsKey(typeof(SnappMarketOrderInvoiceItemDataTable)))
				effect = effects[typeof(SnappMarketOrderInvoiceItemDataTable)];

			if (effect == null)
				effect = new FetchEffect();
			effect.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoice, SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName, SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName));
			SnappMarketOrderInvoiceItemAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItem);

			effect = null;
			if (effects.ContainsKey(typeof(SnappMarketOrderInvoiceItemReplacementDataTable)))
				effect = effects[typeof(SnappMarketOrderInvoiceItemReplacementDataTable)];

			if (effect == null)
				effect = new FetchEffect();
			// Replacements are limited to the items loaded just above, which were themselves
			// limited to the loaded invoices, so each level narrows the next.
			effect.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoiceItem, SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName, SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName));
			SnappMarketOrderInvoiceItemReplacementAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItemReplacement);

			dataset.EnforceConstraints = true;

			return dataset;
		}

		#endregion
		#region fetchbyfilter
		/// <summary>
		/// Fetch dataset and fill it with the main table and its children that match the filters, no top n
		/// </summary>
		/// <param name="filters">Filter for selecting data of each table type</param>
		public virtual DsSnappMarketOrderInvoice FetchByFilter(Dictionary<Type, Filter> filters)
		{
			// Each child table's effect always starts with the parent-key filter; a filter from
			// the dictionary for that table is added to the same effect, and no TOP n is applied
			// anywhere.
			FetchEffect effect = null;

			var dataset = new DsSnappMarketOrderInvoice();
			dataset.EnforceConstraints = false;
			// With no invoice filter, every invoice row is loaded, and the children are then
			// limited only by their own filters, if any.
			if (filters.ContainsKey(typeof(SnappMarketOrderInvoiceDataTable)))
			{
				SnappMarketOrderInvoiceAdapter.FillByEffect(new FetchEffect().AddFilter(filters[typeof(SnappMarketOrderInvoiceDataTable)]), dataset.SnappMarketOrderInvoice);
			}
			else
			{
				SnappMarketOrderInvoiceAdapter.FillAll(dataset.SnappMarketOrderInvoice);
			}

			effect = new FetchEffect()
				.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoice, SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName, SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName));

			if (filters.ContainsKey(typeof(SnappMarketOrderCouponDataTable)))
				effect.AddFilter(filters[typeof(SnappMarketOrderCouponDataTable)]);

			SnappMarketOrderCouponAdapter.FillByEffect(effect, dataset.SnappMarketOrderCoupon);

			effect = new FetchEffect()
				.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoice, SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName, SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName));

			if (filters.ContainsKey(typeof(SnappMarketOrderInvoiceItemDataTable)))
				effect.AddFilter(filters[typeof(SnappMarketOrderInvoiceItemDataTable)]);

			SnappMarketOrderInvoiceItemAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItem);

			effect = new FetchEffect()
				.AddFilter(new InCollectionFilter(dataset.SnappMarketOrderInvoiceItem, SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName, SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName));

			// The replacement filter, when given, is combined with the filter on item IDs already
			// loaded, not on invoice IDs.
			if (filters.ContainsKey(typeof(SnappMarketOrderInvoiceItemReplacementDataTable)))
				effect.AddFilter(filters[typeof(SnappMarketOrderInvoiceItemReplacementDataTable)]);

			SnappMarketOrderInvoiceItemReplacementAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItemReplacement);

			dataset.EnforceConstraints = true;

			return dataset;
		}

		#endregion


		#region FillChildren
		/// <summary>
		/// Fill children of the dataset given
		/// </summary>
		/// <param name="dataset">Dataset carry the main table</param>
		public virtual void FillChildren(DsSnappMarketOrderInvoice dataset)
		{

			// Works on whatever invoice rows the dataset already holds, for example after
			// FetchByID without children. Exactly one row gives an equality filter, several rows
			// give an IN filter, and zero rows skip the query. Unlike the fetch methods,
			// EnforceConstraints is left as the caller set it.
			if (dataset.SnappMarketOrderInvoice.Count == 1)
			{
				// The parent ID is read by column name from row 0; for an invoice with ID 10 the
				// query becomes ref column equal to 10.
				FetchEffect effect = new FetchEffect().AddFilter(new SimpleFilter(SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName, SimpleFilterCondition.IsEqual, dataset.SnappMarketOrderInvoice[0][SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName]));
				SnappMarketOrderCouponAdapter.FillByEffect(effect, dataset.SnappMarketOrderCoupon);
			}
			else if (dataset.SnappMarketOrderInvoice.Count > 1)
			{
				// The IDs are boxed through Cast<object> because the filter takes an object array;
				// invoices with IDs 10, 11 and 12 give an IN filter over [10, 11, 12].
				Filter filter = new InCollectionFilter(SnappMarketOrderCouponDataTable.SnappMarketOrderInvoiceRefColumnName, (from r in dataset.SnappMarketOrderInvoice select r.SnappMarketOrderInvoiceID).Cast<object>().ToArray<object>());

				FetchEffect effect = new FetchEffect().AddFilter(filter);
				SnappMarketOrderCouponAdapter.FillByEffect(effect, dataset.SnappMarketOrderCoupon);
			}


			if (dataset.SnappMarketOrderInvoice.Count == 1)
			{
				FetchEffect effect = new FetchEffect().AddFilter(new SimpleFilter(SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName, SimpleFilterCondition.IsEqual, dataset.SnappMarketOrderInvoice[0][SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName]));
				SnappMarketOrderInvoiceItemAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItem);
			}
			else if (dataset.SnappMarketOrderInvoice.Count > 1)
			{
				Filter filter = new InCollectionFilter(SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceRefColumnName, (from r in dataset.SnappMarketOrderInvoice select r.SnappMarketOrderInvoiceID).Cast<object>().ToArray<object>());

				FetchEffect effect = new FetchEffect().AddFilter(filter);
				SnappMarketOrderInvoiceItemAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItem);
			}


			// Counts the item table after the item fill above, so items just loaded and items
			// already present both decide which replacements are read.
			if (dataset.SnappMarketOrderInvoiceItem.Count == 1)
			{
				FetchEffect effect = new FetchEffect().AddFilter(new SimpleFilter(SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName, SimpleFilterCondition.IsEqual, dataset.SnappMarketOrderInvoiceItem[0][SnappMarketOrderInvoiceItemDataTable.SnappMarketOrderInvoiceItemIDColumnName]));
				SnappMarketOrderInvoiceItemReplacementAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItemReplacement);
			}
			else if (dataset.SnappMarketOrderInvoiceItem.Count > 1)
			{
				Filter filter = new InCollectionFilter(SnappMarketOrderInvoiceItemReplacementDataTable.SnappMarketOrderInvoiceItemRefColumnName, (from r in dataset.SnappMarketOrderInvoiceItem select r.SnappMarketOrderInvoiceItemID).Cast<object>().ToArray<object>());

				FetchEffect effect = new FetchEffect().AddFilter(filter);
				SnappMarketOrderInvoiceItemReplacementAdapter.FillByEffect(effect, dataset.SnappMarketOrderInvoiceItemReplacement);
			}

		}
		#endregion
		#region Save
		public virtual void Save(DsSnappMarketOrderInvoice dataset)
		{
			// A missing or empty LockServer setting, or ".", means the lock is used locally; any
			// other value is taken as a server address for network mode.
			string lockServer = ConfigurationManager.AppSettings["LockServer"];
			bool isNetwork = !string.IsNullOrEmpty(lockServer) && lockServer != ".";


			// The lock check runs only when Save is called at a minute divisible by 5 and a second
			// divisible by 3. For example, 10:15:06 runs it, while 10:15:07 and 10:16:06 go
			// straight to saving.
			if (DateTime.Now.Minute % 5 == 0 && DateTime.Now.Second % 3 == 0)
			{
				SgLogger.LogDebug($"RgReport:RetriveInformation Started"); 
				// Detailed lock logging is written only when the session holds a LogReport entry
				// that is true.
				var isLog = SessionManager.Session.ContainsKey("LogReport") && (bool)SessionManager.Session["LogReport"];

				// A random seven-digit tag, zero-padded, that prefixes every log line of this run
				// so lines from one check can be grouped; 42 becomes " (0000042):".
				string keyCheckString = $" ({new Random().Next(9999999).ToString("0000000")}):";
				if (isLog)
				{
					SgLogger.Log($"{keyCheckString}StartCheckLock", "Lock");
					SgLogger.Log($"{keyCheckString}IsNetwork:{isNetwork}", "Lock");
				}

				// Indexed by the lock's TinyErrCode, capped at 9 by Math.Min. Entry 0 is never
				// read, because each lookup happens only after a non-zero code or uses index 7. A
				// code of 12 picks entry 9, and String.Format still receives 12 as its argument.
				var tinyErr = new Exception[] {
					null,
					new Exception(FrameworkMessages.LockNotFoundMessage.Title),
					new Exception(FrameworkMessages.InvalidUserKeyMessage.Title),
					new Exception(FrameworkMessages.LockChangedMessage.Title),
					new Exception(FrameworkMessages.WritingErrorMessage.Title),
					new Exception(FrameworkMessages.NetworkInitErrorMessage.Title),
					new Exception(FrameworkMessages.SendReceiveErrorMessage.Title),
					new Exception(FrameworkMessages.LoginPermissionMessage.Title),
					new Exception(FrameworkMessages.ActiveXListeningErrorMessage.Title),
					new Exception(FrameworkMessages.LockErrorMessage.Title)
				};

				// These values are read from the lock's data partition below and compared with the
				// license files; a field that cannot be read keeps its starting value.
				var LockKeyIV = "";
				var LockIV = "";
				var LockLicenseHash = "";
				var LockTranslate = "";
				var LockCustomerCode = "";
				var LockCert = "";
				var LockSerial = "";
				var LockVer = "";
				var LockIsView = "0";
				int licencedUserCount = 0;

				// The lock control is reached through this AxHost, which is disposed in the
				// finally block on every path that leaves the try.
				var axHost = new AxHost();
				var axTiny = axHost.AxTiny;
				try
				{

					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Connect", "Lock");
					// Network mode sets the server address before starting network init; local
					// mode only initializes. After each property access the code reads
					// TinyErrCode, and any non-zero value ends the process.
					if (isNetwork)
					{
						axTiny.ServerIP = lockServer;
						axTiny.NetWorkINIT=true;
					}
					else
					{
						axTiny.Initialize = true;
					}

					if (axTiny.TinyErrCode != 0)
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before SetPassword", "Lock");

					// The password is set after connecting and before any data is read from the
					// lock.
					axTiny.UserPassWord = "<TINY_USER_PASSWORD>";

					if (axTiny.TinyErrCode != 0)
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}

					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Show Tiny Info", "Lock");
					axTiny.ShowTinyInfo = true;
					if (axTiny.TinyErrCode != 0)
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Show Tiny Info", "Lock");
					if (isLog)
						SgLogger.Log($"{keyCheckString}After SetPassword", "Lock");
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Connect", "Lock");

					// GetUser Count
					if (isLog)
						SgLogger.Log($"{keyCheckString}LockUserCount:{axTiny.NTUser}", "Lock");

					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Read Data Partiotion", "Lock");
					var dataPartiotion = "";
					dataPartiotion = axTiny.DataPartition;
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Read Data Partiotion", "Lock");
					if (axTiny.TinyErrCode == 0)
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}Before Reading Data", "Lock");
						var dpData = dataPartiotion;
						// The first 68 characters hold two base64 strings: 44 for a key and 24 for
						// an IV. Later, these decrypt the .License file.
						if (dpData.Length >= 68)
						{
							LockKeyIV = dpData.Substring(0, 44);
							LockIV = dpData.Substring(44, 24);
						}

						// The remainder after 68 characters is decrypted with Key2 and IV2 into a
						// fixed-width record; a partition of exactly 68 characters leaves every
						// record field empty.
						if (dpData.Length > 68)
						{
							var part = dpData.Substring(68);
							var dec = CryptographyAlgorithm.DecryptTextFromBase64String(part, CryptographyAlgorithm.Key2, CryptographyAlgorithm.IV2);

							// Record layout: 0–1 version (blank becomes "00"), 2–8 customer code,
							// 9–16 translate, 17–24 license hash, 25–36 serial, 37 view flag, 38
							// onward cert. Each field is read only if the text is long enough. A
							// 30-character record sets the first four fields and leaves the serial
							// empty.
							if (dec.Length >= 2)
							{
								LockVer = dec.Substring(0, 2);
								if (LockVer.Trim() == string.Empty)
									LockVer = "00";
							}

							if (dec.Length >= 9)
								LockCustomerCode = dec.Substring(2, 7);

							if (dec.Length >= 17)
								LockTranslate = dec.Substring(9, 8);

							if (dec.Length >= 25)
								LockLicenseHash = dec.Substring(17, 8);

							if (dec.Length >= 37)
								LockSerial = dec.Substring(25, 12);

							if (dec.Length >= 38)
								LockIsView = dec.Substring(37, 1);

							if (dec.Length >= 38)
								LockCert = dec.Substring(38);
							// The view flag is stored in the session only when the partition had a
							// record after the first 68 characters.
							SessionManager.Session["LockIsView"] = LockIsView;
						}
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Reading Data", "Lock");
					}
					else
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}

					// Get Special ID
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Get Special ID", "Lock");

					var specialID = axTiny.SpecialID;
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Get Special ID {specialID}", "Lock");

					if (axTiny.TinyErrCode == 0)
					{
						// The lock's special ID must equal this fixed literal exactly, or the
						// process ends.
						if (specialID != "2841330183932448")
						{
							ExitOnLockError(keyCheckString, FrameworkMessages.LockSpecialIDErrorMessage.Title);
							return;
						}
					}
					else
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}

					// GetUser Count
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Get User Count", "Lock");
					// This step only confirms that reading the user count succeeds; the value is
					// not compared with anything.
					var userNT = axTiny.NTUser.ToString();
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Get User Count", "Lock");

					if (axTiny.TinyErrCode != 0)
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}

					// Get serial
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Get Serial Number", "Lock");
					// Dashes are stripped from the serial the lock reports before it is compared
					// with the 12-character serial from the record.
					var LockSerialCurrent = axTiny.SerialNumber.Replace("-", "");
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Get Serial Number LK:{LockSerialCurrent},LC:{LockSerial}", "Lock");
					if (axTiny.TinyErrCode == 0)
					{
						if (LockSerialCurrent != LockSerial)
						{
							ExitOnLockError(keyCheckString, FrameworkMessages.LockSerialErrorMessage.Title);
							return;
						}
					}
					else
					{
						ExitOnLockError(keyCheckString, String.Format(tinyErr[Math.Min((int)axTiny.TinyErrCode, 9)].Message, (int)axTiny.TinyErrCode));
						return;
					}

					// Get Ocx hash code
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Get OCX", "Lock");

					var crc = new Crc32();
					var executionpath = new DirectoryInfo(EnvironmentHelper.ExecutionPath);
					// The file name depends on process bitness. Only the execution directory is
					// searched, and the first match is hashed.
					var ocxFile = executionpath.GetFiles(Environment.Is64BitProcess ? "Tinyx64.ocx" : "Tiny.ocx", SearchOption.TopDirectoryOnly);
					string ocxFilePath = "";
					var ocxCurrentHash = "";
					if (ocxFile.Length > 0)
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Find tiny File", "Lock");
						ocxFilePath = ocxFile[0].FullName;
						ocxCurrentHash = crc.CalculateHashCode(ocxFilePath);

						if (isLog)
							SgLogger.Log($"{keyCheckString}After Get OCX LK:{LockTranslate},LC:{ocxCurrentHash}", "Lock");
						// The CRC32 of the file on disk must match one of two fixed literals.
						if (ocxCurrentHash != "2c58629e" && ocxCurrentHash != "9f8b4295")
						{
							ExitOnLockError(keyCheckString, FrameworkMessages.OCXhashErrorMessage.Title);
							return;
						}
					}
					else
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Find tiny- No tiny File", "Lock");
						ExitOnLockError(keyCheckString, FrameworkMessages.TinyOcxNotfound.Title);
						return;
					}
					// The process modules are also searched so that the control actually loaded is
					// hashed as well. If several modules match, the last one in the list is used,
					// and none found ends the process.
					string path = "";
					Process currentProc = Process.GetCurrentProcess();
					var modules = currentProc.Modules.OfType<ProcessModule>();
					foreach (var m in modules)
						if (m.FileName.ToLower().Contains("tiny.ocx") || m.FileName.ToLower().Contains("tinyx64.ocx"))
							path = m.FileName;

					if (string.IsNullOrEmpty(path))
					{
						ExitOnLockError(keyCheckString, FrameworkMessages.OCXhashErrorMessage.Title);
						return;
					}

					ocxCurrentHash = crc.CalculateHashCode(path);
					if (isLog)
						SgLogger.Log($"{keyCheckString}After Get OCX LK:{LockTranslate},LC:{ocxCurrentHash}", "Lock");
					if (ocxCurrentHash != "2c58629e" && ocxCurrentHash != "9f8b4295")
					{
						ExitOnLockError(keyCheckString, FrameworkMessages.OCXhashErrorMessage.Title);
						return;
					}

					// Find License File
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Find License", "Lock");
					var liCurrent = "";
					executionpath = new DirectoryInfo(EnvironmentHelper.ExecutionPath);
					// The first *.Dat file returned is decrypted with Key and IV. The CRC32 of its
					// UTF-8 text must equal the license hash from the lock record.
					var filesDet = executionpath.GetFiles("*.Dat", SearchOption.TopDirectoryOnly);
					string licenseFilePath = "";
					string license = "";
					string customerCode = "";
					if (filesDet.Length > 0)
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Find License", "Lock");
						if (isLog)
							SgLogger.Log($"{keyCheckString}Before Decrypt License", "Lock");
						licenseFilePath = filesDet[0].FullName;
						license = CryptographyAlgorithm.DecryptTextFromFile(licenseFilePath, CryptographyAlgorithm.Key, CryptographyAlgorithm.IV);
						var mem = new MemoryStream(Encoding.UTF8.GetBytes(license), false);
						liCurrent = crc.CalculateHashCode(mem);
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Decrypt License LK:{LockLicenseHash},LC:{liCurrent}", "Lock");

						// If an earlier step in this session stored a LicenseHash, the current
						// file must still hash to that same value. This method reads the entry but
						// never writes it.
						if (SessionManager.Session.ContainsKey("LicenseHash"))
						{
							var oldLicenseHashValue = SessionManager.Session["LicenseHash"].ToString();
							if (liCurrent != oldLicenseHashValue)
							{
								if (isLog)
									SgLogger.Log($"{keyCheckString}After Check Oild License", "Lock");
								ExitOnLockError(keyCheckString, FrameworkMessages.LicenseFileIsChanged.Title);
								return;
							}
						}
					}
					else
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Find License- No license File", "Lock");
						ExitOnLockError(keyCheckString, FrameworkMessages.NoLicenseErrorMessage.Title);
						return;
					}
					if (LockLicenseHash != liCurrent)
					{
						ExitOnLockError(keyCheckString, FrameworkMessages.LicenseErrorMessage.Title);
						return;
					}

					// Customer Code
					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Get Customer Code", "Lock");
					// The seven characters after the marker are taken as the customer code. The
					// text `<Customer Code="1234567"` yields "1234567". If the marker is absent,
					// this check is skipped, and fewer than seven remaining characters make
					// Substring throw out of Save.
					var customerCodeOpen = "<Customer Code=\"";
					var customerCodeIndex = license.IndexOf(customerCodeOpen);
					if (customerCodeIndex != -1)
					{
						customerCode = license.Substring(customerCodeIndex + customerCodeOpen.Length, 7);
						if (LockCustomerCode != customerCode)
						{
							ExitOnLockError(keyCheckString, FrameworkMessages.CustomerCodeErrorMessage.Title);
							return;
						}
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Get Customer Code LK:{LockCustomerCode},LC:{customerCode}", "Lock");
					}

					// Validate LicenseValidation
					filesDet = executionpath.GetFiles("*.License", SearchOption.TopDirectoryOnly);
					// The .License file is decrypted with the key and IV read from the lock
					// partition, decoded from base64, so it only opens with the matching lock.
					string licenseFilePath2 = "";
					string license2 = "";
					string customerCode2 = "";
					XElement decodedInfo = null;
					if (filesDet.Length > 0)
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Find License", "Lock");

						if (isLog)
							SgLogger.Log($"{keyCheckString}Before Decrypt License", "Lock");
						licenseFilePath2 = filesDet[0].FullName;
						license2 = CryptographyAlgorithm.DecryptTextFromFile(licenseFilePath2, Convert.FromBase64String(LockKeyIV), Convert.FromBase64String(LockIV));
						var mem = new MemoryStream(Encoding.UTF8.GetBytes(license2), false);

						/* -- Step 1 Check Valid Licence -- */

						var publicKey = "<RSAKeyValue><Modulus>xmVFTaCKNo8nheF9CLY6U/WqieNbv38182b0yJ06W13Vu4lgTVRWeVGQsJN1uRsDK1/IYpjM/qh1/xi5DLKDBc5JJR0XyZiVgnCV9DFh06XsfzAMmGmgiY2XMmAm/JWznSfmbeZvnm29Y6DPNwwlhnDm8Us1mWUAGY3inue6AvhFUjX5YrTOKLDf32zdI9z0xk1BVHwh6LqReHVqSRW7SwFt10rH9WQNSEa+Us1VmyDTTIMvh0GF74VgWBSchygt2nWnez1BeBiwIlq4D0hCuUVdTToUOo9qPEe8OasejHncIQVimk6JOYRLrGd9CmhW10/fNuAtTTtRRzwnlQFowQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

						// The fixed RSA public key given as XML is used only to verify the license
						// signature.
						var rsaProvider = new RSACryptoServiceProvider();
						rsaProvider.FromXmlString(publicKey);

						var licenseSignature = String.Empty;
						// The decrypted text must parse as XML, and its Signature element must be
						// present; without that element, the process ends.
						decodedInfo = XElement.Parse(license2);
						var sign = decodedInfo.Element("Signature");
						licenseSignature = sign?.Value;


						if (licenseSignature != null)
						{
							if (isLog)
								SgLogger.Log($"{keyCheckString}After Get signature:{licenseSignature}", "Lock");
						}
						else
						{
							// missing signature means the input xml is invalid
							ExitOnLockError(keyCheckString, FrameworkMessages.LicenseFileMustbeUpdated.Title);
							return;
						}


						// The signature element is removed and the XML is serialized again before
						// verifying. The text is normalized by replacing line breaks with " \t ",
						// trimming, and removing "unknown". It is then checked with SHA1 against
						// the base64 signature. Changing these steps would make existing signed
						// files fail to verify.
						sign.Remove();
						// reserialize after signature is removed to get exact copy of data that was signed
						license2 = decodedInfo.ToString();
						var informationSign = license2.Replace("\r\n", " \t ").Replace("\n\r", " \t ").Trim().Replace("unknown", string.Empty);
						var textInformation = Encoding.UTF8.GetBytes(informationSign);

						var isSigned = rsaProvider.VerifyData(textInformation, new SHA1CryptoServiceProvider(), Convert.FromBase64String(licenseSignature));
						if (!isSigned)
						{
							ExitOnLockError(keyCheckString, FrameworkMessages.LicenseFileIsNotValid.Title);
							return;
						}
					}
					else
					{
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Find License- No license File", "Lock");
						ExitOnLockError(keyCheckString, FrameworkMessages.NoLicenseErrorMessage.Title);
						return;
					}


					/* -- Step 2 Check CustomerCode -- */


					if (isLog)
						SgLogger.Log($"{keyCheckString}Before Get Customer Code", "Lock");
					// The second customer check reads the reserialized XML without the signature,
					// and like the first, it is skipped when the marker is missing.
					customerCodeOpen = "<Customer Code=\"";
					customerCodeIndex = license2.IndexOf(customerCodeOpen);
					if (customerCodeIndex != -1)
					{
						customerCode2 = license2.Substring(customerCodeIndex + customerCodeOpen.Length, 7);
						if (LockCustomerCode != customerCode2)
						{
							ExitOnLockError(keyCheckString, FrameworkMessages.CustomerCodeErrorMessage.Title);
							return;
						}
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Get Customer Code LK:{LockCustomerCode},LC:{customerCode2}", "Lock");
					}

					/* -- Step 3 Check User Count -- */
					string licenceDataCount = decodedInfo.Element("Customer")?.Attribute("UserCount")?.Value;

					// The licensed user count comes from the Customer element's UserCount
					// attribute; a missing or non-numeric value gives 1, while "5" gives 5.
					if (!int.TryParse(licenceDataCount, out licencedUserCount))
					{
						licencedUserCount = 1;
					}

					// Only network mode compares users online with the licensed count. For
					// example, 6 online against 5 licensed shows message 7 and ends the process.
					if (isNetwork)
					{
						var usersOnline = axTiny.OnLineUsers;
						if (isLog)
							SgLogger.Log($"{keyCheckString}After Get Online Users : {usersOnline} and LockUsers: {licencedUserCount}", "Lock");

						if (usersOnline > licencedUserCount)
						{
							if (isLog)
								SgLogger.Log($"{keyCheckString}After Error 7 Got", "Lock");

							ExitOnLockError(keyCheckString, String.Format(tinyErr[7].Message, 7));
							return;
						}
					}

					// Reached only when every check passed; the customer code and lock version are
					// stored in the session for other code to read.
					SessionManager.Session["CustomerCode"] = LockCustomerCode;
					SessionManager.Session["LockVersion"] = LockVer;

					// Each successful check sets CreationDate of the Admin row in Fmk.[user] to
					// the database's current time.
					DatabaseHelper.ExecuteNoneQueryCommand("update Fmk.[user] set CreationDate = getdate() where UserName = 'Admin'");

					if (isLog)
						SgLogger.Log($"{keyCheckString}End CheckLock", "Lock");

				}
				finally
				{

					// In network mode, network init is turned off if it is still on; otherwise the
					// control is disconnected. Local mode only disposes the host.
					if (isNetwork&&axTiny.NetWorkINIT)
					{
						axTiny.NetWorkINIT=false;
					}
					else if(isNetwork)
					{
						axTiny.DisconnectFromTinyHID();
					}
				
					// Clean up
					((IDisposable)axHost).Dispose();
				}
				SgLogger.LogDebug($"RgReport:RetriveInformation Finished");
			}

			// The row state is captured before numbering and saving, so a failure can roll the
			// dataset back to how the caller passed it in.
			var backup = dataset.GetStateBackup();
			try
			{
				// Numbering runs before any table is written. The tables are then saved in order:
				// invoices, then coupons and items, then replacements.
				NumberingService.HandlePreSaveOperation(dataset);
				SnappMarketOrderInvoiceAdapter.Save(dataset.SnappMarketOrderInvoice,false);
				SnappMarketOrderCouponAdapter.Save(dataset.SnappMarketOrderCoupon,false);
				SnappMarketOrderInvoiceItemAdapter.Save(dataset.SnappMarketOrderInvoiceItem,false);
				SnappMarketOrderInvoiceItemReplacementAdapter.Save(dataset.SnappMarketOrderInvoiceItemReplacement,false);
			}
			catch(Exception ex)
			{
				// On failure, row versions are restored and the original exception is rethrown
				// with its stack intact.
				dataset.RestoreVersionsState(backup);
				throw;
			}
			finally
			{
				// Runs after both success and failure, restoring the added-row state from the same
				// backup.
				dataset.RestoreAddedState(backup);
			}
		}

		/// <summary>
		/// In an interactive session the message is shown in a box; otherwise it is logged with the
		/// run's tag. Either way, the current process is then killed.
		/// </summary>
		private static void ExitOnLockError(string keyCheckString, string message)
		{
			if (Environment.UserInteractive)
				MessageBox.Show(message);
			else
				SgLogger.LogGeneral(keyCheckString + message);
			Process.GetCurrentProcess().Kill();
		}

		#endregion

		#region AcceptChanges

		public virtual void AcceptChanges(DsSnappMarketOrderInvoice dataset)
		{
			// Plain DataSet.AcceptChanges: every row becomes Unchanged and deleted rows are
			// dropped, so a later Save finds nothing pending.
			dataset.AcceptChanges();
		}

		#endregion


		public void DeleteById(int id)
		{
			// Only the invoice row is deleted through its adapter; this method sends nothing for
			// coupons, items or replacements.
			SnappMarketOrderInvoiceAdapter.DeleteById(id);


		}

		public void DeleteById(int id, int version)
		{
			// Passes the version along with the ID, so the adapter can tie the delete to that
			// version of the row.
			SnappMarketOrderInvoiceAdapter.DeleteById(id, version);
		}
	}
}
