/*
 * Business contract for SnappMarket order datasets. It covers loading child rows, validating
 * status transitions and finding the latest version by code. It also guards against duplicate sale
 * invoices and builds a sale invoice from an order, reporting barcodes that have no local item.
 */
#region

using System;
using System.Collections.Generic;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Eventing;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
	public interface ISnappMarketOrderInvoiceBusiness : IBaseBusiness<DsSnappMarketOrderInvoice>
	{

		void FillChildern(DsSnappMarketOrderInvoice dsSnappMarketOrderInvoice);

		void Validate(DsSnappMarketOrderInvoice dataset, SnappMarketOrderInvoiceState toStatus);

		DsSnappMarketOrderInvoice FindLatestByCode(string code);

		bool IsTransitionAllowed(SnappMarketOrderInvoiceState fromStatus, SnappMarketOrderInvoiceState toStatus);

		Dictionary<int, int> FindLatestVersionByCode(DateTime from, DateTime to);

		/// <summary>
		/// The attribute ties this method to the sale invoice business's BeforeSavingEntity event,
		/// so it runs before a sale invoice is saved.
		/// </summary>
		[BusinessEventHandler(typeof(ISaleInvoiceBusiness), "BeforeSavingEntity")]
		void CheckRelatedSnappMarketOrderInvoiceBeforeSavingSaleInvoice(
			object sender, EntityEventArgs<DsSaleInvoice> e);

		void EnsureNoDuplicateSnappSaleInvoice(string code, int? excludeSaleInvoiceId = null);

		void EnsureNoSaleInvoiceForSameCode(string code);

		DsSaleInvoice CreateSaleInvoiceFromSnappOrder(
			DsSnappMarketOrderInvoice Dsorder, out List<string> notFoundBarcodes);
	}
}
