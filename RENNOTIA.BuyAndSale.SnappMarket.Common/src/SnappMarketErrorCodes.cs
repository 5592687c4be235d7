/*
 * Named numeric error codes used by the exception subclasses, plus an inclusive range of
 * token-error codes.
 */
using RENNOTIA.Framework.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public static class SnappMarketErrorCodes
    {
        public const int OrderNotFound = 1023;
        public const int AlreadyAccepted = 1059;
        public const int AlreadyRejected = 1060;
        public const int InvalidAction = 1066;
        public const int AccessDenied = 503;
        public const int TokenErrorMin = 3001;
        public const int TokenErrorMax = 3010;

        /// <summary>
        /// Both bounds are inclusive: 3001 and 3010 count as token errors, while 3000 and 3011 do
        /// not.
        /// </summary>
        public static bool IsTokenError(int code) => code >= TokenErrorMin && code <= TokenErrorMax;
    }
}
