-- Read view of the order lines: the marketplace's unit fee before the line discount, the line discount and the
-- line's net price, in Rial (the marketplace's prices are in Toman; a line's Price already has its discount's
-- share per unit taken off).
CREATE VIEW IF NOT EXISTS POS.[vwSnappMarketOrderInvoiceItem] AS
SELECT i.[SnappMarketOrderInvoiceItemID], i.[SnappMarketOrderInvoiceRef], i.[RowNumber], i.[Barcode], i.[Quantity], i.[Title],
       i.[Discount], i.[Price], i.[Vat], i.[BundleCode], i.[Version], i.[FeeDasht], i.[Stock], i.[TitleDasht],
       (i.[Price] + IFNULL(i.[Discount], 0) * 1.0 / NULLIF(i.[Quantity], 0)) * 10 AS [FeeSnappMarket],
       IFNULL(i.[Discount], 0) * 10 AS [DiscountSnappMarket],
       i.[Price] * i.[Quantity] * 10 AS [NetPriceSnappMarket]
FROM [SnappMarketOrderInvoiceItem] i
