/*
 * Reads and writes the item-sync table through the framework's table adapter. Each fetch fills a
 * brand-new dataset with constraints turned off during the fill. Save runs the numbering service's
 * pre-save step first, then the adapter save. If the adapter fails, Save rolls the row versions
 * back and rethrows.
 */
using System;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.DAL.TableAdaptersManager;
using RENNOTIA.Framework.Numbering;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
	/// <summary>
	/// Loads and saves the item-sync dataset, which has a single table.
	/// </summary>
	public class DsSnappMarketItemSyncBaseDAO : IBaseDAO<DsSnappMarketItemSync>
	{
		/// <summary>
		/// Asked from TableAdapterFactory on every access; the DAO keeps no adapter of its own.
		/// </summary>
		protected TableAdapter<SnappMarketItemSyncDataTable> SnappMarketItemSyncAdapter
		{
			get
			{
				return TableAdapterFactory.GetAdapter<SnappMarketItemSyncDataTable>();
			}
		}

		/// <summary>
		/// The short overloads pass false for withChildren; the longer overloads never read that
		/// flag, as there are no child tables.
		/// </summary>
		public DsSnappMarketItemSync FetchByID(int id)
		{
			return FetchByID(id, false);
		}

		public DsSnappMarketItemSync FetchAll()
		{
			return FetchAll(false);
		}

		public virtual DsSnappMarketItemSync FetchByID(int id, bool withChildren)
		{
			var dataset = new DsSnappMarketItemSync();
			// Turning constraints off lets the fill skip row-by-row checks. Setting them back to
			// true checks the whole table and throws a ConstraintException if the loaded rows
			// break a constraint.
			dataset.EnforceConstraints = false;
			SnappMarketItemSyncAdapter.FillById(id, dataset.SnappMarketItemSync);
			dataset.EnforceConstraints = true;
			return dataset;
		}

		public virtual DsSnappMarketItemSync FetchAll(bool withChildren)
		{
			var dataset = new DsSnappMarketItemSync();
			dataset.EnforceConstraints = false;
			SnappMarketItemSyncAdapter.FillAll(dataset.SnappMarketItemSync);
			dataset.EnforceConstraints = true;
			return dataset;
		}

		public virtual DsSnappMarketItemSync FetchByEffect(FetchEffect effect)
		{
			var dataset = new DsSnappMarketItemSync();
			dataset.EnforceConstraints = false;
			SnappMarketItemSyncAdapter.FillByEffect(effect, dataset.SnappMarketItemSync);
			dataset.EnforceConstraints = true;
			return dataset;
		}

		public virtual void Save(DsSnappMarketItemSync dataset)
		{
			// Taken before the numbering step touches anything, so a failed save can put the row
			// states back.
			var backup = dataset.GetStateBackup();
			try
			{
				NumberingService.HandlePreSaveOperation(dataset);
				SnappMarketItemSyncAdapter.Save(dataset.SnappMarketItemSync, false);
			}
			catch (Exception)
			{
				// Undoes the changed row versions, then rethrows the original exception unchanged.
				dataset.RestoreVersionsState(backup);
				throw;
			}
			finally
			{
				// Runs after both success and failure; on failure it runs after the version
				// restore.
				dataset.RestoreAddedState(backup);
			}
		}

		/// <summary>
		/// Marks added and modified rows Unchanged and removes deleted rows, so the next Save has
		/// nothing pending from these rows.
		/// </summary>
		public virtual void AcceptChanges(DsSnappMarketItemSync dataset)
		{
			dataset.AcceptChanges();
		}
	}
}
