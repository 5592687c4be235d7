// Stand-in for DevComponents.DotNetBar.PanelEx (commercial, not served): a Panel that draws its Text.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();

        /// <summary>
        /// Only the border and the text are drawn. DotNetBar's PanelEx also paints the style's
        /// gradient background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Style.Border == eBorderType.SingleLine)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (!string.IsNullOrEmpty(Text))
                using (var format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
                using (var brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
        }
    }

    public class ColorScheme
    {
        public Color ItemDesignTimeBorder { get; set; }
    }
}
