-- Read view of the orders: the stored order, its prices in Rial (the marketplace's prices are in Toman)
-- and the number of the sale invoice issued for it.
CREATE VIEW IF NOT EXISTS POS.[vwSnappMarketOrderInvoice] AS
SELECT o.*,
       o.[TotalPrice] * 10 AS [TotalPriceRial],
       o.[PackingPrice] * 10 AS [PackingPriceRial],
       o.[DeliveryPrice] * 10 AS [DeliveryPriceRial],
       (SELECT MAX(s.[Number]) FROM [SaleInvoice] s WHERE s.[SnappMarketOrderInvoiceRef] = o.[SnappMarketOrderInvoiceID]) AS [SaleInvoiceNumber],
       (SELECT TOTAL(i.[Price] * i.[Quantity]) FROM [SnappMarketOrderInvoiceItem] i WHERE i.[SnappMarketOrderInvoiceRef] = o.[SnappMarketOrderInvoiceID]) * 10 AS [ProductsTotalPriceRial]
FROM [SnappMarketOrderInvoice] o
