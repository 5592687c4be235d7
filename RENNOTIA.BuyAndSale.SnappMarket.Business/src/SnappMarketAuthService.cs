/*
 * Checks SnappMarket credentials by passing the vendor code and client secret straight to the
 * shared SnappMarketClientApi instance and returning its boolean result.
 */
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public sealed class SnappMarketAuthService : BaseService, ISnappMarketAuthService
    {
        private readonly SnappMarketClientApi _inner = SnappMarketClientApi.Instance;

        public SnappMarketAuthService()
        {
          
        }

        public bool TestConection(string vendorCode, string clientSecret)
        {
            return this._inner.TestConection(vendorCode, clientSecret);
        }
    }
}
