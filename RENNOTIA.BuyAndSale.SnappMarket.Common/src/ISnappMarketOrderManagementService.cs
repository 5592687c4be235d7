/*
 * Service contract for acting on SnappMarket orders: acknowledge, pick, accept, reject with a
 * decline reason, list decline reasons and ping. Accept and reject return a flag plus an out
 * message.
 */
#region

using System.Collections.Generic;
using System.Threading.Tasks;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.Messages;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public interface ISnappMarketOrderManagementService : IBaseService
    {
        Task<bool> AckOrderAsync(string orderCode);
        bool PickOrder(int id);
        bool AcceptOrder(DsSnappMarketOrderInvoice dsSnappMarketOrderInvoice, out SgMessage textMessage);
        bool RejectOrder(DsSnappMarketOrderInvoice dsSnappMarketOrderInvoice, int declineReasonId, out SgMessage textMessage);
        List<SnappMarketOrderDeclineReason> GetDeclineReasons();
        Task<bool> SendPingAsync();
    }
}
