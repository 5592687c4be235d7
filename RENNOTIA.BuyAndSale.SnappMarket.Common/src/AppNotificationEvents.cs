/*
 * Process-wide static event hub: Raise fills in missing defaults on the arguments and then invokes
 * every NotificationRaised subscriber with a null sender.
 */
using System;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public static class AppNotificationEvents
    {
        public static event EventHandler<EntityNotificationEventArgs> NotificationRaised;

        public static void Raise(EntityNotificationEventArgs args)
        {
            // Normalize edits the given instance in place, so the caller's object also carries the
            // defaults afterwards.
            args = Normalize(args);
            NotificationRaised?.Invoke(null, args);
        }

        private static EntityNotificationEventArgs Normalize(EntityNotificationEventArgs e)
        {
            if (e == null)
                e = new EntityNotificationEventArgs();

            if (string.IsNullOrEmpty(e.NotificationKey))
                e.NotificationKey = "UNKNOWN";

            if (string.IsNullOrEmpty(e.EntityCode))
                e.EntityCode = "UNKNOWN";

            // An unset default(DateTime) gets the local clock time, not UTC.
            if (e.CreatedAt == default(DateTime))
                e.CreatedAt = DateTime.Now;

            return e;
        }
    }
}
