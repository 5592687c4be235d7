/*
 * Service contract that checks SnappMarket credentials for a vendor code.
 */
#region

using RENNOTIA.Framework.Business;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public interface ISnappMarketAuthService : IBaseService
    {
        bool TestConection(string vendorCode, string clientSecret);
    }
}
