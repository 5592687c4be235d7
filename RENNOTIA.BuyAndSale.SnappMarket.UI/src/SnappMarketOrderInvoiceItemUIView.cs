/*
 * Lists the invoice item rows of a caller-supplied typed dataset for a data-table UI view.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.UI;
using RENNOTIA.BuyAndSale.SnappMarket.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    internal class SnappMarketOrderInvoiceItemUIView : DataTableUIView<DsSnappMarketOrderInvoice, SnappMarketOrderInvoiceItemDataTable, SnappMarketOrderInvoiceItemRow>
    {
        /// <summary>
        /// Read again on each GetList call, so later row changes appear in the next list.
        /// </summary>
        private readonly DsSnappMarketOrderInvoice _ds;

        public SnappMarketOrderInvoiceItemUIView(DsSnappMarketOrderInvoice ds)
        {
            _ds = ds;
        }

        public override List<SnappMarketOrderInvoiceItemRow> GetList()
        {
            var dt = _ds.SnappMarketOrderInvoiceItem;
            // Builds a new list on each call, holding the same row objects rather than copies.
            return dt.Rows.Cast<SnappMarketOrderInvoiceItemRow>().ToList();
        }
    }
}
