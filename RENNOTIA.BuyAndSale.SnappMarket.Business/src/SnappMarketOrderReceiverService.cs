/*
 * Thin business-service facade over the shared SnappMarketOrderReceiver: starting, stopping and
 * the running flag are all delegated to that single instance.
 */
using System.Threading.Tasks;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Business;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
	// ===============================================================
	public sealed class SnappMarketOrderReceiverService : BaseService, ISnappMarketOrderReceiverService
	{
		#region  Fields  ------------------------------------------------------
		/// <summary>
		/// Every instance of this service shares one receiver, so starting or stopping through any
		/// instance affects them all.
		/// </summary>
		private readonly SnappMarketOrderReceiver _inner = SnappMarketOrderReceiver.Instance;
		#endregion
		#region  Properties  --------------------------------------------------
		// -----------------------------------------------------------
		public bool IsRunning
		{
			get { return _inner.IsRunning; }
		}
		#endregion
		#region  Methods  -----------------------------------------------------
		// -----------------------------------------------------------
		public Task Start()
		{
			return _inner.Start();
		}
		// -----------------------------------------------------------
		public Task Stop()
		{
			return _inner.Stop();
		}
		#endregion
	}
}
