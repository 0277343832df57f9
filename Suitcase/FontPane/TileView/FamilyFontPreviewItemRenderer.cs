/*
 * Paints a font family's header row in the tile view. OnPaint fills the row, draws lines along its
 * top and bottom edges, then writes the family name in bold over the fill. The title step narrows
 * and shifts its own copy of the rectangle, so the background pass keeps the full row bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Suitcase.FontPane.TileView
{
    internal class FamilyFontPreviewItemRenderer : TileViewItemRenderer
    {
        public FamilyFontPreviewItemRenderer(TileViewItem item)
            : base(item)
        {
        }

        /// <summary>
        /// The background goes first so the title text lands on top of the fill instead of being
        /// covered by it.
        /// </summary>
        public override void OnPaint(Rectangle rect, Graphics gdc)
        {
            DrawBackground(rect, gdc);
            DrawTitleText(rect, gdc);
        }

        private void DrawBackground(Rectangle rect, Graphics gdc)
        {
            using (var backgroundBrush = new SolidBrush(SuitcaseColors.FontFamilyBackground))
                gdc.FillRectangle(backgroundBrush, rect);

            using (var borderPen = new Pen(SuitcaseColors.FontFamilyBorder))
            {
                // Draw top
                gdc.DrawLine(borderPen, new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top));
                // Draw Bottom
                gdc.DrawLine(borderPen, new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Bottom));
            }
        }

        private void DrawTitleText(Rectangle rect, Graphics gdc)
        {
            using (var font = GetTitleTextFont())
            {
                var previewItem = this.item as FamilyTileViewItem;
                // Rectangle is a struct passed by value, so this only changes the local copy. With
                // left and right margins of 4, Horizontal is 8, so the text area starts 4 px
                // further right and loses 8 px of width.
                rect.Inflate(-(previewItem.Margin.Horizontal / 2), 0);
                // The text then moves kTextOffset (4 px) further right without losing width, so
                // long names may run to the ellipsis sooner.
                rect.Offset(kTextOffset, 0);
                gdc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                TextRenderer.DrawText(gdc, previewItem.FamilyName, font, rect,
                             SuitcaseColors.BlackText,
                             TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis);
            }
        }

        private Font GetTitleTextFont()
        {
            using (var fontFamily = System.Drawing.SystemFonts.DialogFont.FontFamily)
            {
                // Each call builds a new Font that the caller owns; DrawTitleText disposes it
                // through its using block.
                return new Font(fontFamily.Name, kTitleFontEm, System.Drawing.FontStyle.Bold);
            }
        }

        const float kTitleFontEm = 11.0f;
        const int kPadding = 2;        // space between tiles
        const int kTextOffset = 4;     // offset to title and descriptions in icon view

    }
}
