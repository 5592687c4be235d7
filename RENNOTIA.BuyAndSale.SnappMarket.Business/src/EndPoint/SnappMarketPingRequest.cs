/*
 * Holds the two integer ping values ApiPing and BrPing as one request.
 */
namespace RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint
{
    public class SnappMarketPingRequest
    {
        public int ApiPing { get; set; }

        public int BrPing { get; set; }
    }
}
