/*
 * List view for SnappMarket orders that offers two named views, today's orders and all orders, and
 * reshapes two grid columns. GetList loads every order and filters in memory by whatever key
 * SetListView last stored.
 */
#region

using RENNOTIA.Framework.Common;
using RENNOTIA.Framework.UI;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace RENNOTIA.BuyAndSale.SnappMarket.Common
{
    public class SnappMarketOrderInvoiceListUIView : SnappMarketOrderInvoiceDefaultUIView, IListViewProvider
    {
        /// <summary>
        /// Display format for the order date column: the date plus hours and minutes.
        /// </summary>
        private const string OrderDateFormat = "yyyy/MM/dd HH:mm";

        /// <summary>
        /// Null until SetListView is called; any key other than All, null included, shows today's
        /// orders.
        /// </summary>
        private string _listViewKey;

        public override List<SnappMarketOrderInvoiceRow> GetList()
        {
            var result = Framework.Service.ServiceFactory.Create<ISnappMarketOrderInvoiceBusiness>().FetchAll().SnappMarketOrderInvoice.Rows.Cast<SnappMarketOrderInvoiceRow>().ToList();

            // Only the key All skips filtering. Every other key keeps orders whose date part
            // equals the date from DatabaseHelper.GetNow, so an order placed at 23:50 yesterday is
            // dropped.
            switch (_listViewKey)
            {
                case "All":
                    break;
                default:
                    var today = Framework.Helper.DatabaseHelper.GetNow().Date;
                    result = result.Where(i => i.OrderDate.Date == today).ToList();
                    break;
            }

            return result;
        }

        IDictionary<string, string> IListViewProvider.ListViews => _listViews;
        void IListViewProvider.SetListView(string listViewKey)
        {
            _listViewKey = listViewKey;
        }
        string IListViewProvider.DefaultViewKey => "Today";

        public override void GetColumns(List<ColumnInfo> columns)
        {
            base.GetColumns(columns);

            ConfigureOrderDateColumn(columns);
            ConfigurePartyPhoneColumn(columns);
        }

        /// <summary>
        /// Replaces the base order date column with a DateTimeColumnInfo that uses OrderDateFormat,
        /// copying the original's titles and display settings. A width of 0 or less becomes 130,
        /// and nothing happens if the base list has no such column.
        /// </summary>
        private static void ConfigureOrderDateColumn(List<ColumnInfo> columns)
        {
            var idx = columns.FindIndex(c => c.PropertyName == SnappMarketOrderInvoiceDataTable.OrderDateColumnName);
            if (idx < 0) return;

            var original = columns[idx];
            columns[idx] = new DateTimeColumnInfo(
                SnappMarketOrderInvoiceDataTable.OrderDateColumnName,
                original.TitlePersian, original.TitleEnglish,
                OrderDateFormat)
            {
                Visible = original.Visible,
                Order = original.Order,
                Visibility = original.Visibility,
                DefaultDisplayWidth = original.DefaultDisplayWidth > 0 ? original.DefaultDisplayWidth : 130,
                IsSearchField = original.IsSearchField,
                IsSecondText = original.IsSecondText,
                ExplicitLeftToRight = original.ExplicitLeftToRight
            };
        }

        private static void ConfigurePartyPhoneColumn(List<ColumnInfo> columns)
        {
            // Phone numbers are forced to display left to right; a missing column is ignored.
            var phone = columns.Find(c => c.PropertyName == SnappMarketOrderInvoiceDataTable.PartyPhoneColumnName);
            if (phone != null) phone.ExplicitLeftToRight = true;
        }

        /// <summary>
        /// Keys map to the Persian captions shown to the user, and must match the keys tested in
        /// GetList and returned by DefaultViewKey.
        /// </summary>
        private static readonly Dictionary<string, string> _listViews = new Dictionary<string, string>()
        {
            {"Today", "سفارش\u200Cهاي امروز" },
            {"All", "همه سفارش\u200Cها" },
        };
    }
}
