/*
 * Mutable payload for one notification about an entity. Its setters let
 * AppNotificationEvents.Raise fill in a missing key, code and creation time before subscribers see
 * it.
 */
using System;
using System.Drawing;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class EntityNotificationEventArgs : EventArgs
    {
        public string NotificationKey { get; set; }

        public Type EntityType { get; set; }

        public int EntityId { get; set; }

        public string EntityCode { get; set; }

        public string EntityTitle { get; set; }

        public string Message { get; set; }

        public string MultipleMessage { get; set; }

        public DateTime CreatedAt { get; set; }

        public object Payload { get; set; }

        public Image NotificationImage { get; set; }
    }
}
