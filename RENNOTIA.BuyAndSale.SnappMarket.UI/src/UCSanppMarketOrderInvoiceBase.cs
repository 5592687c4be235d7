/*
 * Closes EntityBasePanel over the invoice dataset and ISnappMarketOrderInvoiceBusiness types,
 * adding no members of its own; each of its three constructors passes its arguments unchanged to
 * the matching base constructor.
 */
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Controls.Panels;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    public class UCSanppMarketOrderInvoiceBase : EntityBasePanel<DsSnappMarketOrderInvoice, ISnappMarketOrderInvoiceBusiness>
    {
        public UCSanppMarketOrderInvoiceBase() : base()
        {
        }
        public UCSanppMarketOrderInvoiceBase(int id, bool readOnly) : base(id, readOnly)
        {
        }
        public UCSanppMarketOrderInvoiceBase(DsSnappMarketOrderInvoice dataset, bool readOnly) : base(dataset, readOnly)
        {
        }
    }
}
