/*
 * Registers the SnappMarket UI texts, each under a dotted key with a Persian text and an English
 * text, and exposes each one as a static property that reads it back from MessageService.Messages
 * by the same key. InitMessages fills the base class's Messages collection, but the properties
 * never touch that collection. They therefore depend on the registered entries having reached
 * MessageService.Messages before any property is read. Two texts are format templates with
 * numbered slots, and the rest are fixed sentences.
 */
using RENNOTIA.Framework.Messages;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    /// <summary>
    /// Each message lives in two places, an Add call in InitMessages and a getter below, so adding
    /// a message means adding both with the same key string.
    /// </summary>
    public class SnappMarketUIMessage : BaseComponentMessages
    {
        /// <summary>
        /// Each Add passes the key twice, once as the collection key and once as the SgMessage's
        /// own key, and keeping them equal lets the entry and the message agree on its identity.
        /// Calling this twice on the same instance would add every key again, so what happens then
        /// depends on how Messages treats a repeated key.
        /// </summary>
        public override void InitMessages()
        {
            // SgMessage arguments come in the order key, Persian text, English text, and swapping
            // the last two would put each text in the other's slot.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.PleaseEnterTheSellerCodeAndSecretKey", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.PleaseEnterTheSellerCodeAndSecretKey", "لطفا كد فروشنده و كليد محرمانه را وارد كنيد.", "Please enter the seller code and secret key"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.ConnectedToTheSnappMarketServerSuccessfully", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.ConnectedToTheSnappMarketServerSuccessfully", "ارتباط با سرور اسنپ‌ماركت با موفقيت برقرار شد.", "Connected to the Snapp Market server successfully"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.VendorCodeOrSecretKeyIsInvalid", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.VendorCodeOrSecretKeyIsInvalid", "ممكن است اتصال به اينترنت، شناسه‌ فروشگاه يا كليد محرمانه نامعتبر باشد. اتصال به اينترنت را بررسي كنيد، اطلاعات را مجدد وارد و تست كنيد.", "The internet connection, vendor code or secret key may be invalid. Check the internet connection, re-enter the information and test again."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.OrderAcceptedSuccessfully", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.OrderAcceptedSuccessfully", "سفارش با موفقيت پذيرفته شد.", "The Order Accepted Successfully"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.OrderPickedSuccessfully", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.OrderPickedSuccessfully", "پيگيري سفارش با موفقيت آغاز شد.", "The Order Picked Successfully"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.OrderRejectedSuccessfully", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.OrderRejectedSuccessfully", "سفارش با موفقيت رد شد.", "The order rejected successfully"));
            // A template with one slot: {0} takes the list of order items that had no match, and
            // the newline before it puts that list on its own line below the heading in both
            // languages.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappOrderItemsNotFoundByBarcode", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappOrderItemsNotFoundByBarcode", "اقلام زير در سيستم يافت نشد:\n{0}", "The following order items were not found in the system:\n{0}"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarket", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarket", "اسنپ‌ماركت", "Snapp Market"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.OnlienOrderService", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.OnlienOrderService", "سرويس سفارش آنلاين", "Onlien Order Service"));
            // This text takes no arguments, so any list of duplicates has to be appended to it
            // rather than formatted into it.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.HasDuplicateItemAndUnit", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.HasDuplicateItemAndUnit", "كالا هاي زير داراي واحد سنجش تكراري هستند. موارد تكراري را حذف كنيد:", "The items below are duplicate please delete duplication."));
            // Two slots, item first and code second. With composite formatting, the arguments Milk
            // and 1001 give "Item Milk with code 1001", and passing only one argument leaves {1}
            // without a value.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.ItemAndCode", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.ItemAndCode", "كالا {0} با كد {1}", "Item {0} with code {1}"));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.SetDeafaultStock", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.SetDeafaultStock", "ابتدا انبار پيشفرض فروشگاه آنلاين را در تنظيمات وارد كنيد.", "Set default stock in settings first"));
            // A fixed sentence with no slots, like every entry except
            // SnappOrderItemsNotFoundByBarcode and ItemAndCode.
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarketCredentialsCanOnlyBeEditedOnOrderReceiverHost", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarketCredentialsCanOnlyBeEditedOnOrderReceiverHost", "كد فروشگاه و كليد محرمانه فقط روي كامپيوتر دريافت‌كننده سفارش قابل ويرايش است.", "Vendor code and client secret can only be edited on the order receiver computer."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarketCredentialsCannotBeEditedWhileReceiverIsRunning", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarketCredentialsCannotBeEditedWhileReceiverIsRunning", "براي ويرايش كد فروشگاه و كليد محرمانه ابتدا سرويس دريافت سفارش آنلاين را متوقف كنيد.", "Stop the online order receiver service before editing vendor code and client secret."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.CurrentDateNotInFiscalPeriod", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.CurrentDateNotInFiscalPeriod", "تاريخ روز جاري خارج از بازه دوره مالي فعال است.", "Current date is outside the active fiscal period range."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.DuplicateBarcodeCheckShouldBeOn", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.DuplicateBarcodeCheckShouldBeOn", "براي همگام‌سازي كالاها، لازم است گزينهٔ كنترل باركد تكراري در تنظيمات فعال باشد.", "For item sync enable check for duplicate items."));
            Messages.Add("RENNOTIA.BuyAndSale.SnappMarket.UI.SyncProcessFinished", new SgMessage("RENNOTIA.BuyAndSale.SnappMarket.UI.SyncProcessFinished", "همگام‌سازي كالاها پايان يافت.", "Item sync process finished successfully."));

        }
        /// <summary>
        /// Each getter looks its key up again on every read instead of caching, so it returns
        /// whatever MessageService.Messages holds at that moment. Its key must match the Add call
        /// character for character.
        /// </summary>
        public static SgMessage PleaseEnterTheSellerCodeAndSecretKey => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.PleaseEnterTheSellerCodeAndSecretKey"];
        public static SgMessage ConnectedToTheSnappMarketServerSuccessfully => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.ConnectedToTheSnappMarketServerSuccessfully"];
        public static SgMessage VendorCodeOrSecretKeyIsInvalid => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.VendorCodeOrSecretKeyIsInvalid"];
        public static SgMessage OrderAcceptedSuccessfully => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.OrderAcceptedSuccessfully"];
        public static SgMessage OrderPickedSuccessfully => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.OrderPickedSuccessfully"];
        public static SgMessage OrderRejectedSuccessfully => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.OrderRejectedSuccessfully"];
        /// <summary>
        /// Returns the raw template, so the {0} list is filled in wherever the message is
        /// formatted, not here.
        /// </summary>
        public static SgMessage SnappOrderItemsNotFoundByBarcode => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.SnappOrderItemsNotFoundByBarcode"];
        public static SgMessage SnappMarket => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarket"];
        public static SgMessage OnlienOrderService => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.OnlienOrderService"];
        public static SgMessage HasDuplicateItemAndUnit => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.HasDuplicateItemAndUnit"];
        public static SgMessage ItemAndCode => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.ItemAndCode"];
        public static SgMessage SetDeafaultStock => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.SetDeafaultStock"];
        public static SgMessage SnappMarketCredentialsCanOnlyBeEditedOnOrderReceiverHost => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarketCredentialsCanOnlyBeEditedOnOrderReceiverHost"];
        public static SgMessage SnappMarketCredentialsCannotBeEditedWhileReceiverIsRunning => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.SnappMarketCredentialsCannotBeEditedWhileReceiverIsRunning"];
        public static SgMessage CurrentDateNotInFiscalPeriod => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.CurrentDateNotInFiscalPeriod"];
        public static SgMessage DuplicateBarcodeCheckShouldBeOn => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.DuplicateBarcodeCheckShouldBeOn"];
        public static SgMessage SyncProcessFinished => MessageService.Messages["RENNOTIA.BuyAndSale.SnappMarket.UI.SyncProcessFinished"];

    }
}
