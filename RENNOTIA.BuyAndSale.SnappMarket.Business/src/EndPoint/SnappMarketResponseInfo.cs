/*
 * Shapes an error reply: a status flag, one coded error with its message, and an optional
 * dictionary of error strings keyed by string.
 */
using System.Collections.Generic;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint
{
    public class SnappMarketErrorResponse
    {
        public bool Status { get; set; }
        public SnappMarketErrorInfo Error { get; set; }
        public Dictionary<string, string> Errors { get; set; }
    }

    public class SnappMarketErrorInfo
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
