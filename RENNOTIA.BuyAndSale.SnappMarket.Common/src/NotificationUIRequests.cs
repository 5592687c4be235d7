/*
 * Immutable arguments for the two UI requests a notification can trigger: open one entity's form,
 * identified by type and id, or open the list for an entity type.
 */
using System;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class OpenEntityFormRequestedEventArgs : EventArgs
    {
        public Type EntityType { get; }
        public int EntityId { get; }

        public OpenEntityFormRequestedEventArgs(Type entityType, int entityId)
        {
            EntityType = entityType;
            EntityId = entityId;
        }
    }

    public class OpenEntityListRequestedEventArgs : EventArgs
    {
        public Type EntityType { get; }

        public OpenEntityListRequestedEventArgs(Type entityType)
        {
            EntityType = entityType;
        }
    }
}
