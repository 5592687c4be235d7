/*
 * Turns one latest-order payload into a typed invoice dataset holding a single invoice row, an
 * optional coupon row and one item row per usable product. ToSnappMarketOrderInvoiceDataset drives
 * the conversion: it resolves the Tehran order date and its fiscal period, and fills the invoice
 * through the static helpers. It then adds the invoice row, then the coupon and item rows that
 * point to it, and finally totals the items. Text goes through Normalize or NormalizeKey,
 * enum-coded strings through ParseEnum, and date strings through ToTehranNullableDate.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.FiscalPeriodManagement.Common;
using RENNOTIA.Framework.Service;
using RENNOTIA.BuyAndSale.SnappMarket.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint
{
    public class SnappMarketLatestOrderDto
    {
        public string Code { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public int Price { get; set; }
        public string Comment { get; set; }
        public int? StatusCode { get; set; }
        public string DeliverAddress { get; set; }
        /// <summary>
        /// Unix seconds, converted to Tehran time during mapping.
        /// </summary>
        public int? OrderDate { get; set; }
        public int? DeliveryPrice { get; set; }
        public int? PackingPrice { get; set; }
        public int? DeliveryTime { get; set; }
        public int? PreparationTime { get; set; }
        public string ExpeditionType { get; set; }
        public string DiscountType { get; set; }
        public int? DiscountValue { get; set; }
        /// <summary>
        /// PreOrderTime and NewOrderDate are date strings read by ToTehranNullableDate.
        /// </summary>
        public string PreOrderTime { get; set; }
        public string NewOrderDate { get; set; }
        public string OrderPaymentTypeCode { get; set; }
        public int VendorMaxPreparationTime { get; set; }
        public string VendorCode { get; set; }
        public List<SnappMarketLatestOrderProductDto> Products { get; set; }
        public SnappMarketLatestOrderCouponDto OrderCoupon { get; set; }

        /// <summary>
        /// Throws InvalidOperationException before building any row when the order date is missing
        /// or no fiscal period covers its Tehran calendar date; otherwise returns a new dataset on
        /// each call.
        /// </summary>
        public DsSnappMarketOrderInvoice ToSnappMarketOrderInvoiceDataset()
        {
            DsSnappMarketOrderInvoice dataset = new DsSnappMarketOrderInvoice();
            SnappMarketOrderInvoiceRow invoice = dataset.SnappMarketOrderInvoice.NewTypedRow();
            DateTime? orderDateTehran = SnappMarketOrderDto.UnixSecondsToTehranNullableDateTime(OrderDate);
            if (orderDateTehran == null)
            {
                throw new InvalidOperationException("Snapp (REST) order date is not available.");
            }

            IFiscalPeriodBusiness fiscalPeriodBusiness = ServiceFactory.Create<IFiscalPeriodBusiness>();
            // The fiscal period follows this Unix order date even when OrderDate is later replaced
            // by PreOrderTime.
            FiscalPeriodRow fiscalPeriod = fiscalPeriodBusiness.GetFiscalPeriod(orderDateTehran.Value.Date);
            if (fiscalPeriod == null)
            {
                throw new InvalidOperationException("No fiscal period contains Snapp (REST) order date.");
            }

            invoice.Code = Normalize(Code, 200);
            invoice.Number = 0;
            invoice.FiscalPeriodRef = fiscalPeriod.FiscalPeriodID;
            invoice.FullName = Normalize(FullName, 1000);
            invoice.FirstName = Normalize(FirstName, 1000);
            invoice.LastName = Normalize(LastName, 1000);
            // Empty or unrecognised expedition types fall back to DelvieryOrder, which takes the
            // last branch below.
            invoice.ExpeditionType = ParseEnum(ExpeditionType, SnappMarketOrderInvoiceExpeditionType.DelvieryOrder);
            // The two non-delivery types get a fixed address text and a zero delivery fee in place
            // of the payload's address and fee; PayInOfficeOrder also sets the phone to an empty
            // string.
            if (invoice.ExpeditionType == SnappMarketOrderInvoiceExpeditionType.PayInOfficeOrder)
            {
                invoice.PartyPhone = string.Empty;
                invoice.DeliverAddress = "تحويل در محل";
                invoice.DeliveryPrice = 0;
            }
            else if (invoice.ExpeditionType == SnappMarketOrderInvoiceExpeditionType.OnlineTransferOrder)
            {
                invoice.PartyPhone = Normalize(Phone, 1000);
                invoice.DeliverAddress = "تحويل حضوري";
                invoice.DeliveryPrice = 0;
            }
            else
            {
                invoice.PartyPhone = Normalize(Phone, 1000);
                invoice.DeliverAddress = Normalize(DeliverAddress, 2000);
                // For deliveries a missing fee stays null, which counts as zero in the total
                // below.
                invoice.DeliveryPrice = DeliveryPrice == null ? (decimal?)null : DeliveryPrice.Value;
            }

            invoice.Comment = Normalize(Comment, 2000);
            invoice.State = ResolveState(StatusCode);
            invoice.PreOrderTime = ToTehranNullableDate(PreOrderTime);
            invoice.NewOrderDate = ToTehranNullableDate(NewOrderDate);
            // A pre-order scheduled after placement wins: placed at 10:00 with PreOrderTime 18:00
            // gives OrderDate 18:00, while an earlier or missing PreOrderTime keeps the Unix order
            // date.
            if (invoice.PreOrderTime != null && orderDateTehran != null && invoice.PreOrderTime > orderDateTehran)
            {
                invoice.OrderDate = invoice.PreOrderTime.Value;
            }
            else
            {
                invoice.OrderDate = orderDateTehran.Value;
            }

            invoice.PackingPrice = PackingPrice == null ? (decimal?)null : PackingPrice.Value;
            invoice.DeliveryTime = DeliveryTime;
            invoice.PreparationTime = PreparationTime;
            invoice.DiscountType = ParseEnum(DiscountType, SnappMarketOrderInvoiceDiscountType.None);
            invoice.DiscountValue = DiscountValue;
            invoice.OrderPaymentTypeCode = ParseEnum(OrderPaymentTypeCode, SnappMarketOrderInvoicePaymentType.Cash);
            invoice.VendorMaxPreparationTime = VendorMaxPreparationTime;
            invoice.VendorCode = Normalize(VendorCode, 200);

            // The invoice row must be added before the coupon and items, since they copy its ID
            // and AddProductRows reads it back as row 0.
            dataset.SnappMarketOrderInvoice.AddRow(invoice);
            MapCoupon(dataset, invoice, OrderCoupon);
            AddProductRows(dataset, Products);

            // The total is rebuilt from the item rows rather than the payload's Price: items
            // 9000×3 and 5000×1 with DeliveryPrice 7000 and no PackingPrice give 27000 + 5000 +
            // 7000 = 39000.
            decimal subtotal = 0;
            foreach (SnappMarketOrderInvoiceItemRow item in dataset.SnappMarketOrderInvoiceItem.Rows)
            {
                subtotal += (item.Price ?? 0) * item.Quantity;
            }

            invoice.TotalPrice = subtotal + (invoice.DeliveryPrice ?? 0) + (invoice.PackingPrice ?? 0);
            return dataset;
        }

        /// <summary>
        /// Adds an item row for each non-null product that has a non-blank barcode; a null or empty
        /// list adds nothing.
        /// </summary>
        private static void AddProductRows(DsSnappMarketOrderInvoice dataset, List<SnappMarketLatestOrderProductDto> products)
        {
            SnappMarketOrderInvoiceRow invoice = dataset.SnappMarketOrderInvoice[0];
            if (products == null || products.Count == 0)
            {
                return;
            }

            for (int index = 0; index < products.Count; index++)
            {
                SnappMarketLatestOrderProductDto productDto = products[index];
                if (productDto == null)
                {
                    continue;
                }

                string barcode = NormalizeKey(productDto.Barcode, 200);
                if (string.IsNullOrWhiteSpace(barcode))
                {
                    continue;
                }

                // ProductDiscount is a line total, so its per-unit share is subtracted using
                // integer division: Price 10000, Quantity 3 and discount 1000 give 10000 - 333 =
                // 9667. With Quantity 0 or less the price stays as sent.
                int itemPrice = productDto.Price;
                if (productDto.Quantity > 0 && productDto.ProductDiscount != 0)
                {
                    itemPrice = productDto.Price - (productDto.ProductDiscount / productDto.Quantity);
                }

                SnappMarketOrderInvoiceItemRow item = dataset.SnappMarketOrderInvoiceItem.NewTypedRow();
                item.SnappMarketOrderInvoiceRef = invoice.ID;
                // RowNumber keeps the product's position in the payload, so skipped entries leave
                // gaps: [A, null, C] yields rows 1 and 3.
                item.RowNumber = index + 1;
                item.Barcode = barcode;
                item.Quantity = productDto.Quantity;
                item.Title = Normalize(productDto.Title, 2000);
                // Discount keeps the whole line discount, while Price is already reduced per unit.
                item.Discount = productDto.ProductDiscount;
                item.Price = itemPrice;
                item.Vat = Convert.ToDecimal(productDto.Vat);
                dataset.SnappMarketOrderInvoiceItem.AddRow(item);
            }
        }

        /// <summary>
        /// Adds at most one coupon row, and none when the coupon is null.
        /// </summary>
        private static void MapCoupon(DsSnappMarketOrderInvoice dataset, SnappMarketOrderInvoiceRow invoice, SnappMarketLatestOrderCouponDto coupon)
        {
            if (coupon == null)
            {
                return;
            }

            SnappMarketOrderCouponRow couponRow = dataset.SnappMarketOrderCoupon.NewTypedRow();
            couponRow.SnappMarketOrderInvoiceRef = invoice.ID;
            // Unrecognised reward codes fall back to ShowOnly.
            couponRow.RewardCode = ParseEnum(coupon.RewardCode, SnappMarketOrderCouponRewardType.ShowOnly);
            // Ids of zero or below are stored as null, and ProductVariationId below is handled the
            // same way.
            couponRow.ExternalID = coupon.Id > 0 ? (int?)coupon.Id : null;
            couponRow.ConditionCode = Normalize(coupon.ConditionCode, 200);
            couponRow.Title = Normalize(coupon.Title, 1000);
            couponRow.Descriptions = Normalize(coupon.Description, 2000);

            SnappMarketLatestOrderCouponRewardParamDto rewardParam = coupon.RewardParam;
            if (rewardParam != null)
            {
                couponRow.ProductVariationID = rewardParam.ProductVariationId > 0 ? (int?)rewardParam.ProductVariationId : null;
                couponRow.DeliveryFee = Convert.ToDecimal(rewardParam.DeliveryFee);
                couponRow.SfShare = Convert.ToDecimal(rewardParam.SfShare);
                couponRow.MaxDiscount = Convert.ToDecimal(rewardParam.MaxDiscount);
                couponRow.Total = Convert.ToDecimal(rewardParam.Total);
                couponRow.MaxDiscountAmount = Convert.ToDecimal(rewardParam.MaxDiscountAmount);
                // The reward item text is appended on a new line after any description, and the
                // joined text is cut to 2000 characters again.
                if (!string.IsNullOrWhiteSpace(rewardParam.Item))
                {
                    string description = couponRow.Descriptions;
                    couponRow.Descriptions = Normalize(string.IsNullOrWhiteSpace(description) ? rewardParam.Item : description + Environment.NewLine + rewardParam.Item, 2000);
                }
            }

            dataset.SnappMarketOrderCoupon.AddRow(couponRow);
        }

        /// <summary>
        /// ToTehranNullableDate treats parsed dates not later than this value as missing.
        /// </summary>
        private static readonly DateTime SqlMinDate = new DateTime(1753, 1, 1);

        /// <summary>
        /// Codes defined in SnappMarketOrderInvoiceState are cast directly; null or any undefined
        /// code maps to WaitingForConfirmation.
        /// </summary>
        private static SnappMarketOrderInvoiceState ResolveState(int? statusCode)
        {
            if (statusCode != null && Enum.IsDefined(typeof(SnappMarketOrderInvoiceState), statusCode.Value))
            {
                return (SnappMarketOrderInvoiceState)statusCode.Value;
            }

            return SnappMarketOrderInvoiceState.WaitingForConfirmation;
        }

        /// <summary>
        /// Parses the string with the current culture's formats and hands the result to
        /// SnappMarketOrderDto as UTC; blank, unparseable or too-early values give null.
        /// </summary>
        private static DateTime? ToTehranNullableDate(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            DateTime utcDateTime;
            if (DateTime.TryParse(value, out utcDateTime) && utcDateTime > SqlMinDate)
            {
                return SnappMarketOrderDto.UtcToTehranNullableDateTime(utcDateTime);
            }

            return null;
        }

        /// <summary>
        /// Accepts either a defined numeric value or an enum name, case-insensitively, after
        /// trimming. For example, " 2 " maps to value 2 when it is defined and "cash" matches Cash;
        /// anything else returns defualt.
        /// </summary>
        private static TEnum ParseEnum<TEnum>(string value, TEnum defualt) where TEnum : struct
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return defualt;
            }

            string normalized = value.Trim();
            int intValue;
            if (int.TryParse(normalized, out intValue) && Enum.IsDefined(typeof(TEnum), intValue))
            {
                return (TEnum)Enum.ToObject(typeof(TEnum), intValue);
            }

            TEnum enumValue;
            // Enum.TryParse also takes numbers, so an undefined number falls back to the default.
            if (Enum.TryParse(normalized, true, out enumValue) && Enum.IsDefined(typeof(TEnum), enumValue))
            {
                return enumValue;
            }

            return defualt;
        }

        /// <summary>
        /// Blank input becomes null rather than empty. After trimming, the Persian yeh and keheh
        /// are replaced with their Arabic forms, and the text is cut to maxLength: 2500 characters
        /// with maxLength 2000 keep the first 2000.
        /// </summary>
        private static string Normalize(string value, int maxLength)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            string normalized = value.Trim()
                .Replace('ی', 'ي')
                .Replace('ک', 'ك');

            if (normalized.Length <= maxLength)
            {
                return normalized;
            }

            return normalized.Substring(0, maxLength);
        }

        /// <summary>
        /// Trims, turns blank input into null and truncates like Normalize, but replaces no
        /// letters, so barcodes keep their exact characters.
        /// </summary>
        private static string NormalizeKey(string value, int maxLength)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            string normalized = value.Trim();
            if (normalized.Length <= maxLength)
            {
                return normalized;
            }

            return normalized.Substring(0, maxLength);
        }
    }
}
