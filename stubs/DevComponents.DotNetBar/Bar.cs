// Stand-in for DevComponents.DotNetBar.Bar, BaseItem and ButtonItem (commercial, not served):
// a ToolStrip whose items are menu items; an item's sub items drop down from it.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : ToolStrip, ISupportInitialize
    {
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BaseItem : ToolStripMenuItem
    {
    }

    public class ButtonItem : BaseItem
    {
        public ToolStripItemCollection SubItems => DropDownItems;

        public int ImagePaddingHorizontal { get; set; }

        public eButtonStyle ButtonStyle
        {
            get => DisplayStyle == ToolStripItemDisplayStyle.ImageAndText ? eButtonStyle.ImageAndText : eButtonStyle.Default;
            set => DisplayStyle = value == eButtonStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
        }
    }
}
