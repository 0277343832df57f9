/*
 * Measures and draws small text labels framed by a rounded one-pixel border, in the system dialog
 * font at a given em size. GetSize gives the label box: text plus padding plus two pixels for the
 * border. Callers pass that size, or a narrower one, to Render, which draws the border and then
 * the text: centered when it fits, or left-aligned with an ellipsis when it doesn't.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Suitcase.Utils;

namespace Suitcase.FontPane.Previews.Renderers
{
    static class BorderedLabelRenderer
    {
        /// <summary>
        /// Two pixels left and right and one pixel top and bottom between the text and the border.
        /// </summary>
        private static Padding kPadding = new Padding(2, 1, 2, 1);
        private const int kBorderRadius = 3;
        private const int kBorderWidth  = 1;

        public static Size GetSize(string labelText, float textEmSize, int maxWidth = 0)
        {
            Size    labelSize   = new Size();

            using (Font f = GetFont(textEmSize))
            {
                labelSize   = TextRenderer.MeasureText(labelText, f);
            }

            // Example: text measuring 50 by 13 gives a 56 by 17 label; the extra 2 on each axis is
            // the one-pixel border on both sides.
            labelSize.Width += kPadding.Left + kPadding.Right + 2;
            labelSize.Height += kPadding.Top + kPadding.Bottom + 2;

            // A positive maxWidth replaces the measured width outright, even when it is wider than
            // the text needs.
            if (maxWidth > 0) labelSize.Width = maxWidth;

            return labelSize;
        } // GetSize()

        public static void Render(Graphics graphics, Point topLeft, string labelText, float textEmSize, Size size, Color textColor, Color borderColor)
        {
            bool    truncated   = false;

            Render(graphics, topLeft, labelText, textEmSize, size, textColor, borderColor, out truncated);
        } // Render()

        public static void Render(Graphics graphics, Point topLeft, string labelText, float textEmSize, Size size, Color textColor, Color borderColor, out bool truncated)
        {
            Rectangle   rect         = new Rectangle(topLeft, size);

            truncated = false;
            using (GraphicsPath rectPath = GraphicsUtils.GetRoundedRect(rect, kBorderRadius))
            {
                GraphicsUtils.DrawRoundedRect(graphics, borderColor, Color.Transparent, kBorderWidth, rectPath);
            }

            using (Font f = GetFont(textEmSize))
            {
                // Includes padding and border, so it compares like for like with a size that came
                // from GetSize.
                Size textSize    = GetSize(labelText, textEmSize);
                TextFormatFlags textFormat  = TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis | TextFormatFlags.NoPadding;

                // Padding.Size is (4, 2), so the box grows by 4 px on each side horizontally and
                // by 2 px vertically, which turns a 56-wide label into a 64-wide text box.
                rect.Inflate(kPadding.Size);
                rect.Offset(1,0);

                if (textSize.Width > size.Width)
                {
                    textFormat |= TextFormatFlags.Default;
                    // Shrinks the box by 8 px per side, so the 64-wide box becomes 48 wide: the
                    // text ends 4 px inside the border on each side.
                    rect.Inflate(-(kPadding.Left * 2 + kPadding.Right * 2), 0);
                    truncated = true;
                }
                else
                {
                    textFormat |= TextFormatFlags.HorizontalCenter;
                }

                TextRenderer.DrawText(graphics, labelText, f, rect, textColor, textFormat);
            }
        } // Render()

        /// <summary>
        /// Builds a new Font on every call; the caller owns it and must dispose it.
        /// </summary>
        private static Font GetFont(float size)
        {
            using (FontFamily fontFamily = SystemFonts.DialogFont.FontFamily)
            {
                return new Font(fontFamily.Name, size);
            }
        } // GetFont()
    } // BorderedLabelRenderer class
} // Suitcase.FontPane.Previews.Renderers namespace
