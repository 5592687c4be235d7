/*
 * Exposes the process-wide NotificationService singleton through the proxy interface, so every
 * proxy instance hands back the same service.
 */
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public sealed class NotificationServiceProxy : BaseService, INotificationServiceProxy
    {
        public NotificationServiceProxy()
        {
           
        }

        public INotificationService NotificationService => RENNOTIA.BuyAndSale.SnappMarket.Business.NotificationService.Instance;
    }
}
