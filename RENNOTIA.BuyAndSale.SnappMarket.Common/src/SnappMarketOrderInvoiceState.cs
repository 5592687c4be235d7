namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// Values are neither contiguous nor in workflow order, so states must not be compared by size.
    /// </summary>
    public enum SnappMarketOrderInvoiceState
    {
        Sent = 56,
        Resent = 714,
        AckReceived = 61,
        Picked = 713,
        Accepted = 42,
        Rejected = 51,
        Canceled = 54,
        AwaitingCustomerPayment = 71,

        // Names the Business part uses: the same state as a member above, or, where the web API
        // has no such status, a value that no status code uses.
        Reject = Rejected,
        Received = AckReceived,
        WaitingForConfirmation = -1,
        FinalPicked = -2,
        Pack = -3,
        Sending = -4
    }
}
