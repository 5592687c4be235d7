/*
 * Adds three lookups over order invoices keyed by their Code. One runs raw SQL that picks, for
 * each Code within an OrderDate range, the row with the highest ID and maps that ID to its
 * Version. The other two use the framework fetch filter on a trimmed code and return either the
 * newest single row or every matching ID. Blank codes return before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using RENNOTIA.Framework.DAL;
using RENNOTIA.Framework.Helper;
using RENNOTIA.BuyAndSale.SnappMarket.Common;

namespace RENNOTIA.BuyAndSale.SnappMarket.Business
{
    public class SnappMarketOrderInvoiceDAO : DsSnappMarketOrderInvoiceBaseDAO
    {
        internal Dictionary<int, int> FindLatestVersionByCode(DateTime from, DateTime to)
        {
            // Both date bounds are inclusive; rows sharing a Code are ranked by descending ID, so
            // rn = 1 keeps the highest ID, not the latest CreationDate.
            DataTable table = DatabaseHelper.GetDataTable(@"
                SELECT SnappMarketOrderInvoiceID, Version
                FROM (
                    SELECT SnappMarketOrderInvoiceID, Version,
                           ROW_NUMBER() OVER (PARTITION BY Code ORDER BY SnappMarketOrderInvoiceID DESC) AS rn
                    FROM POS.SnappMarketOrderInvoice
                    WHERE OrderDate >= @from AND OrderDate <= @to
                ) AS Latest
                WHERE Latest.rn = 1;",
                new SqlParameter("@from", from),
                new SqlParameter("@to", to));

            Dictionary<int, int> result = new Dictionary<int, int>(table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                // The result is keyed by invoice ID, not by Code; through the indexer, a repeated
                // ID would keep the last Version read.
                result[Convert.ToInt32(row["SnappMarketOrderInvoiceID"])] = Convert.ToInt32(row["Version"]);
            }

            return result;
        }

        internal DsSnappMarketOrderInvoice FindLatestByCode(string code)
        {
            // Null, empty or whitespace codes give null rather than an empty dataset, so callers
            // must check for it.
            if (string.IsNullOrWhiteSpace(code))
            {
                return null;
            }

            FetchEffect effect = new FetchEffect().AddFilter(new SimpleFilter(
                SnappMarketOrderInvoiceDataTable.CodeColumnName,
                SimpleFilterCondition.EqualTo,
                code.Trim()));
            // The newest CreationDate wins, and ties fall back to the higher ID; TopCount = 1 then
            // keeps only that row.
            effect.AddOrderByItems(new OrderByItems
            {
                new OrderByItem(SnappMarketOrderInvoiceDataTable.CreationDateColumnName, OrderByDirection.Desc),
                new OrderByItem(SnappMarketOrderInvoiceDataTable.SnappMarketOrderInvoiceIDColumnName, OrderByDirection.Desc)
            });
            effect.TopCount = 1;

            return FetchByEffect(effect);
        }

        internal List<int> FindAllIDsByCode(string code)
        {
            List<int> result = new List<int>();
            // A blank code gives an empty list, never null.
            if (string.IsNullOrWhiteSpace(code))
            {
                return result;
            }

            FetchEffect effect = new FetchEffect().AddFilter(new SimpleFilter(
                SnappMarketOrderInvoiceDataTable.CodeColumnName,
                SimpleFilterCondition.EqualTo,
                code.Trim()));

            DsSnappMarketOrderInvoice ds = FetchByEffect(effect);
            if (ds != null && ds.SnappMarketOrderInvoice != null)
            {
                // All rows matching the code are collected, in whatever order the fetch returns
                // them.
                result.AddRange(ds.SnappMarketOrderInvoice.Select(r => r.SnappMarketOrderInvoiceID));
            }

            return result;
        }
    }
}
