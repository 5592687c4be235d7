// Stand-in for DevComponents.DotNetBar's LabelItem, the settings of TextBoxX's custom buttons and
// the enums DatabaseSetup sets (commercial, not served). The custom buttons are not shown.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class LabelItem : BaseItem
    {
    }

    public class InputButtonSettings
    {
        public int DisplayPosition { get; set; }
        public Image Image { get; set; }
        public string Text { get; set; }
    }

    public enum eButtonColor { Default, OrangeWithBackground }
    public enum eCornerType { Default, Square }
    public enum eBarType { Toolbar, StatusBar }
}

// DatabaseSetup's FrmUpdateCompany imports this namespace and uses nothing from it.
namespace DevComponents.DotNetBar.Metro
{
    internal static class NamespaceMarker
    {
    }
}
