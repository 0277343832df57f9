/*
 * Paints a details tile: it stores the tile bounds, fits the item's FontDetailsPanel control
 * inside them, and draws a filled triangle above the panel's top edge. The panel has to be moved
 * before the triangle is drawn, because DrawArrow reads the panel's new bounds. The triangle's
 * apex sits at ArrowLocationX, which the item supplies.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Suitcase.Objects;

namespace Suitcase.FontPane.TileView
{
    class DetailsTileViewItemRenderer : TileViewItemRenderer
    {
        const int               kRoundedRectRadius      = 5;
        const int               kBorderWidth            = 2;
        const int               kBorderWidthSelected    = 5;
        readonly Padding        kPadding                = new Padding(2, 0, 2, 0);
        const float kDetailsFontEm = 12;
        const int kYOffset = 15;

        public DetailsTileViewItemRenderer(TileViewItem detailsItem) : base(detailsItem)
        {

        } // DetailsTileViewItemRenderer()

        public override void OnPaint(Rectangle rect, Graphics gdc)
        {
            // Assumes the item is a DetailsTileViewItem; any other item type gives null here.
            DetailsTileViewItem detailsPane = item as DetailsTileViewItem;

            base.OnPaint(rect, gdc);

            detailsPane.BoundingRect = rect;

            // Margin.Horizontal and Margin.Vertical are the sums of both sides, so each edge moves
            // in by the full margin total.
            rect.Inflate(-item.Margin.Horizontal, -item.Margin.Vertical);
            // The vertical inset cancels the margin step, so the panel top ends exactly kYOffset
            // (15 px) below the tile top. Example: with a margin total of 4, the first step moves
            // the top down 4 and this step moves it down 11 more. Horizontally each edge moves in
            // by 4 more pixels.
            rect.Inflate(-kPadding.Horizontal, -(kYOffset - item.Margin.Vertical));

            detailsPane.FontDetailsPanel.Size     = rect.Size;
            detailsPane.FontDetailsPanel.Location = rect.Location;

            DrawArrow(rect, gdc, detailsPane);
        }

        private void DrawArrow(Rectangle rect, Graphics gdc, DetailsTileViewItem detailsPane)
        {
            using (GraphicsPath myPath = new GraphicsPath())
            {
                Color borderColor = SuitcaseColors.TileBorder;


                // Pointer offset from Top
                int detailsPaneTop = detailsPane.FontDetailsPanel.Bounds.Top;
                // The base is 20 px wide and lies on the panel's top edge; the apex is kYOffset
                // higher, which brings it back to the tile's top edge.
                Point[] lines = new Point[3]
                {
                    new Point(detailsPane.ArrowLocationX - 10, detailsPaneTop),
                    new Point(detailsPane.ArrowLocationX, detailsPaneTop - kYOffset),
                    new Point(detailsPane.ArrowLocationX + 10, detailsPaneTop)
                };
            
                myPath.AddLines(lines);
                // Closes the three points into a triangle so that FillPath fills it.
                myPath.CloseAllFigures();
                using (SolidBrush b = new SolidBrush(borderColor))
                {
                    gdc.FillPath(b, myPath);
                }
            }

        } // DrawArrow()
    } // DetailsTileViewItemRenderer class
} // Suitcase.FontPane.TileView namespace
