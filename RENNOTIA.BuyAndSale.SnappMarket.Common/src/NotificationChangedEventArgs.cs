/*
 * Immutable arguments for a notification count change, set once through the constructor.
 * SingleEntityId is nullable, so a notification can carry a count without pointing at one entity.
 */
using System;
using System.Drawing;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class NotificationChangedEventArgs : EventArgs
    {
        public string NotificationKey { get; }
        public Type EntityType { get; }
        public int Count { get; }
        public int? SingleEntityId { get; }
        public string Message { get; }
        public Image NotificationImage { get; }

        public NotificationChangedEventArgs(string notificationKey, Type entityType, int count, int? singleEntityId, string message, Image notificationImage)
        {
            NotificationKey = notificationKey;
            EntityType = entityType;
            Count = count;
            SingleEntityId = singleEntityId;
            Message = message;
            NotificationImage = notificationImage;
        }
    }
}
