/*
 * Defines the exceptions raised for failed SnappMarket calls. SnappMarketApiException records the
 * HTTP status and the raw response body, and optionally a numeric Snapp error code and message.
 * Each sealed subclass fixes that code to one SnappMarketErrorCodes constant and pairs it with the
 * matching SnappMarketCommonMessage text. The one exception is the token-expired type, which takes
 * its code from the caller. IsTokenError is derived from the stored code on each read.
 * SnappHostMismatchException sits apart and carries only a message.
 */
using System.Net;
using RENNOTIA.Framework.Messages;
using RENNOTIA.BuyAndSale.SnappMarket.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketApiException : SnappMarketException
    {
        public HttpStatusCode StatusCode { get; private set; }
        public string ResponseBody { get; private set; }
        public int SnappErrorCode { get; private set; }
        public string SnappErrorMessage { get; private set; }
        /// <summary>
        /// Recomputed on every read from SnappErrorCode. For example, 3005 gives true and 3011
        /// gives false. Objects built with the first two constructors keep code 0, so this is
        /// always false for them.
        /// </summary>
        public bool IsTokenError => SnappMarketErrorCodes.IsTokenError(SnappErrorCode);

        /// <summary>
        /// Sets only the status and the body. SnappErrorCode stays 0 and SnappErrorMessage stays
        /// null.
        /// </summary>
        public SnappMarketApiException(HttpStatusCode statusCode, string responseBody, SgMessage message)
            : base(message)
        {
            StatusCode = statusCode;
            ResponseBody = responseBody;
        }

        public SnappMarketApiException(HttpStatusCode statusCode, string responseBody, SgMessage msg, params object[] args)
            : base(msg, args)
        {
            StatusCode = statusCode;
            ResponseBody = responseBody;
        }

        /// <summary>
        /// This is the only constructor that fills the Snapp error fields. A null snappErrorMessage
        /// is stored as an empty string, so objects built here never expose null for it.
        /// </summary>
        public SnappMarketApiException(HttpStatusCode statusCode, string responseBody, int snappErrorCode, string snappErrorMessage, SgMessage msg, params object[] args)
            : base(msg, args)
        {
            StatusCode = statusCode;
            ResponseBody = responseBody;
            SnappErrorCode = snappErrorCode;
            SnappErrorMessage = snappErrorMessage ?? string.Empty;
        }
    }

    public sealed class SnappMarketOrderNotFoundException : SnappMarketApiException
    {
        /// <summary>
        /// Each sealed subclass below passes its own fixed error-code constant and message to the
        /// full constructor. Callers supply only the status, the body and the Snapp error text.
        /// </summary>
        public SnappMarketOrderNotFoundException(HttpStatusCode statusCode, string responseBody, string snappErrorMessage)
            : base(statusCode, responseBody, SnappMarketErrorCodes.OrderNotFound, snappErrorMessage, SnappMarketCommonMessage.SnappMarketOrderNotFound) { }
    }

    public sealed class SnappMarketOrderAlreadyAcceptedException : SnappMarketApiException
    {
        public SnappMarketOrderAlreadyAcceptedException(HttpStatusCode statusCode, string responseBody, string snappErrorMessage)
            : base(statusCode, responseBody, SnappMarketErrorCodes.AlreadyAccepted, snappErrorMessage, SnappMarketCommonMessage.SnappMarketOrderAlreadyAccepted) { }
    }

    public sealed class SnappMarketOrderAlreadyRejectedException : SnappMarketApiException
    {
        public SnappMarketOrderAlreadyRejectedException(HttpStatusCode statusCode, string responseBody, string snappErrorMessage)
            : base(statusCode, responseBody, SnappMarketErrorCodes.AlreadyRejected, snappErrorMessage, SnappMarketCommonMessage.SnappMarketOrderAlreadyRejected) { }
    }

    public sealed class SnappMarketInvalidActionException : SnappMarketApiException
    {
        public SnappMarketInvalidActionException(HttpStatusCode statusCode, string responseBody, string snappErrorMessage)
            : base(statusCode, responseBody, SnappMarketErrorCodes.InvalidAction, snappErrorMessage, SnappMarketCommonMessage.SnappMarketInvalidAction) { }
    }

    public sealed class SnappMarketAccessDeniedException : SnappMarketApiException
    {
        public SnappMarketAccessDeniedException(HttpStatusCode statusCode, string responseBody, string snappErrorMessage)
            : base(statusCode, responseBody, SnappMarketErrorCodes.AccessDenied, snappErrorMessage, SnappMarketCommonMessage.SnappMarketAccessDenied) { }
    }

    public sealed class SnappMarketTokenExpiredException : SnappMarketApiException
    {
        /// <summary>
        /// Unlike its siblings, this type takes the code as a parameter. IsTokenError is true only
        /// if that code falls in SnappMarketErrorCodes' token range.
        /// </summary>
        public SnappMarketTokenExpiredException(HttpStatusCode statusCode, string responseBody, int snappErrorCode, string snappErrorMessage)
            : base(statusCode, responseBody, snappErrorCode, snappErrorMessage, SnappMarketCommonMessage.SnappMarketTokenExpired) { }
    }

    /// <summary>
    /// Derives from SnappMarketException rather than SnappMarketApiException, so it has no status,
    /// body or Snapp error code.
    /// </summary>
    public sealed class SnappHostMismatchException : SnappMarketException
    {
        public SnappHostMismatchException(SgMessage msg) : base(msg) { }
        public SnappHostMismatchException(SgMessage msg, params object[] args) : base(msg, args) { }
    }
}
