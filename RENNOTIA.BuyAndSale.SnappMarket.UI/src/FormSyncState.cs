namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    /// <summary>
    /// State of the item sync screen: rows loaded from the database wait for the marketplace's
    /// info before they can be edited and sent.
    /// </summary>
    public enum FormSyncState
    {
        WaitingForSnappInfo,
        ReadyForSync
    }
}
