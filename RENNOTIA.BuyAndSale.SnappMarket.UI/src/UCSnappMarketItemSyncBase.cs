using RENNOTIA.Controls;

namespace RENNOTIA.BuyAndSale.SnappMarket.UI
{
    /// <summary>
    /// Base of the item sync screen: a shell panel, opened by type from the SnappMarketItemSync
    /// action. The screen keeps and loads its own entity.
    /// </summary>
    public class UCSnappMarketItemSyncBase : SgDefaultThemedBaseShellPanel
    {
    }
}
