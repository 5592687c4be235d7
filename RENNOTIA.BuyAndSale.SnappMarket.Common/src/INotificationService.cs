/*
 * Contract for a notification hub that announces per-key count changes and clears, and turns open
 * requests into UI events for one entity form or an entity list; the proxy exposes the hub as a
 * service.
 */
using System;
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public interface INotificationService
    {
        event EventHandler<NotificationChangedEventArgs> NotificationChanged;
        event EventHandler<string> NotificationCleared;
        event EventHandler<OpenEntityFormRequestedEventArgs> OpenEntityFormRequested;
        event EventHandler<OpenEntityListRequestedEventArgs> OpenEntityListRequested;

        void OpenSingleEntity(string key, Type entityType, int entityId);
        void OpenEntityList(string key, Type entityType);
        void Clear(string notificationKey);
        void ClearAll();
    }

    public interface INotificationServiceProxy : IBaseService
    {
        INotificationService NotificationService { get; }
    }
}
