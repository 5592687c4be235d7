// Stand-in for DevComponents.DotNetBar's style classes and enums (commercial, not served).
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
    }

    /// <summary>
    /// Only Alignment and Border are read, by PanelEx. DotNetBar also paints with the colors and
    /// the gradient angle.
    /// </summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public enum eDotNetBarStyle { Office2003, Office2007 }
    public enum eColorSchemePart { None, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eBorderType { None, SingleLine }
    public enum eButtonStyle { Default, ImageAndText }
}
