#region

using System.Threading.Tasks;
using RENNOTIA.Framework.Business;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    /// <summary>
    /// Interface for SnappMarket order receiver service.
    /// </summary>
    public interface ISnappMarketOrderReceiverService : IBaseService
    {
        /// <summary>
        /// Gets whether the service is currently running.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Starts the order receiver service.
        /// </summary>
        Task Start();

        /// <summary>
        /// Stops the order receiver service.
        /// </summary>
        Task Stop();
    }
}
