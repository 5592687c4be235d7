-- Read view of the replacements: the replaced order line's barcode and title, and the replacement
-- product's title.
CREATE VIEW IF NOT EXISTS POS.[vwSnappMarketOrderInvoiceItemReplacement] AS
SELECT r.*,
       i.[Title] AS [OriginalItemTitle],
       i.[Barcode] AS [OriginalBarcode],
       (SELECT it.[Title] FROM [Item] it WHERE it.[BarCode] = r.[ReplacementBarcode] LIMIT 1) AS [ReplacementTitle]
FROM [SnappMarketOrderInvoiceItemReplacement] r
LEFT JOIN [SnappMarketOrderInvoiceItem] i ON i.[SnappMarketOrderInvoiceItemID] = r.[SnappMarketOrderInvoiceItemRef]
