/*
 * Base exception for this module. Both constructors forward the message, and any arguments,
 * unchanged to SgException.
 */
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Messages;
namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketException : SgException
    {
        public SnappMarketException(SgMessage message) : base(message) { }

        public SnappMarketException(SgMessage msg, params object[] args) : base(msg, args) { }
    }
}
