/*
 * Defines the SnappMarket business component's bilingual message catalog. InitMessages fills the
 * inherited Messages collection with one SgMessage per key, and each SgMessage pairs the same full
 * key with a Persian text and an English text. A static property per key reads that entry back
 * through MessageService.Messages. The entries cover order status checks, barcode rules, invoice
 * conflicts, request failures, configuration errors and new-order notices. A few entries carry a
 * {0} placeholder that callers fill in, and some are short setting labels meant to sit inside
 * another message. Adding a message therefore means adding both an Add call and a property, with
 * one identical key string in each.
 */
using RENNOTIA.Framework.Messages;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    /// <summary>
    /// Message catalog for this component. Each entry holds a Persian text and an English text
    /// under one full key.
    /// </summary>
    public class SnappMarketBusinessMessage : BaseComponentMessages
    {
        /// <summary>
        /// Each key string appears three times: as the dictionary key, inside SgMessage, and in the
        /// matching property below. All three must stay identical or the property lookup misses.
        /// </summary>
        public override void InitMessages()
        {
            // Carries no placeholder, like most entries here, so it can be shown exactly as stored
            // without any arguments.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.OrderCodeIsEmpty", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.OrderCodeIsEmpty", "كد سفارش خالي است.", "Order Code is Empty"));
            // The English text allows a single status, Received. The accept message below allows
            // Received or Picked, so the pick and accept checks admit different sets of statuses.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.PickIsOnlyAvailableForOrdersInTheReceivedStatus", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.PickIsOnlyAvailableForOrdersInTheReceivedStatus", "عمليات شروع پيگيري فقط براي سفارش‌هاي در وضعيت دريافت ‌شده امكان‌پذير است.", "pick is only available for orders in the Received status"));
            // Both language texts name the allowed statuses in their wording. If the statuses that
            // permit accepting change, the wording must be edited in both texts.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.AcceptIsOnlyAvailableForOrdersInTheReceivedOrPickedStatus", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.AcceptIsOnlyAvailableForOrdersInTheReceivedOrPickedStatus", "عمليات تاييد فقط براي سفارش‌هاي در وضعيت دريافت ‌شده يا درحال پيگيري امكان‌پذير است.", "Accept Is Only Available For Orders In The Received Or Picked Status."));
            // Unlike the pick and accept messages, this one lists excluded statuses rather than
            // allowed ones. Its English text names Rejected, Canceled and Awaiting Payment.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.CannotPerformRejectOnRejectedOrCanceledOrAwaitingPaymentOrders", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.CannotPerformRejectOnRejectedOrCanceledOrAwaitingPaymentOrders", "عمليات رد براي سفارش‌هاي رد شده، نيازمند تماس و در انتظار پرداخت امكان‌پذير نيست.", "Cannot perform Reject on Rejected, Canceled, or Awaiting Payment orders."));
            // Names neither the action nor the status, so the same text reads correctly whatever
            // action was refused.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.ActionCannotBePerformedOnCurrentStatus", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.ActionCannotBePerformedOnCurrentStatus", "امكان انجام اين عمليات در وضعيت فعلي وجود ندارد.", "Action Cannot Be Performed On Current Status."));
            // The wording implies that several orders can share one code and that only the newest
            // of them may be acted on.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.ActionIsOnlyAvailableForTheLatestOrderOfThisCode", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.ActionIsOnlyAvailableForTheLatestOrderOfThisCode", "امكان انجام عمليات روي اين سفارش وجود ندارد. براي اين سفارش يك سفارش اصلاحي جديد ثبت شده است.", "Action Is Only Available For The Latest Order Of This Code."));
            // {0} receives the sale invoice number. Both language texts must keep the placeholder
            // so either one formats with the same argument.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SaleInvoiceAlreadyIssuedForSnappOrder", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SaleInvoiceAlreadyIssuedForSnappOrder", "براي اين سفارش آنلابن قبلا فاكتور فروش با شماره {0} صادر شده است.", "A sale invoice with number {0} has already been issued for this Snapp order."));
            // {0} is the invoice number issued for this order or for another order sharing its
            // code. Both texts must keep the placeholder.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.CannotRejectOrderBecauseSaleInvoiceAlreadyIssued", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.CannotRejectOrderBecauseSaleInvoiceAlreadyIssued", "امكان رد سفارش وجود ندارد زيرا براي اين سفارش (يا سفارشي با همان كد) قبلا فاكتور فروش با شماره {0} صادر شده است.", "Cannot reject this order because a sale invoice with number {0} has already been issued for it or for an order with the same code."));
            // Covers a barcode that repeats among original barcodes. The next entry covers the
            // other case of the same rule.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.DuplicateOriginalBarcodeIsNotAllowed", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.DuplicateOriginalBarcodeIsNotAllowed", "باركد تكراري مجاز نيست.", "Duplicate original barcode is not allowed."));
            // Together with the entry above, this keeps each barcode value in a single role. A
            // value may not appear twice as an original, nor appear both as an original and as a
            // replacement.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.BarcodeCannotBeBothOriginalAndReplacementBarcode", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.BarcodeCannotBeBothOriginalAndReplacementBarcode", "يك باركد نمي‌تواند هم‌زمان به‌عنوان باركد و باركد جايگزين استفاده شود.", "A barcode cannot be both an original and a replacement barcode."));
            // Ties invoice operations to the status of the latest order the invoice is based on.
            // This is the same latest-order idea as
            // ActionIsOnlyAvailableForTheLatestOrderOfThisCode, applied from the invoice side.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice", "با توجه به وضعيت آخرين سفارش مبناي اين فاكتور، انجام اين عمليات امكان‌پذير نيست.", "This operation cannot be completed due to the current status of the latest order associated with this invoice."));
            // The English text ties the block to the computer running the code rather than to an
            // order or user. The two language texts differ in length and need not match word for
            // word.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketOperationsAreBlockedOnThisMachine", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketOperationsAreBlockedOnThisMachine", "اين كامپيوتر مجاز به دريافت سفارش از اسنپ‌ماركت نيست. در تنظيمات سفارش آنلاين، نام كامپيوتر مربوط به دريافت سفارش را مشخص كنيد.", "SnappMarket operations are blocked on this machine."));
            // Has no placeholder, so it suits a failure where no reason text is available to show.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketRequestFailed", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketRequestFailed", "مشكل در برقراري ارتباط با اسنپ‌ماركت", "Snapp request failed."));
            // {0} carries the failure reason, placed on its own line after the \n.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketRequestFailedReason", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketRequestFailedReason", "عمليات انجام نشد \n {0}", "Snapp request failed.\n{0}"));
            // The wording checks the current date, not a document date, and has no placeholder, so
            // the date itself never appears in the message.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.TheCurrentDateDoesNotFallWithinAnyFiscalPeriod", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.TheCurrentDateDoesNotFallWithinAnyFiscalPeriod", "تاريخ جاري در هيچ دوره مالي قرار ندارد.", "The current date does not fall within any fiscal period."));
            // The key says PartyRef while both texts speak of the invoice party. The setting it
            // compares against is the one the SnappParty label below names.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketPartyRefMustMatchDefaultSetting", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketPartyRefMustMatchDefaultSetting", "اين فاكتور بر مبناي سفارش آنلاين صادر شده است. طرف حساب فاكتور فروش بايد با طرف حساب انتخاب شده در تنظيمات اسنپ‌ماركت يكسان باشد.", "Sale invoice party must match the default SnappMarket party setting."));
            // {0} receives the name of the configuration entry that is unset or invalid.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.OnlineGroceryConfigurationIsNotValid", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.OnlineGroceryConfigurationIsNotValid", "{0} در تنظيمات سفارش آنلاين وارد نشده يا معتبر نيست.", "{0} in Online grocery configuration is not set or invalid."));
            // Unlike the entries above, these are short labels rather than errors, suitable as the
            // {0} of OnlineGroceryConfigurationIsNotValid.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.PackingService", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.PackingService", "خدمت بسته بندي سفارش", "Packing Service"));
            // The second of five labels. Like the others, it has no placeholder of its own and is
            // meant to be formatted into another message rather than shown alone.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.DeliveryService", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.DeliveryService", "خدمت پيك سفارش", "Delivery Service"));
            // The key is spelled SnapMarket with a single p. The property reading it uses the same
            // spelling, so rename both together or neither.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnapMarketSalesType", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnapMarketSalesType", "نوع فروش به اسنپ‌ماركت", "Snap Market Sales Type"));
            // Labels the stock setting used for sales to SnappMarket, for use in the configuration
            // error above.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappStock", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappStock", "انبار فروش به اسنپ‌ماركت", "Snapp Stock"));
            // Names the same party setting that SnappMarketPartyRefMustMatchDefaultSetting checks.
            // That setting can therefore be reported as missing through this label, or as
            // mismatched through that message.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappParty", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappParty", "طرف حساب فروش اسنپ‌ماركت", "Snapp Party"));
            // {0} receives the order code.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.NewSnappMarketOrderReceived", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.NewSnappMarketOrderReceived", "سفارش {0} از اسنپ‌ماركت دريافت شد.", "SnappMarket order {0} received."));
            // Plural counterpart of the message above. It has no placeholder, so it can describe
            // any number of orders without listing their codes. The pair fits the one-versus-many
            // split NotificationService.RaiseChanged makes between Message and MultipleMessage.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.NewSnappMarketOrdersReceived", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.NewSnappMarketOrdersReceived", "سفارش‌هاي جديد از اسنپ‌ماركت دريافت شد.", "New SnappMarket orders received."));
            // Worded as a temporary condition with advice to retry later, so a too-many-requests
            // reply can be shown apart from the general SnappMarketRequestFailed text.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketTooManyRequests", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketTooManyRequests", "اسنپ‌ماركت به دليل تعداد زياد درخواست‌ها، موقتاً امكان دريافت درخواست جديد را ندارد. لطفاً پس از مدتي دوباره تلاش كنيد.", "SnappMarket is temporarily unavailable due to too many requests. Please try again later."));
        }

        /// <summary>
        /// Each property looks its key up on every access instead of caching it. It therefore
        /// depends on InitMessages having registered that key with MessageService first.
        /// </summary>
        public static SgMessage OrderCodeIsEmpty { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.OrderCodeIsEmpty"]; }
        /// <summary>
        /// Every property in this class is static and get-only, so callers reach a message without
        /// creating an instance of the class.
        /// </summary>
        public static SgMessage PickIsOnlyAvailableForOrdersInTheReceivedStatus { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.PickIsOnlyAvailableForOrdersInTheReceivedStatus"]; }
        /// <summary>
        /// The property name copies the last segment of its key. Renaming either one without the
        /// other breaks nothing at compile time, but the lookup then uses whatever string is
        /// written here.
        /// </summary>
        public static SgMessage AcceptIsOnlyAvailableForOrdersInTheReceivedOrPickedStatus { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.AcceptIsOnlyAvailableForOrdersInTheReceivedOrPickedStatus"]; }
        /// <summary>
        /// The key string here is typed separately from the one in InitMessages, so a typo in
        /// either copy only surfaces when this getter runs.
        /// </summary>
        public static SgMessage CannotPerformRejectOnRejectedOrCanceledOrAwaitingPaymentOrders { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.CannotPerformRejectOnRejectedOrCanceledOrAwaitingPaymentOrders"]; }
        /// <summary>
        /// Returns the generic status message. The more specific status messages above are separate
        /// entries with their own keys.
        /// </summary>
        public static SgMessage ActionCannotBePerformedOnCurrentStatus { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.ActionCannotBePerformedOnCurrentStatus"]; }
        /// <summary>
        /// Pairs with
        /// ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice,
        /// which applies the latest-order rule from the invoice side.
        /// </summary>
        public static SgMessage ActionIsOnlyAvailableForTheLatestOrderOfThisCode { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.ActionIsOnlyAvailableForTheLatestOrderOfThisCode"]; }
        /// <summary>
        /// The returned message still needs the invoice number substituted for {0} before it is
        /// shown.
        /// </summary>
        public static SgMessage SaleInvoiceAlreadyIssuedForSnappOrder { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SaleInvoiceAlreadyIssuedForSnappOrder"]; }
        /// <summary>
        /// The caller supplies the invoice number for {0} before display, as with the property
        /// above.
        /// </summary>
        public static SgMessage CannotRejectOrderBecauseSaleInvoiceAlreadyIssued { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.CannotRejectOrderBecauseSaleInvoiceAlreadyIssued"]; }
        /// <summary>
        /// Returned message has no placeholder and can be shown as is.
        /// </summary>
        public static SgMessage DuplicateOriginalBarcodeIsNotAllowed { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.DuplicateOriginalBarcodeIsNotAllowed"]; }
        public static SgMessage BarcodeCannotBeBothOriginalAndReplacementBarcode { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.BarcodeCannotBeBothOriginalAndReplacementBarcode"]; }
        /// <summary>
        /// The longest key in the catalog. It is spelled out in full three times, so every copy
        /// must be kept identical when edited.
        /// </summary>
        public static SgMessage ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.ThisOperationCannotBeCompletedDueToTheCurrentStatusOfTheLatestOrderAssociatedWithThisInvoice"]; }
        /// <summary>
        /// Returns a message with no arguments. The machine name is not inserted into the text.
        /// </summary>
        public static SgMessage SnappMarketOperationsAreBlockedOnThisMachine { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketOperationsAreBlockedOnThisMachine"]; }
        /// <summary>
        /// Returns the reasonless failure text. It takes no arguments.
        /// </summary>
        public static SgMessage SnappMarketRequestFailed { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketRequestFailed"]; }
        /// <summary>
        /// Substitute the reason for {0}; SnappMarketRequestFailed is the variant without a reason.
        /// </summary>
        public static SgMessage SnappMarketRequestFailedReason { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketRequestFailedReason"]; }
        /// <summary>
        /// Fixed text with no arguments. The current date is not included in it.
        /// </summary>
        public static SgMessage TheCurrentDateDoesNotFallWithinAnyFiscalPeriod { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.TheCurrentDateDoesNotFallWithinAnyFiscalPeriod"]; }
        /// <summary>
        /// Fixed text. The expected party is not named in it, so a caller wanting to show that
        /// party must add it separately.
        /// </summary>
        public static SgMessage SnappMarketPartyRefMustMatchDefaultSetting { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketPartyRefMustMatchDefaultSetting"]; }
        /// <summary>
        /// Pair this with one of the label messages below to name the offending setting.
        /// </summary>
        public static SgMessage OnlineGroceryConfigurationIsNotValid { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.OnlineGroceryConfigurationIsNotValid"]; }
        /// <summary>
        /// Label message, normally used as the argument to OnlineGroceryConfigurationIsNotValid
        /// rather than displayed alone.
        /// </summary>
        public static SgMessage PackingService { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.PackingService"]; }
        /// <summary>
        /// Label message, used the same way as PackingService.
        /// </summary>
        public static SgMessage DeliveryService { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.DeliveryService"]; }
        /// <summary>
        /// The single-p key must match the Messages.Add entry exactly.
        /// </summary>
        public static SgMessage SnapMarketSalesType { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnapMarketSalesType"]; }
        /// <summary>
        /// Label for the SnappMarket stock setting.
        /// </summary>
        public static SgMessage SnappStock { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappStock"]; }
        /// <summary>
        /// Label for the SnappMarket party setting.
        /// </summary>
        public static SgMessage SnappParty { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappParty"]; }
        /// <summary>
        /// The caller fills {0} with the order code before showing it. Use
        /// NewSnappMarketOrdersReceived when more than one order is reported.
        /// </summary>
        public static SgMessage NewSnappMarketOrderReceived { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.NewSnappMarketOrderReceived"]; }
        /// <summary>
        /// Takes no arguments, so it needs no order codes.
        /// </summary>
        public static SgMessage NewSnappMarketOrdersReceived { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.NewSnappMarketOrdersReceived"]; }
        /// <summary>
        /// Fixed text with no placeholder. It carries no retry delay, only advice to try again
        /// later.
        /// </summary>
        public static SgMessage SnappMarketTooManyRequests { get => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.Business.SnappMarketTooManyRequests"]; }

    }
}
