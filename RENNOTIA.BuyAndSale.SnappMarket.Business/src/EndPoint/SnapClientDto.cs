/*
 * Plain data holder of six settable string properties, with no logic, validation or defaults of
 * its own.
 */
namespace RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint
{
    public class SnapClientDto
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Scope { get; set; }
        public string GrantType { get; set; }
    }
}
