namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
   /// <summary>
   /// این کلاس برای قرارداد کلیدهای امنیتی ماژول فروشگاه اسنپ استفاده می شود
   /// </summary>
   public static class SnappMarketSecurityKeys
   {
      #region Component
      /// <summary>
      /// کامپوننت اسنپ مارکت
      /// </summary>
      public const string Component = "BuyAndSale.SnappMarket.";
      #endregion
      #region BLConstNames
      /// <summary>
      /// کلید عملیات سفارشات اسنپ مارکت
      /// </summary>
      public const string OrderInvoiceKey = "SnappMarketOrderInvoice";

      /// <summary>
      /// کلید عملیات سفارشات اسنپ مارکت
      /// </summary>
      public const string OrderInvoiceFullKey = "BuyAndSale.SnappMarket." + OrderInvoiceKey;

      /// <summary>
      /// کلید عملیات دریافت کنندگان سفارشات آنلاین اسنپ مارکت
      /// </summary>
      public const string OnlineOrderReceiversStatusKey = "OnlineOrderReceiversStatus";

      /// <summary>
      /// کلید عملیات دریافت کنندگان سفارشات آنلاین اسنپ مارکت
      /// </summary>
      public const string OnlineOrderReceiversStatusFullKey = "BuyAndSale.SnappMarket." + OnlineOrderReceiversStatusKey;

      /// <summary>
      /// کلید عملیات همگام سازی کالاهای اسنپ مارکت
      /// </summary>
      public const string ItemSyncKey = "SnappMarketItemSync";
      
      /// <summary>
      /// کلید عملیات همگام سازی کالاهای اسنپ مارکت
      /// </summary>
      public const string ItemSyncFullKey = "BuyAndSale.SnappMarket." + ItemSyncKey;
      #endregion
      #region OperationKeys
      /// <summary>
      /// کلید عملیات  مشاهده
      /// </summary>
      public const string ListKey = "List";

      /// <summary>
      /// کلید عملیات انتخاب
      /// </summary>
      public const string PickKey = "Pick";

      /// <summary>
      /// کلید عملیات پذیرش
      /// </summary>
      public const string AcceptKey = "Accept";

      /// <summary>
      /// کلید عملیات رد سفارش
      /// </summary>
      public const string RejectKey = "Reject";
      #endregion
      #region FullKeys

      #region SnappMarketOrderInvoice

      /// <summary>
      /// عملیات مشاهده سفارشات اسنپ مارکت
      /// </summary>
      public const string OrderInvoiceList = OrderInvoiceFullKey + "." + ListKey;

      /// <summary>
      /// عملیات انتخاب سفارشات اسنپ مارکت
      /// </summary>
      public const string OrderInvoicePick = OrderInvoiceFullKey + "." + PickKey;

      /// <summary>
      /// عملیات پذیرش سفارشات اسنپ مارکت
      /// </summary>
      public const string OrderInvoiceAccept = OrderInvoiceFullKey + "." + AcceptKey;

      /// <summary>
      /// عملیات رد سفارشات اسنپ مارکت
      /// </summary>
      public const string OrderInvoiceReject = OrderInvoiceFullKey + "." + RejectKey;

      #endregion

      #region SaleInvoice

      /// <summary>
      /// عملیات ایجاد فاکتور فروش جدید
      /// </summary>
      public const string SaleInvoiceNew = "BuyAndSale.InvoiceManagement.SaleInvoice.New";

      #endregion
      #region OnlineOrderSettings
      
      /// <summary>
      /// عملیات ویرایش تنظیمات سفارشات آنلاین
      /// </summary>
      public const string OnlineOrderSettingsEditFullKey = "Configuration.Configurations." + "OnlineOrderEdit";


      #endregion
      #endregion

   }
}
