// Stand-in for DevComponents.DotNetBar's ButtonX, LabelX and Controls.TextBoxX (commercial, not served):
// a Button, a Label and a TextBox.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
    }

    public class LabelX : Label
    {
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }
}
