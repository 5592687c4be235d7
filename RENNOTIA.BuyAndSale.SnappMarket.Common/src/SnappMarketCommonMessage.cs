/*
 * Registers six bilingual messages, each under a fixed key string, and exposes one static getter
 * per message. Each getter looks its key up in MessageService.Messages. Every SgMessage receives
 * its key again as the first argument, followed by two language texts. A key must therefore be
 * spelled identically in InitMessages and in its getter. Renaming one side alone breaks the
 * pairing.
 */
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Utils;
using RENNOTIA.Framework.Messages;

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketCommonMessage : BaseComponentMessages
    {
        /// <summary>
        /// Each Add uses the same string as both the dictionary key and the SgMessage's own key.
        /// </summary>
        public override void InitMessages()
        {
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderNotFound",
                new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderNotFound", "سفارش در اسنپ\u200Cماركت يافت نشد.", "Order was not found in SnappMarket."));
            // The already-accepted and already-rejected texts tell the user that the local order
            // status was updated to match the remote status. They do not describe a failure.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderAlreadyAccepted",
                new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderAlreadyAccepted", "وضعيت سفارش بر اساس وضعيت اسنپ\u200Cماركت، تأييد و در دشت به\u200Cروزرساني شد", "Order status was updated in Dasht to Accepted based on SnappMarket status."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderAlreadyRejected",
                new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderAlreadyRejected", "وضعيت سفارش بر اساس وضعيت اسنپ\u200Cماركت، رد و در دشت به\u200Cروزرساني شد", "Order status was updated in Dasht to Rejected based on SnappMarket status."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketInvalidAction",
                new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketInvalidAction", "عمليات نامعتبر است.", "Invalid action."));
            // This text asks the user to try again after the session expired.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketTokenExpired",
                new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketTokenExpired", "نشست اسنپ\u200Cماركت منقضي شده است؛ لطفاً مجدداً تلاش كنيد.", "SnappMarket session has expired; please try again."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketAccessDenied",
                new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketAccessDenied", "خطاي دسترسي به اسنپ\u200Cماركت.", "SnappMarket access denied."));
        }

        /// <summary>
        /// These getters do not cache anything. Every access performs a fresh lookup by key.
        /// </summary>
        public static SgMessage SnappMarketOrderNotFound
        {
            get { return MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderNotFound"]; }
        }

        public static SgMessage SnappMarketOrderAlreadyAccepted
        {
            get { return MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderAlreadyAccepted"]; }
        }

        public static SgMessage SnappMarketOrderAlreadyRejected
        {
            get { return MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketOrderAlreadyRejected"]; }
        }

        public static SgMessage SnappMarketInvalidAction
        {
            get { return MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketInvalidAction"]; }
        }

        public static SgMessage SnappMarketTokenExpired
        {
            get { return MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketTokenExpired"]; }
        }

        public static SgMessage SnappMarketAccessDenied
        {
            get { return MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Common.SnappMarketAccessDenied"]; }
        }
    }
}
