/*
 * Reads every product from the Snapp Market API page by page and maps it into local item info with
 * prices scaled back to the local unit. It also pushes selected dataset rows to the marketplace.
 * The sync sends one batch for changed price or discount and one for changed stock. Active remote
 * items whose barcode is absent locally get zero stock and are deactivated. Everything is then
 * re-fetched, each row gets the verified remote values and a result message, and the dataset is
 * saved. Both public entry points turn an HTTP 429 from the API into an SgException, and the
 * vendor code is loaded lazily before any request that needs it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Threading;
using RENNOTIA.BuyAndSale.SnappMarket.Business.EndPoint;
using RENNOTIA.BuyAndSale.SnappMarket.Common;
using RENNOTIA.Framework.Business;
using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.Exceptions;
using RENNOTIA.Framework.Service;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public class SnappMarketItemSyncService : BaseService, ISnappMarketItemSyncService
    {
        /// <summary>
        /// Set once by a constructor; every remote call and the vendor code go through this client.
        /// </summary>
        private readonly SnappMarketClientApi _snappMarketClientApi;

        private ISnappMarketItemSyncBusiness _snappMarketItemSyncBusiness;
        /// <summary>
        /// Created through ServiceFactory on first access, so a caller that only uses GetItems
        /// never creates it; only the final save uses it.
        /// </summary>
        private ISnappMarketItemSyncBusiness SnappMarketItemSyncBusiness
        {
            get
            {
                if (_snappMarketItemSyncBusiness == null)
                {
                    _snappMarketItemSyncBusiness = ServiceFactory.Create<ISnappMarketItemSyncBusiness>();
                }
                return _snappMarketItemSyncBusiness;
            }
        }

        /// <summary>
        /// Rejects a null client so later calls never fail on a missing client.
        /// </summary>
        public SnappMarketItemSyncService(SnappMarketClientApi clientApi)
        {
            if (clientApi == null)
                throw new ArgumentNullException("clientApi");
            _snappMarketClientApi = clientApi;
        }

        /// <summary>
        /// Without an argument the shared SnappMarketClientApi.Instance is used.
        /// </summary>
        public SnappMarketItemSyncService()
        {
            _snappMarketClientApi = SnappMarketClientApi.Instance;
        }

        /// <summary>
        /// A 429 becomes an SgException with the too-many-requests message; any other API exception
        /// is rethrown with `throw;`, which keeps its original stack trace.
        /// </summary>
        public List<SnappMarketItemInfo> GetItems()
        {
            try
            {
                return GetItemsCore();
            }
            catch (SnappMarketApiException apiEx)
            {
                ReThrowIfTooManyRequests(apiEx);
                throw;
            }
        }

        /// <summary>
        /// Requests pages of 100 products until the page counter passes the total page count
        /// reported by the API.
        /// </summary>
        private List<SnappMarketItemInfo> GetItemsCore()
        {
            EnsureVendorCodeLoaded();

            var allProducts = new List<SnapGetAllProductInfoProduct>();
            int currentPage = 1;
            // Starts at 1 so the first page is always requested; if no response reports a positive
            // TotalPage, the loop stops after that one page.
            int totalPage = 1;
            int requestCount = 0;

            do
            {
                var request = new SnapGetAllProductInfoRequest
                {
                    VendorCode = _snappMarketClientApi.VendorCode,
                    Page = currentPage,
                    PerPage = 100
                };

                // Blocks on the asynchronous call, so the whole sync runs synchronously on the
                // calling thread.
                SnapGetAllProductInfoResponse response = _snappMarketClientApi.GetAllProductInfo(request, CancellationToken.None).GetAwaiter().GetResult();
                requestCount++;

                if (response != null &&
                    response.Data != null &&
                    response.Data.Products != null)
                {
                    // Null products and products with a blank barcode are dropped, since barcodes
                    // are the only key used to match items.
                    allProducts.AddRange(
                        response.Data.Products
                            .Where(product => product != null && !string.IsNullOrWhiteSpace(product.Barcode)));
                }

                if (response != null && response.Data != null && response.Data.Pagination != null && response.Data.Pagination.TotalPage > 0)
                {
                    totalPage = response.Data.Pagination.TotalPage;
                }

                currentPage++;

                // After every 3 requests, pause for 1.0 seconds (when more pages remain).
                if (requestCount % 3 == 0 && currentPage <= totalPage)
                {
                    // With 7 pages this sleeps after requests 3 and 6 only; with exactly 6 pages
                    // no sleep follows request 6 because currentPage becomes 7 and no page
                    // remains.
                    Thread.Sleep(1000);
                }
            } while (currentPage <= totalPage);

            // Price is multiplied by 10, the inverse of ConvertToSnappPrice: a remote 12,500
            // becomes 125,000 locally, so local and remote prices can be compared in one unit.
            return allProducts
                .Select(product => new SnappMarketItemInfo
                {
                    Barcode = product.Barcode,
                    Price = product.Price * 10,
                    Discount = Convert.ToDecimal(product.Discount),
                    AvailableStock = product.Stock,
                    IsActive = product.IsActive
                })
                .ToList();
        }

        /// <summary>
        /// Entry point for syncing; 429 handling matches GetItems.
        /// </summary>
        public SnappMarketSyncResult SyncSnappItems(DsSnappMarketItemSync dataset, IList<SnappMarketItemSyncRow> selectedRows)
        {
            try
            {
                return SyncSnappItemsCore(dataset, selectedRows);
            }
            catch (SnappMarketApiException apiEx)
            {
                ReThrowIfTooManyRequests(apiEx);
                throw;
            }
        }

        /// <summary>
        /// Returns normally for any other status, leaving the caller's `throw;` to rethrow the
        /// original exception.
        /// </summary>
        private static void ReThrowIfTooManyRequests(SnappMarketApiException ex)
        {
            if (ex != null && ex.StatusCode == (HttpStatusCode)429)
            {
                throw new SgException(SnappMarketBusinessMessage.SnappMarketTooManyRequests);
            }
        }

        /// <summary>
        /// Performs at most one price request, one stock request, one zero-stock plus one
        /// deactivate request, and two full product fetches.
        /// </summary>
        private SnappMarketSyncResult SyncSnappItemsCore(DsSnappMarketItemSync dataset, IList<SnappMarketItemSyncRow> selectedRows)
        {
            var result = new SnappMarketSyncResult();
            // An empty or missing table returns an empty result without any remote call.
            if (dataset == null || dataset.SnappMarketItemSync == null || dataset.SnappMarketItemSync.Count == 0)
            {
                return result;
            }

            // Build all local items (exclude deleted rows and empty barcodes)
            var localItems = dataset.SnappMarketItemSync.Rows.Cast<SnappMarketItemSyncRow>()
                .Where(row => row.RowState != DataRowState.Deleted && !string.IsNullOrWhiteSpace(row.BarCode))
                .ToList();

            // Split by row state
            var deletedRows = dataset.SnappMarketItemSync.Rows.Cast<SnappMarketItemSyncRow>()
                .Where(row => row.RowState == DataRowState.Deleted)
                .ToList();

            // Filter by selectedRows
            var selectedSet = selectedRows != null ? new HashSet<SnappMarketItemSyncRow>(selectedRows) : new HashSet<SnappMarketItemSyncRow>();
            // Only rows that are both selected and non-deleted with a barcode are processed; a
            // null selectedRows means nothing is processed, though deleted rows still continue the
            // sync.
            var toProcess = localItems.Where(row => selectedSet.Contains(row)).ToList();

            // Returns before any remote call when nothing is selected and nothing is deleted, so
            // removals only happen alongside a selection or a deletion.
            if (toProcess.Count == 0 && deletedRows.Count == 0)
            {
                return result;
            }

            // Build a set of barcodes for all local items (for detecting removed items)
            var localBarcodes = new HashSet<string>(localItems.Select(r => r.BarCode), StringComparer.OrdinalIgnoreCase);

            // Fetch Snapp data to compare
            List<SnappMarketItemInfo> snappItems = GetItems();
            // Indexes only active remote items, keeping the first of duplicate barcodes, which are
            // compared case-insensitively. An inactive remote item counts as not found, so it
            // receives both a price and a stock update. The local barcode set above also contains
            // unselected rows, so those are never deactivated.
            var snappByBarcode = snappItems != null
                ? snappItems.Where(i => i.IsActive).GroupBy(i => i.Barcode, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, SnappMarketItemInfo>(StringComparer.OrdinalIgnoreCase);

            // Ensure vendor code is loaded
            EnsureVendorCodeLoaded();
            // GetItems has already ensured the vendor code, so this call only refreshes settings
            // if the code is still blank.
            string vendorCode = _snappMarketClientApi.VendorCode;

            // Filter selected items to only those whose price or discount differ
            var priceChanges = toProcess
                .Where(row =>
                {
                    if (!snappByBarcode.TryGetValue(row.BarCode, out SnappMarketItemInfo snappItem))
                        return true; // not found on Snapp, needs change
                    // Prices are compared in Snapp units after flooring: a local 125,009 and a
                    // remote 12,500 (125,000 locally) both give 12,500, so no update is sent.
                    // Discounts are compared as exact decimals.
                    return ConvertToSnappPrice(row.Price) != ConvertToSnappPrice(snappItem.Price)
                        || row.Discount != snappItem.Discount;
                })
                .ToList();

            if (priceChanges.Count > 0)
            {
                // All changed rows go in one request, with the discount narrowed to float.
                var req = new SnapProductDetailsRequest
                {
                    VendorCode = vendorCode,
                    Products = priceChanges.Select(row => new SnapProductDetailItem
                    {
                        Barcode = row.BarCode,
                        Price = ConvertToSnappPrice(row.Price),
                        Discount = Convert.ToSingle(row.Discount)
                    }).ToList()
                };
                _snappMarketClientApi.ProductDetails(req, CancellationToken.None).GetAwaiter().GetResult();
            }

            // Stock is compared after ConvertToSnappInt, so a local -3 against a remote 0 gives 0
            // on both sides and needs no update.
            var stockChanges = toProcess
                .Where(row =>
                {
                    if (!snappByBarcode.TryGetValue(row.BarCode, out SnappMarketItemInfo snappItem))
                        return true; // not found on Snapp, needs change
                    return ConvertToSnappInt(row.AvailableStock) != snappItem.AvailableStock;
                })
                .ToList();

            if (stockChanges.Count > 0)
            {
                var req = new SnapStockRequest
                {
                    VendorCode = vendorCode,
                    Stocks = stockChanges.Select(row => new SnapStockItem
                    {
                        Barcode = row.BarCode,
                        Stock = ConvertToSnappInt(row.AvailableStock)
                    }).ToList()
                };
                _snappMarketClientApi.Stock(req, CancellationToken.None).GetAwaiter().GetResult();
            }

            // Items on Snapp that are not in local list at all should be deactivated
            var itemsToRemove = snappByBarcode.Values.Where(snapp => snapp.IsActive && !localBarcodes.Contains(snapp.Barcode)).ToList();
            // Absent items first get stock 0, then a separate request sets them inactive.
            if (itemsToRemove.Count > 0)
            {
                var zeroStockReq = new SnapStockRequest
                {
                    VendorCode = vendorCode,
                    Stocks = itemsToRemove.Select(item => new SnapStockItem
                    {
                        Barcode = item.Barcode,
                        Stock = 0
                    }).ToList()
                };
                _snappMarketClientApi.Stock(zeroStockReq, CancellationToken.None).GetAwaiter().GetResult();

                var deactivateReq = new SnapActiveRequest
                {
                    VendorCode = vendorCode,
                    Products = itemsToRemove.Select(item => new SnapActiveItem
                    {
                        Barcode = item.Barcode,
                        Active = false
                    }).ToList()
                };
                _snappMarketClientApi.Active(deactivateReq, CancellationToken.None).GetAwaiter().GetResult();
            }

            // Re-fetch Snap data after changes for verification
            List<SnappMarketItemInfo> verifiedItems = GetItems();
            // Unlike the index above, this one includes inactive items so deactivations can be
            // confirmed.
            var verifiedByBarcode = verifiedItems != null
                ? verifiedItems.GroupBy(i => i.Barcode, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, SnappMarketItemInfo>(StringComparer.OrdinalIgnoreCase);

            // One timestamp is shared by every row updated in this run.
            var now = DateTime.Now;
            var hasDbChanges = false;

            foreach (SnappMarketItemSyncRow row in toProcess)
            {
                var item = new SnappMarketSyncResultItem { Barcode = row.BarCode };

                bool exists = false;
                bool priceMatch = false;
                bool discountMatch = false;
                bool stockMatch = false;

                // A row missing from the re-fetch keeps its previous Snapp columns and LastSync,
                // and its result flags stay false.
                if (verifiedByBarcode.TryGetValue(row.BarCode, out SnappMarketItemInfo snappResult))
                {
                    exists = true;
                    priceMatch = ConvertToSnappPrice(snappResult.Price) == ConvertToSnappPrice(row.Price);
                    discountMatch = snappResult.Discount == row.Discount;
                    stockMatch = snappResult.AvailableStock == ConvertToSnappInt(row.AvailableStock);

                    // Price and discount must both match for the price to count as synced.
                    item.PriceSynced = priceMatch && discountMatch;
                    item.StockSynced = stockMatch;

                    // Update DB row with current Snapp data
                    row.SnappPrice = snappResult.Price;
                    // SnappPrice holds the remote price already scaled back to the local unit.
                    row.SnappAvailableStock = snappResult.AvailableStock;
                    row.SnappIsAvtice = snappResult.IsActive;
                    row.SnappDiscount = snappResult.Discount;
                    row.LastSync = now;
                    hasDbChanges = true;
                }

                // The message is set even when the item was not found, so every processed row gets
                // a result.
                row.Result = BuildSyncResultMessage(exists, priceMatch, discountMatch, stockMatch);
                result.Items.Add(item);
            }

            // Handle removed items
            foreach (SnappMarketItemInfo snapp in itemsToRemove)
            {
                var item = new SnappMarketSyncResultItem { Barcode = snapp.Barcode };
                // A removed item missing from the re-fetch is reported with Deactivated left false
                // and is not added to DeactivatedBarcodes.
                if (verifiedByBarcode.TryGetValue(snapp.Barcode, out SnappMarketItemInfo snappResult))
                {
                    item.Deactivated = !snappResult.IsActive;
                    if (item.Deactivated)
                    {
                        result.DeactivatedBarcodes.Add(snapp.Barcode);
                    }
                }
                result.Items.Add(item);
            }

            // Handle deleted rows - skip barcodes that still exist in local items
            foreach (SnappMarketItemSyncRow deletedRow in deletedRows)
            {
                // Current values of a deleted DataRow cannot be read, so the barcode is read
                // through GetAvailableValue instead of the BarCode property.
                string deletedBarcode = deletedRow.GetAvailableValue<string>(SnappMarketItemSyncDataTable.BarCodeColumnName);
                // Deleted rows without a barcode are skipped and stay deleted.
                if (string.IsNullOrWhiteSpace(deletedBarcode)) continue;

                // Skip if the barcode still exists in local items
                if (localBarcodes.Contains(deletedBarcode)) continue;

                // Barcode is truly gone from local - check if Snapp still has it active
                if (verifiedByBarcode.TryGetValue(deletedBarcode, out SnappMarketItemInfo snappDeleted))
                {
                    // Such a barcode was not in the local set, so it was sent for deactivation; if
                    // it is still active remotely, the deletion is undone so the local row
                    // survives the save.
                    if (snappDeleted.IsActive)
                    {
                        deletedRow.RejectChanges();
                        // Fixed failure message, written after RejectChanges so it is not
                        // discarded.
                        deletedRow.Result = "غيرفعال\u200Cسازي ناموفق";
                    }
                }
            }

            // Accept changes on unselected rows that are not newly added
            foreach (SnappMarketItemSyncRow unselectedRow in localItems.Where(r => !selectedSet.Contains(r) && r.RowState != DataRowState.Added))
            {
                // Marks unselected edited rows unchanged so the save does not write them; added
                // rows are left alone so new rows are still inserted.
                unselectedRow.AcceptChanges();
            }

            // Saves when any processed row received Snapp data or the dataset still has pending
            // changes such as deletions.
            if (hasDbChanges || dataset.HasAnyChanges())
            {
                SnappMarketItemSyncBusiness.Save(dataset);
            }

            return result;
        }

        private void EnsureVendorCodeLoaded()
        {
            // Settings are refreshed only while the vendor code is blank, so a loaded code costs
            // no extra call.
            if (string.IsNullOrWhiteSpace(_snappMarketClientApi.VendorCode))
            {
                _snappMarketClientApi.RefreshSettings();
            }
        }

        /// <summary>
        /// Converts a decimal stock value to int safely.
        /// Returns 0 for non-positive values and throws for values exceeding int.MaxValue.
        /// </summary>
        private static int ConvertToSnappInt(decimal value)
        {
            if (value <= 0m)
            {
                return 0;
            }

            if (value > int.MaxValue)
            {
                throw new SgException();
            }

            // decimal.ToInt32 truncates toward zero, so a stock of 7.9 becomes 7.
            return decimal.ToInt32(value);
        }

        /// <summary>
        /// Converts price from database format (Rial) to Snapp format by dividing by 10.
        /// </summary>
        private static int ConvertToSnappPrice(decimal value)
        {
            if (value <= 0m)
            {
                return 0;
            }

            // Convert from Rial to Snapp format. Truncation is intentional. The range is checked
            // on the converted price, so a Rial price above int.MaxValue whose tenth still fits is
            // sent.
            decimal snappPrice = decimal.Floor(value / 10);
            // Example: 125,999 Rial becomes floor(12,599.9) = 12,599.
            if (snappPrice > int.MaxValue)
            {
                throw new SgException();
            }

            return decimal.ToInt32(snappPrice);
        }

        /// <summary>
        /// Returns one of three fixed messages: one when the item was missing after verification,
        /// one when all three checks pass, and otherwise a failure message.
        /// </summary>
        private static string BuildSyncResultMessage(bool verifiedFound, bool priceOk, bool discountOk, bool stockOk)
        {
            if (!verifiedFound)
            {
                return "اطلاعات از اسنپ دريافت نشد";
            }

            if (priceOk && discountOk && stockOk)
            {
                return "همگام‌سازي موفق";
            }

            // Failed fields are listed in price, discount, stock order, joined with an
            // Arabic-script comma, before a fixed suffix.
            var failedFields = new List<string>();
            if (!priceOk) failedFields.Add("قيمت");
            if (!discountOk) failedFields.Add("تخفيف");
            if (!stockOk) failedFields.Add("موجودي");

            return "همگام‌سازي ناموفق: " + string.Join("، ", failedFields) + " خطا از سرويس اسنپ ماركت";
        }
    }
}
