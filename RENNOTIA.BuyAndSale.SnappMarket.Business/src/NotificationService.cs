/*
 * Collects entity notifications raised through AppNotificationEvents into one process-wide
 * instance, grouped by notification key, and tells listeners when a group changes or is cleared.
 * The private constructor subscribes to the app-wide event, so storing begins only when Instance
 * is first read, and anything raised earlier is not kept. Each incoming notification is
 * deduplicated by entity type, id and key, then RaiseChanged sends a summary of its group. Opening
 * a single entity or a list raises a request event and then clears that key. One static lock
 * guards both creation of the instance and the dictionary.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BuyAndSale.InvoiceManagement.Common.Services;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Messages;
using System.Linq;
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public sealed class NotificationService : INotificationService
    {
        private static NotificationService _instance;
        public static NotificationService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NotificationService();
                        }
                    }
                }

                return _instance;
            }
        }


        /// <summary>
        /// Maps each notification key to its entries in arrival order; the first entry supplies
        /// type, messages and image for the summary in RaiseChanged. Only read or changed while
        /// _instanceLock is held.
        /// </summary>
        private readonly Dictionary<string, List<EntityNotificationEventArgs>> _notifications = new Dictionary<string, List<EntityNotificationEventArgs>>();

        private NotificationService()
        {
            AppNotificationEvents.NotificationRaised += OnNotificationRaised;
        }

        private void OnNotificationRaised(object sender, EntityNotificationEventArgs e)
        {
            // A null argument is dropped without raising any event.
            if (e == null)
                return;
            lock (_instanceLock)
            {
                if (!_notifications.ContainsKey(e.NotificationKey))
                    _notifications[e.NotificationKey] = new List<EntityNotificationEventArgs>();

                var notifList = _notifications[e.NotificationKey];
                // A repeat of the same entity under the same key is not stored again, but
                // NotificationChanged still fires below with the unchanged count.
                if (!notifList.Any(x =>
                        x.EntityType == e.EntityType &&
                        x.EntityId == e.EntityId &&
                        x.NotificationKey == e.NotificationKey))
                {
                    notifList.Add(e);
                }

                // NotificationChanged handlers run while the shared lock is held.
                RaiseChanged(e.NotificationKey);
            }
        }

        /// <summary>
        /// Assumes the key exists with at least one entry; OnNotificationRaised guarantees this by
        /// adding first. With one entry the id and single Message are sent; with more entries the id
        /// is null and MultipleMessage is used.
        /// </summary>
        private void RaiseChanged(string notificationKey)
        {
            var notif = _notifications[notificationKey];
            var count = notif.Count;
            var first = notif[0];

            // Example: key K holding entity ids 5 then 7 gives count 2, a null id and the first
            // entry's MultipleMessage; holding only id 5 it gives id 5 and that entry's Message.
            NotificationChanged?.Invoke(
                this,
                new NotificationChangedEventArgs(
                    notificationKey,
                    first.EntityType,
                    count,
                    count == 1 ? (int?)first.EntityId : null,
                    count == 1 ? first.Message : first.MultipleMessage,
                    first.NotificationImage
                )
            );
        }

        public void OpenSingleEntity(string key, Type type, int id)
        {
            OpenEntityFormRequested?.Invoke(this, new OpenEntityFormRequestedEventArgs(type, id));
            // Handlers receive the open request before NotificationCleared fires for the same key.
            Clear(key);
        }

        public void OpenEntityList(string key, Type type)
        {
            OpenEntityListRequested?.Invoke(this, new OpenEntityListRequestedEventArgs(type));
            Clear(key);
        }

        /// <summary>
        /// Static, so it exists before the first read of Instance; the same lock also guards the
        /// dictionary in every method that changes it.
        /// </summary>
        private static readonly object _instanceLock = new object();

        public void Clear(string notificationKey)
        {
            lock (_instanceLock)
            {
                if (_notifications.ContainsKey(notificationKey))
                    _notifications.Remove(notificationKey);
                // Raised even when the key had no stored entries.
                NotificationCleared?.Invoke(this, notificationKey);
            }
        }

        public void ClearAll()
        {
            lock (_instanceLock)
            {
                _notifications.Clear();
                // A null key tells NotificationCleared handlers that every group was removed.
                NotificationCleared?.Invoke(this, null);
            }
        }

        public event EventHandler<NotificationChangedEventArgs> NotificationChanged;
        public event EventHandler<string> NotificationCleared;
        public event EventHandler<OpenEntityFormRequestedEventArgs> OpenEntityFormRequested;
        public event EventHandler<OpenEntityListRequestedEventArgs> OpenEntityListRequested;
    }
}
