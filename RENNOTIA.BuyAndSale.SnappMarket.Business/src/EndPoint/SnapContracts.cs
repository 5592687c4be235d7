/*
 * Defines the JSON shapes sent to and read from the marketplace API (token, product detail, stock,
 * activation, price, product info, failed items, orders, accept and reject bodies, decline reasons
 * and latest orders) and turns a received order into the typed invoice dataset. Conversion runs
 * through ToSnappMarketOrderInvoiceDataset. It first turns the order's Unix time into Iran local
 * time, finds the fiscal period that holds that date, and fills one invoice row. It then adds a
 * coupon row from the first coupon and one item row per usable product. Static helpers trim and
 * cut text, parse enums and nullable ints, and treat dates at or before the SQL minimum date as
 * absent.
 */
using Newtonsoft.Json;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.FiscalPeriodManagement.Common;
using RENNOTIA.Framework.Service;
using System;
using System.Collections.Generic;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint
{
    /// <summary>
    /// Token payload whose properties bind to snake_case JSON keys through JsonProperty. ExpiresIn
    /// is kept as the integer the server sends.
    /// </summary>
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }

    /// <summary>
    /// Price and discount update for a vendor, one entry per barcode in Products.
    /// </summary>
    public class SnapProductDetailsRequest
    {
        public string VendorCode { get; set; }
        public List<SnapProductDetailItem> Products { get; set; }
    }

    /// <summary>
    /// Price is a whole number while Discount is a float, so a fractional discount can be sent.
    /// </summary>
    public class SnapProductDetailItem
    {
        public string Barcode { get; set; }
        public int Price { get; set; }
        public float Discount { get; set; }
    }

    /// <summary>
    /// Stock update for a vendor: each entry pairs a barcode with an integer stock count.
    /// </summary>
    public class SnapStockRequest
    {
        public string VendorCode { get; set; }
        public List<SnapStockItem> Stocks { get; set; }
    }

    public class SnapStockItem
    {
        public string Barcode { get; set; }
        public int Stock { get; set; }
    }

    /// <summary>
    /// Turns products on or off by barcode for the given vendor.
    /// </summary>
    public class SnapActiveRequest
    {
        public string VendorCode { get; set; }
        public List<SnapActiveItem> Products { get; set; }
    }

    public class SnapActiveItem
    {
        public string Barcode { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// Price-only update, one integer price per barcode.
    /// </summary>
    public class SnapPriceRequest
    {
        public string VendorCode { get; set; }
        public List<SnapPriceItem> Prices { get; set; }
    }

    public class SnapPriceItem
    {
        public string Barcode { get; set; }
        public int Price { get; set; }
    }


    // Request for single product lookup
    public class SnapGetProductInfoRequest
    {
        public string VendorCode { get; set; }
        public List<SnapGetProductInfoProduct> Products { get; set; }
    }

    /// <summary>
    /// Only the barcode is sent per product; the response returns the matching data keyed by that
    /// barcode.
    /// </summary>
    public class SnapGetProductInfoProduct
    {
        public string Barcode { get; set; }
    }

    // Request for all products with pagination
    public class SnapGetAllProductInfoRequest
    {
        public string VendorCode { get; set; }
        /// <summary>
        /// Page and PerPage are nullable so a caller can leave either one unset.
        /// </summary>
        public int? Page { get; set; }

        [JsonProperty("per_page")]
        public int? PerPage { get; set; }
    }

    // Snapp response for single product (dictionary keyed by barcode)
    public class SnapProductInfoResponse
    {
        public bool Status { get; set; }
        public Dictionary<string, SnapProductInfoDataItem> Data { get; set; }
    }

    /// <summary>
    /// Stock, price, activity and discount for one barcode; the barcode itself is the key in the
    /// enclosing dictionary.
    /// </summary>
    public class SnapProductInfoDataItem
    {
        public int Stock { get; set; }
        public int Price { get; set; }
        public bool IsActive { get; set; }
        public float Discount { get; set; }
    }

    // Snapp response for all products
    public class SnapGetAllProductInfoResponse
    {
        public bool Status { get; set; }
        public SnapGetAllProductInfoData Data { get; set; }
    }

    /// <summary>
    /// One page of products together with the paging state needed to ask for the next page.
    /// </summary>
    public class SnapGetAllProductInfoData
    {
        public List<SnapGetAllProductInfoProduct> Products { get; set; }
        public SnapGetAllProductInfoPagination Pagination { get; set; }
    }

    /// <summary>
    /// Unlike the single-product item, this one carries its own Barcode and also a Capacity value.
    /// </summary>
    public class SnapGetAllProductInfoProduct
    {
        public string Barcode { get; set; }
        public int Stock { get; set; }
        public int Price { get; set; }
        public bool IsActive { get; set; }
        public float Discount { get; set; }
        public int Capacity { get; set; }
    }

    /// <summary>
    /// CurrentPage and TotalPage bind from snake_case keys; a caller can stop paging once
    /// CurrentPage reaches TotalPage.
    /// </summary>
    public class SnapGetAllProductInfoPagination
    {
        [JsonProperty("current_page")]
        public int CurrentPage { get; set; }

        [JsonProperty("per_page")]
        public int PerPage { get; set; }

        [JsonProperty("total_page")]
        public int TotalPage { get; set; }
    }

    /// <summary>
    /// Barcode the server rejected, with the reason text it gave.
    /// </summary>
    public class SnapFailedItem
    {
        public string Barcode { get; set; }
        public string Reason { get; set; }
    }

    public class SnapFailedItemsResponse
    {
        /// <summary>
        /// Bound to the camelCase key "failedItems", not to a snake_case name.
        /// </summary>
        [JsonProperty("failedItems")]
        public List<SnapFailedItem> FailedItems { get; set; }
    }

    /// <summary>
    /// Reward parameters of an order coupon; MapCoupon reads only the first one in the list.
    /// </summary>
    public class SnappMarketCouponRewardParamDto
    {
        public string Item { get; set; }
        public int VmsFoodId { get; set; }

        [JsonProperty("product_variation_id")]
        public int ProductVariationId { get; set; }

        [JsonProperty("delivery_fee")]
        public int DeliveryFee { get; set; }

        [JsonProperty("sf_share")]
        public int SfShare { get; set; }

        [JsonProperty("max_discount")]
        public int MaxDiscount { get; set; }

        public int Total { get; set; }

        [JsonProperty("max_discount_amount")]
        public int MaxDiscountAmount { get; set; }
    }

    public class SnappMarketOrderCouponDto
    {
        public string RewardCode { get; set; }
        /// <summary>
        /// Kept as ExternalID only when it is a positive number; null or zero is stored as null.
        /// </summary>
        public int? Id { get; set; }
        public string ConditionCode { get; set; }
        public string Title { get; set; }
        public string Descriptions { get; set; }
        public List<SnappMarketCouponRewardParamDto> RewardParams { get; set; }
    }

    /// <summary>
    /// Product line of an order; Discount and Vat are nullable, and AddProductRows keeps a missing
    /// Discount as null.
    /// </summary>
    public class SnappMarketOrderProductDto
    {
        public string Barcode { get; set; }
        public int Quantity { get; set; }
        public string Title { get; set; }
        public int? Discount { get; set; }
        public int Price { get; set; }
        public float? Vat { get; set; }
        public string BundleCode { get; set; }
    }

    public class SnappMarketOrderDto
    {
        /// <summary>
        /// Lowest value the SQL Server datetime type accepts; any date at or before it is treated
        /// as absent.
        /// </summary>
        private static readonly DateTime SqlMinDate = new DateTime(1753, 1, 1);

        public string Code { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public int Price { get; set; }
        public string Comment { get; set; }
        public string StatusCode { get; set; }
        public string DeliverAddress { get; set; }
        /// <summary>
        /// Unix seconds; ToSnappMarketOrderInvoiceDataset requires a positive value and turns it
        /// into Iran local time.
        /// </summary>
        public int? OrderDate { get; set; }
        public int? DeliveryPrice { get; set; }
        public int? PackingPrice { get; set; }
        public int? DeliveryTime { get; set; }
        public int? PreparationTime { get; set; }
        public string ExpeditionType { get; set; }
        public string DiscountType { get; set; }
        public string DiscountValue { get; set; }
        /// <summary>
        /// Unlike OrderDate, PreOrderTime and NewOrderDate are taken as DateTime values and copied
        /// with no time zone shift.
        /// </summary>
        public DateTime? PreOrderTime { get; set; }
        public DateTime? NewOrderDate { get; set; }
        public string OrderPaymentTypeCode { get; set; }
        public int VendorMaxPreparationTime { get; set; }
        public string VendorCode { get; set; }
        public List<SnappMarketOrderProductDto> Products { get; set; }
        public List<SnappMarketOrderCouponDto> OrderCoupons { get; set; }

        /// <summary>
        /// Builds a dataset holding one invoice row, at most one coupon row and one item row per
        /// usable product. It throws InvalidOperationException when the order date is missing or
        /// unusable, or when no fiscal period holds it. Both checks run before any row is added, so
        /// a failing order leaves no partial dataset.
        /// </summary>
        public DsSnappMarketOrderInvoice ToSnappMarketOrderInvoiceDataset()
        {
            DsSnappMarketOrderInvoice dataset = new DsSnappMarketOrderInvoice();
            SnappMarketOrderInvoiceRow invoiceRow = dataset.SnappMarketOrderInvoice.NewTypedRow();

            DateTime? orderDate = UnixSecondsToTehranNullableDateTime(OrderDate);
            if (!orderDate.HasValue)
            {
                throw new InvalidOperationException("Snapp order date is not available.");
            }

            // The period is chosen by the Iran-local calendar day, not the UTC day. At a +3:30
            // offset, an order placed at 22:00 UTC falls at 01:30 on the next local day, so the
            // next day's period is used.
            IFiscalPeriodBusiness fiscalPeriodBusiness = ServiceFactory.Create<IFiscalPeriodBusiness>();
            FiscalPeriodRow fiscalPeriod = fiscalPeriodBusiness.GetFiscalPeriod(orderDate.Value.Date);
            if (fiscalPeriod == null)
            {
                throw new InvalidOperationException("No fiscal period contains Snapp order date.");
            }

            invoiceRow.Code = Normalize(Code, 200);
            invoiceRow.Number = 0;
            invoiceRow.FiscalPeriodRef = fiscalPeriod.FiscalPeriodID;
            invoiceRow.FullName = Normalize(FullName, 1000);
            invoiceRow.FirstName = Normalize(FirstName, 1000);
            invoiceRow.LastName = Normalize(LastName, 1000);
            invoiceRow.ExpeditionType = ParseEnum<SnappMarketOrderInvoiceExpeditionType>(
                ExpeditionType,
                SnappMarketOrderInvoiceExpeditionType.None);

            // For pickup, the phone is blanked, the stored delivery price is 0 and the sent
            // delivery fee is taken off the total: Price 500000 with DeliveryPrice 30000 gives
            // TotalPrice 470000. If DeliveryPrice is null, nothing is subtracted.
            if (invoiceRow.ExpeditionType == SnappMarketOrderInvoiceExpeditionType.PickupByClient)
            {
                invoiceRow.PartyPhone = string.Empty;
                invoiceRow.DeliveryPrice = 0m;
                invoiceRow.TotalPrice = Price - (DeliveryPrice ?? 0);
            }
            else
            {
                // For any other expedition type, including an unknown one that parses to None, the
                // total is Price as sent and a missing delivery price stays null.
                invoiceRow.PartyPhone = Normalize(Phone, 1000);
                invoiceRow.DeliveryPrice = DeliveryPrice.HasValue
                    ? (decimal?)DeliveryPrice.Value
                    : null;
                invoiceRow.TotalPrice = Price;
            }

            invoiceRow.Comment = Normalize(Comment, 2000);
            // A missing or unrecognized status code falls back to WaitingForConfirmation.
            invoiceRow.State = ParseEnum<SnappMarketOrderInvoiceState>(
                StatusCode,
                SnappMarketOrderInvoiceState.WaitingForConfirmation);
            invoiceRow.OrderDate = orderDate.Value;
            invoiceRow.PackingPrice = PackingPrice.HasValue
                ? (decimal?)PackingPrice.Value
                : null;
            invoiceRow.DeliverAddress = Normalize(DeliverAddress, 2000);
            invoiceRow.DeliveryTime = DeliveryTime;
            invoiceRow.PreparationTime = PreparationTime;
            invoiceRow.DiscountType = ParseEnum<SnappMarketOrderInvoiceDiscountType>(
                DiscountType,
                SnappMarketOrderInvoiceDiscountType.None);
            // Only whole numbers survive: " 15 " gives 15, while "12.5" or "abc" gives null.
            invoiceRow.DiscountValue = ParseNullableInt(DiscountValue);
            invoiceRow.PreOrderTime = ToNullableDate(PreOrderTime);
            invoiceRow.NewOrderDate = ToNullableDate(NewOrderDate);
            invoiceRow.OrderPaymentTypeCode = ParseEnum<SnappMarketOrderInvoicePaymentType>(
                OrderPaymentTypeCode,
                SnappMarketOrderInvoicePaymentType.None);
            invoiceRow.VendorMaxPreparationTime = VendorMaxPreparationTime;
            invoiceRow.VendorCode = Normalize(VendorCode, 200);

            // The invoice row must be in the table before the coupon and product helpers run. Both
            // read its ID, and AddProductRows finds it as row 0 of the invoice table.
            dataset.SnappMarketOrderInvoice.AddRow(invoiceRow);

            MapCoupon(dataset, invoiceRow, OrderCoupons);
            AddProductRows(dataset, Products);

            return dataset;
        }

        // Snapp sends timestamps as Unix seconds; convert them to Iran's local time.
        public static DateTime? UnixSecondsToTehranNullableDateTime(int? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value <= 0)
            {
                return null;
            }

            try
            {
                DateTime utcDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                    .AddSeconds(value.Value);
                return UtcToTehranNullableDateTime(utcDate);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Takes a value of Local or Unspecified kind as already being UTC: it only changes the
        /// kind and never shifts the clock. It returns null for values at or before SqlMinDate, and
        /// whenever the "Iran Standard Time" zone cannot be found or converted on the host.
        /// </summary>
        public static DateTime? UtcToTehranNullableDateTime(DateTime? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            if (value.Value <= SqlMinDate)
            {
                return null;
            }

            try
            {
                DateTime utcDate = value.Value.Kind == DateTimeKind.Utc
                    ? value.Value
                    : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                TimeZoneInfo iranTimeZone = TimeZoneInfo.FindSystemTimeZoneById("Iran Standard Time");
                return TimeZoneInfo.ConvertTimeFromUtc(utcDate, iranTimeZone);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Barcodes and bundle codes are only trimmed and cut to 200 characters, while titles also
        /// get the letter mapping from Normalize.
        /// </summary>
        private static void AddProductRows(DsSnappMarketOrderInvoice dataset, List<SnappMarketOrderProductDto> products)
        {
            SnappMarketOrderInvoiceRow invoiceRow = dataset.SnappMarketOrderInvoice[0];

            if (products == null || products.Count == 0)
            {
                return;
            }

            // RowNumber follows the position in the source list, so skipped entries leave gaps:
            // products [A, null, C] give rows numbered 1 and 3.
            for (int i = 0; i < products.Count; i++)
            {
                SnappMarketOrderProductDto product = products[i];
                if (product == null)
                {
                    continue;
                }

                string barcode = NormalizeKey(product.Barcode, 200);
                if (string.IsNullOrWhiteSpace(barcode))
                {
                    continue;
                }

                SnappMarketOrderInvoiceItemRow row =
                    dataset.SnappMarketOrderInvoiceItem.NewTypedRow();
                row.SnappMarketOrderInvoiceRef = invoiceRow.ID;
                row.RowNumber = i + 1;
                row.Barcode = barcode;
                row.Quantity = product.Quantity;
                row.Title = Normalize(product.Title, 2000);
                row.Discount = product.Discount.HasValue
                    ? (decimal?)product.Discount.Value
                    : null;
                row.Price = product.Price;
                // Vat goes through Convert.ToDecimal as a boxed nullable, so a missing Vat is
                // stored as 0 rather than null.
                row.Vat = Convert.ToDecimal(product.Vat);
                row.BundleCode = NormalizeKey(product.BundleCode, 200);

                dataset.SnappMarketOrderInvoiceItem.AddRow(row);
            }
        }

        /// <summary>
        /// Only the first coupon is mapped. If the list is null or empty, or its first entry is
        /// null, no coupon row is added, even when later entries exist.
        /// </summary>
        private static void MapCoupon(
            DsSnappMarketOrderInvoice dataset,
            SnappMarketOrderInvoiceRow invoice,
            List<SnappMarketOrderCouponDto> coupons)
        {
            if (coupons == null || coupons.Count == 0 || coupons[0] == null)
            {
                return;
            }

            SnappMarketOrderCouponDto dto = coupons[0];
            SnappMarketOrderCouponRow row =
                dataset.SnappMarketOrderCoupon.NewTypedRow();
            row.SnappMarketOrderInvoiceRef = invoice.ID;
            row.RewardCode = ParseEnum<SnappMarketOrderCouponRewardType>(
                dto.RewardCode,
                SnappMarketOrderCouponRewardType.None);
            row.ExternalID = dto.Id.GetValueOrDefault() > 0 ? dto.Id : null;
            row.ConditionCode = Normalize(dto.ConditionCode, 200);
            row.Title = Normalize(dto.Title, 1000);
            row.Descriptions = Normalize(dto.Descriptions, 2000);

            // Only the first reward parameter is used. Without one, the fee, share, discount and
            // total columns are left unset on the row.
            SnappMarketCouponRewardParamDto rewardParam = dto.RewardParams != null && dto.RewardParams.Count > 0
                ? dto.RewardParams[0]
                : null;
            if (rewardParam != null)
            {
                // A product variation id of zero or less is stored as null, while the money fields
                // are converted as sent, so zero stays zero.
                row.ProductVariationID = rewardParam.ProductVariationId > 0
                    ? rewardParam.ProductVariationId
                    : (int?)null;
                row.DeliveryFee = Convert.ToDecimal(rewardParam.DeliveryFee);
                row.SfShare = Convert.ToDecimal(rewardParam.SfShare);
                row.MaxDiscount = Convert.ToDecimal(rewardParam.MaxDiscount);
                row.Total = Convert.ToDecimal(rewardParam.Total);
                row.MaxDiscountAmount = Convert.ToDecimal(rewardParam.MaxDiscountAmount);

                // The reward item text is added to the coupon description on a new line, or used
                // alone when the description is blank. The joined text is cut to 2000 characters.
                if (!string.IsNullOrWhiteSpace(rewardParam.Item))
                {
                    row.Descriptions = Normalize(
                        string.IsNullOrWhiteSpace(row.Descriptions)
                            ? rewardParam.Item
                            : row.Descriptions + Environment.NewLine + rewardParam.Item,
                        2000);
                }
            }

            dataset.SnappMarketOrderCoupon.AddRow(row);
        }

        /// <summary>
        /// Null, or a date at or before SqlMinDate, becomes null. Any other value is returned
        /// unchanged, with no time zone conversion.
        /// </summary>
        private static DateTime? ToNullableDate(DateTime? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return value.Value <= SqlMinDate ? null : value;
        }

        /// <summary>
        /// Blank input and text that does not parse as a whole number both give null.
        /// </summary>
        private static int? ParseNullableInt(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            int parsed;
            return int.TryParse(value.Trim(), out parsed) ? parsed : (int?)null;
        }

        /// <summary>
        /// Public helper shared by all enum columns. Blank input returns the given default. A
        /// defined numeric string maps straight to its member. Otherwise the name is matched
        /// without regard to case, so "pickupbyclient" gives PickupByClient and an unknown word
        /// gives the default.
        /// </summary>
        public static TEnum ParseEnum<TEnum>(string value, TEnum defualt)
            where TEnum : struct
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return defualt;
            }

            string trimmed = value.Trim();

            int numeric;
            // A numeric string that is not defined is not rejected here; it goes on to
            // Enum.TryParse below, which also takes numbers, so its result must be defined too.
            if (int.TryParse(trimmed, out numeric) && Enum.IsDefined(typeof(TEnum), numeric))
            {
                return (TEnum)Enum.ToObject(typeof(TEnum), numeric);
            }

            TEnum parsed;
            return Enum.TryParse(trimmed, true, out parsed) && Enum.IsDefined(typeof(TEnum), parsed) ? parsed : defualt;
        }

        /// <summary>
        /// Returns null for blank input. Otherwise it trims, replaces the Persian yeh and keheh
        /// with the Arabic yeh and kaf code points, and cuts to maxLength, so a 2500-character
        /// comment keeps its first 2000 characters.
        /// </summary>
        private static string Normalize(string value, int maxLength)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            string normalized = value.Trim().Replace('ی', 'ي').Replace('ک', 'ك');
            return normalized.Length <= maxLength ? normalized : normalized.Substring(0, maxLength);
        }

        /// <summary>
        /// Same blank and length rules as Normalize, but the characters stay as sent, so codes are
        /// kept exactly after trimming.
        /// </summary>
        private static string NormalizeKey(string value, int maxLength)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            string normalized = value.Trim();
            return normalized.Length <= maxLength ? normalized : normalized.Substring(0, maxLength);
        }
    }

    /// <summary>
    /// Accept body for an order, carrying the packing price and the timing values as integers.
    /// </summary>
    public class SnappMarketOrderAcceptRequest
    {
        public int PackingPrice { get; set; }
        public int Delta { get; set; }
        public int DeliveryTime { get; set; }
        public int RiderPickupTime { get; set; }
    }

    public class SnappMarketOrderRejectRequest
    {
        public int ReasonId { get; set; }
        public string Comment { get; set; }
        public List<SnapNonExistentProductDto> NonExistentProducts { get; set; }

        /// <summary>
        /// Newtonsoft.Json calls ShouldSerialize methods named after a property.
        /// NonExistentProducts is left out of the body when it is null or empty.
        /// </summary>
        public bool ShouldSerializeNonExistentProducts()
        {
            return NonExistentProducts != null && NonExistentProducts.Count > 0;
        }

        /// <summary>
        /// Comment is left out only when it is null; an empty string is still sent.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }
    }

    public class SnapNonExistentProductDto
    {
        public string Barcode { get; set; }
        public List<string> SuggestedProductBarcodes { get; set; }
    }

    /// <summary>
    /// Decline reason as received, which can be turned into the SnappMarketOrderDeclineReason
    /// domain object built from the same Id and Title.
    /// </summary>
    public class SnappMarketOrderDeclineReasonDto
    {
        public int Id { get; set; }
        public string Title { get; set; }

        public SnappMarketOrderDeclineReason ToSnappMarketOrderDeclineReason()
        {
            return new SnappMarketOrderDeclineReason(Id, Title);
        }
    }

    /// <summary>
    /// Filter for the latest-orders query; From, To and Type are sent as plain strings.
    /// </summary>
    public class SnappMarketLatestOrderRequest
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Unlike the order product, Discount is not nullable here and ProductDiscount comes as a
    /// separate value.
    /// </summary>
    public class SnappMarketLatestOrderProductDto
    {
        public string Barcode { get; set; }
        public int Quantity { get; set; }
        public string Title { get; set; }
        public int Discount { get; set; }
        public int ProductDiscount { get; set; }
        public int Price { get; set; }
        public float? Vat { get; set; }
    }

    /// <summary>
    /// Same fields and JSON key mappings as SnappMarketCouponRewardParamDto.
    /// </summary>
    public class SnappMarketLatestOrderCouponRewardParamDto
    {
        public string Item { get; set; }

        [JsonProperty("product_variation_id")]
        public int ProductVariationId { get; set; }

        [JsonProperty("delivery_fee")]
        public int DeliveryFee { get; set; }

        [JsonProperty("sf_share")]
        public int SfShare { get; set; }

        [JsonProperty("max_discount")]
        public int MaxDiscount { get; set; }

        public int Total { get; set; }

        [JsonProperty("max_discount_amount")]
        public int MaxDiscountAmount { get; set; }
    }

    /// <summary>
    /// Holds a single RewardParam object instead of a list, and uses Description rather than
    /// Descriptions.
    /// </summary>
    public class SnappMarketLatestOrderCouponDto
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ConditionCode { get; set; }
        public string RewardCode { get; set; }
        public SnappMarketLatestOrderCouponRewardParamDto RewardParam { get; set; }
    }
}
