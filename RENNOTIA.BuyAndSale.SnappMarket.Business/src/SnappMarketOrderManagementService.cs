/*
 * Exposes SnappMarket order actions by pairing the shared SnappMarketClientApi instance with the
 * invoice business layer. Pick, accept and reject share one pattern. Each validates the invoice
 * dataset against the target state, blocks on the remote call, and updates and saves the local
 * state only once the remote side has succeeded. An "already accepted" or "already rejected" reply
 * from the remote side counts as success and comes with an informational message. Decline reasons,
 * acknowledgement and the ping report are thin pass-throughs to the client API.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Messages;
using RENNOTIA.Framework.Service;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
	// ===============================================================
	public sealed class SnappMarketOrderManagementService : BaseService, ISnappMarketOrderManagementService
	{
		#region  Fields  ------------------------------------------------------
		private readonly SnappMarketClientApi _clientApi;
		private ISnappMarketOrderInvoiceBusiness _snappMarketOrderInvoiceBusiness;
		#endregion
		#region  Properties  --------------------------------------------------
		/// <summary>
		/// The invoice business object is created through ServiceFactory on first access and reused
		/// after that.
		/// </summary>
		private ISnappMarketOrderInvoiceBusiness SnappMarketOrderInvoiceBusiness => _snappMarketOrderInvoiceBusiness ?? (_snappMarketOrderInvoiceBusiness = ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>());
		#endregion
		#region  Constructors  -----------------------------------------------
		public SnappMarketOrderManagementService()
		{
			// Every instance of this service shares the same client API singleton.
			_clientApi = SnappMarketClientApi.Instance;
		}
		#endregion
		#region ISnappMarketOrderManagementService Interface  -----------------
		// -----------------------------------------------------------
		public async Task<bool> AckOrderAsync(string orderCode)
		{
			// No cancellation is offered; the remote result is returned as is.
			return await _clientApi.AckOrder(orderCode, CancellationToken.None)
				.ConfigureAwait(false);
		}
		// -----------------------------------------------------------
		public List<SnappMarketOrderDeclineReason> GetDeclineReasons()
		{
			var result = new List<SnappMarketOrderDeclineReason>();
			// Blocks on the asynchronous call; each DTO is converted one to one, so an empty
			// remote list gives an empty result.
			var dtos = _clientApi.GetDeclineReasons(CancellationToken.None)
				.GetAwaiter()
				.GetResult();

			foreach (var dto in dtos)
			{
				result.Add(dto.ToSnappMarketOrderDeclineReason());
			}

			return result;
		}
		// -----------------------------------------------------------
		public async Task<bool> SendPingAsync()
		{
			var apiPing = 0;
			var brPing = 0;

			// The hosts are those of the configured API and broker (SnappMarketClientApi settings).
			// One Ping object serves both hosts, so the two sends are awaited one after the other,
			// never overlapping.
			using (var ping = new System.Net.NetworkInformation.Ping())
			{
				try
				{
					var apiReply = await ping.SendPingAsync(_clientApi.ApiHost, 3000).ConfigureAwait(false);
					if (apiReply != null && apiReply.Status == System.Net.NetworkInformation.IPStatus.Success)
					{
						// An unreachable host, a non-success status or an exception leaves that
						// value at 0, with a 3000 ms limit per ping. Example: the API replies in
						// 42 ms and the broker times out, so (42, 0) is reported.
						apiPing = (int)apiReply.RoundtripTime;
					}
				}
				catch
				{
					apiPing = 0;
				}

				try
				{
					var brReply = await ping.SendPingAsync(_clientApi.BrokerUri.Host, 3000).ConfigureAwait(false);
					if (brReply != null && brReply.Status == System.Net.NetworkInformation.IPStatus.Success)
					{
						brPing = (int)brReply.RoundtripTime;
					}
				}
				catch
				{
					brPing = 0;
				}
			}

			return await _clientApi.SendPingAsync(apiPing, brPing, CancellationToken.None)
				.ConfigureAwait(false);
		}
		// -----------------------------------------------------------
		public bool PickOrder(int id)
		{
			// The fetched dataset is used by its first invoice row, so FetchByID is expected to
			// return the row for this id.
			var ds = SnappMarketOrderInvoiceBusiness.FetchByID(id);
			SnappMarketOrderInvoiceBusiness.Validate(ds, SnappMarketOrderInvoiceState.Picked);

			var invoice = ds.SnappMarketOrderInvoice[0];
			var result = _clientApi.PickOrder(invoice.Code, CancellationToken.None)
				.GetAwaiter()
				.GetResult();
			// A false remote result leaves the local invoice untouched, so the state is saved only
			// after the remote pick succeeds.
			if (!result)
			{
				return false;
			}

			invoice.State = SnappMarketOrderInvoiceState.Picked;
			SnappMarketOrderInvoiceBusiness.Save(ds);

			return true;
		}
		// -----------------------------------------------------------
		public bool AcceptOrder(DsSnappMarketOrderInvoice dsSnappMarketOrderInvoice, out SgMessage textMessage)
		{
			textMessage = null;
			SnappMarketOrderInvoiceBusiness.Validate(dsSnappMarketOrderInvoice, SnappMarketOrderInvoiceState.Accepted);
			var invoice = dsSnappMarketOrderInvoice.SnappMarketOrderInvoice[0];

			try
			{
				// Packing price and delta are always sent as 0, and delivery and rider pickup
				// times default to 0 when they are not set locally.
				var result = _clientApi.AcceptOrder(
					invoice.Code,
					new SnappMarketOrderAcceptRequest { PackingPrice = 0, Delta = 0, DeliveryTime = invoice.AcceptDeliveryTime ?? 0, RiderPickupTime = invoice.RiderPickupTime ?? 0 },
					CancellationToken.None)
					.GetAwaiter()
					.GetResult();
				if (!result)
				{
					return false;
				}
			}
			catch (SnappMarketOrderAlreadyAcceptedException)
			{
				// The remote order is already accepted. The locally entered times are cleared,
				// since they were not what the remote side accepted, and the invoice is still
				// marked Accepted. Other exceptions propagate without any local change.
				invoice.AcceptDeliveryTime = null;
				invoice.RiderPickupTime = null;
				invoice.State = SnappMarketOrderInvoiceState.Accepted;
				SnappMarketOrderInvoiceBusiness.Save(dsSnappMarketOrderInvoice);
				textMessage = SnappMarketCommonMessage.SnappMarketOrderAlreadyAccepted;
				return true;
			}

			invoice.State = SnappMarketOrderInvoiceState.Accepted;
			SnappMarketOrderInvoiceBusiness.Save(dsSnappMarketOrderInvoice);

			return true;
		}
		// -----------------------------------------------------------
		public bool RejectOrder(DsSnappMarketOrderInvoice dsSnappMarketOrderInvoice, int declineReasonId, out SgMessage textMessage)
		{
			textMessage = null;
			SnappMarketOrderInvoiceBusiness.Validate(dsSnappMarketOrderInvoice, SnappMarketOrderInvoiceState.Rejected);
			var invoice = dsSnappMarketOrderInvoice.SnappMarketOrderInvoice[0];
			var request = new SnappMarketOrderRejectRequest
			{
				Comment = invoice.DeclineDescription,
				ReasonId = declineReasonId
			};

			var nonExistentProducts = new List<SnapNonExistentProductDto>();
			// Deleted and detached rows are skipped because reading the current values of a
			// deleted DataRow throws. Each remaining replacement becomes one product entry with a
			// single suggested barcode.
			foreach (var replacement in dsSnappMarketOrderInvoice.SnappMarketOrderInvoiceItemReplacement
				.Where(r => r.RowState != System.Data.DataRowState.Deleted &&
					r.RowState != System.Data.DataRowState.Detached))
			{
				nonExistentProducts.Add(new SnapNonExistentProductDto
				{
					Barcode = replacement.OriginalBarcode,
					SuggestedProductBarcodes = new List<string> { replacement.ReplacementBarcode }
				});
			}

			// The list is attached only when it has entries, so a rejection without replacements
			// leaves NonExistentProducts unset.
			if (nonExistentProducts.Count > 0)
			{
				request.NonExistentProducts = nonExistentProducts;
			}

			try
			{
				var result = _clientApi.RejectOrder(invoice.Code, request, CancellationToken.None)
					.GetAwaiter()
					.GetResult();
				if (!result)
				{
					return false;
				}
			}
			catch (SnappMarketOrderAlreadyRejectedException)
			{
				invoice.DeclineDescription = null;
				// The decline reason column is set to DBNull through the indexer, clearing it
				// along with the description before the Rejected state is saved.
				invoice[SnappMarketOrderInvoiceDataTable.DeclineReasonColumnName] = Convert.DBNull;
				invoice.State = SnappMarketOrderInvoiceState.Rejected;
				SnappMarketOrderInvoiceBusiness.Save(dsSnappMarketOrderInvoice);
				textMessage = SnappMarketCommonMessage.SnappMarketOrderAlreadyRejected;
				return true;
			}

			invoice.State = SnappMarketOrderInvoiceState.Rejected;
			SnappMarketOrderInvoiceBusiness.Save(dsSnappMarketOrderInvoice);

			return true;
		}
		#endregion
	}
}
