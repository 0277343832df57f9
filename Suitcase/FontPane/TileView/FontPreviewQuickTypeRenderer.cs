/*
 * Paints one font tile in a list-style layout. A header strip along the top holds the activation,
 * favorite and info icons, the font's name, and (outside family view) the foundry, version and
 * type labels, with the preview text below. OnPaint stores the tile rectangle first because every
 * layout method reads item.ClientRectangle. The layout methods chain: the activation icon sets the
 * other icons' positions, the info icon sets where the title starts, and the title width limits
 * the foundry label. GetFontNameTextRect and GetFoundryLabelTextRect also set the tile's
 * truncation flags each time they run, so hit-testing code can read the flags after a paint.
 */
using System;
using Suitcase.FontPane.TileView;
using Suitcase.Objects;
using System.Drawing;
using System.Windows.Forms;
using Suitcase.Utils;
using Suitcase.FontPane.Previews.Renderers;

namespace Suitcase.FontPane.TileView
{
    class FontPreviewQuickTypeRenderer : FontTileRenderer
    {
        /// <summary>
        /// Floor for the font-name width, applied even when the space left for it is smaller or
        /// negative.
        /// </summary>
        const int               kMinTitleTextWidth      = 30;
        const int               kMinFoundryWidth        = 20;
        /// <summary>
        /// Height of the header strip at the top of the tile; the preview area starts at its
        /// bottom.
        /// </summary>
        const int               kHeaderHeight           = 28;
        const int               kHeaderTextSize         = 12;
        const float             kInfoTextEmSize         = 8.5f;
        /// <summary>
        /// Left inset of the preview area, and the height cut from it when the unpreviewable
        /// fallback text is drawn.
        /// </summary>
        const int               kPreviewTextPadding     = 10;
        const int               kOffsetFirstIcon        = 20;
        /// <summary>
        /// Gap between neighboring info labels: three gaps are counted in GetInfoLabelsWidth and
        /// four in GetFoundryLabelTextRect.
        /// </summary>
        const int               kInfoLabelSpacing       = 8;
        const int               kTextOffset             = 4;

        public FontPreviewQuickTypeRenderer(TileViewItem item, string previewText, int previewFontSize) : base(item, previewFontSize)
        {
            PreviewText = previewText;
        }

        public override void OnPaint(Rectangle rect, Graphics gdc)
        {
            // Must come first: the border, header, icon and preview positions are all derived from
            // this rectangle.
            item.ClientRectangle = rect;

            DrawBorder(gdc);
            DrawHeader(gdc);
            // Painted after the border and header, so the translucent tint covers them; the icons
            // and preview text drawn after it are not tinted.
            DrawSelection(rect, gdc);
            DrawActivationIcon(gdc);
            DrawFavoriteIcon(gdc);
            DrawFontInfoIcon(gdc);
            DrawPreviewText(gdc);

            // In family view the info labels are not drawn, and GetFontNameTextRect doesn't cap
            // the title width.
            if (item.TileView.IsFamilyView == false)
            {
                DrawInfoLabels(gdc);
            }
        }

        public override Rectangle GetActivationIconRect()
        {
            Rectangle rect          = base.GetActivationIconRect();
            Rectangle headerRect    = GetHeaderRect();

            // Keeps the base icon size and centers the icon vertically in the header. Example: a
            // 28 px header and a 16 px icon put the icon 6 px below the header top, 20 px right of
            // the tile's left edge.
            return new Rectangle(headerRect.Left + kOffsetFirstIcon, headerRect.Top + (headerRect.Height - rect.Height) / 2, rect.Width, rect.Height);
        }

        public override Rectangle GetFontInfoIconRect()
        {
            Rectangle rect = GetFavoritesIconRect();
            // Example with 16 px icons: activation at left+20, favorites at left+42, info at
            // left+61, so the info icon's right edge is left+77.
            rect.Offset(rect.Width + 3, 0);

            return rect;
        } // GetFontInfoIconRect()

        public override Rectangle GetFavoritesIconRect()
        {
            Rectangle rect = GetActivationIconRect();
            // Favorites sits 6 px after the activation icon and is the same size.
            rect.Offset(rect.Width + 6, 0);

            return rect;
        } // GetFavoritesIconRect()

        public override int GetFontDetailsArrowXCoord()
        {
            Rectangle rect = GetFontInfoIconRect();

            // The horizontal middle of the info icon; with a 16 px icon that is its right edge
            // minus 8.
            return rect.Right - rect.Width / 2;
        } // GetFontDetailsArrowXCoord()

        public Rectangle GetFontNameTextRect()
        {
            FontTileViewItem    fontTile    = item as FontTileViewItem;
            Rectangle           rect        = fontTile.ClientRectangle;
            Rectangle           titleRect   = GetMeasuredTitleTextRect();
            Rectangle           textRect    = new Rectangle(titleRect.X, titleRect.Y, titleRect.Width, titleRect.Height);
            int                 infoWidth   = GetInfoLabelsWidth();
            Rectangle           infoIconRect =GetFontInfoIconRect();
            if (!item.TileView.IsFamilyView)
            {
                // Caps the measured name width by what is left of the tile after the info labels
                // and the icon row. Example: tile width 600, labels 204 and info right edge 77
                // give a cap of 319, so a 350 px name is cut to 319 and flagged as truncated.
                textRect.Width = Math.Min(textRect.Width, rect.Width - infoWidth - infoIconRect.Right);
                textRect.Width = Math.Max(textRect.Width, kMinTitleTextWidth);
            }

            // In family view the width is never changed, so the flag is always false there.
            fontTile.IsFontNameTruncated = textRect.Width < titleRect.Width;

            return textRect;
        } // GetFontNameTextRect()

        public Rectangle GetFoundryLabelTextRect()
        {
            FontTileViewItem    fontTile    = item as FontTileViewItem;
            Rectangle           tileRect    = fontTile.ClientRectangle;
            Rectangle           headerRect  = GetHeaderRect();
            Rectangle           infoRect    = GetFontInfoIconRect();
            Rectangle           titleRect   = GetFontNameTextRect();
            Size                foundrySize= BorderedLabelRenderer.GetSize(fontTile.Font.Foundry, kInfoTextEmSize);
            Size                versionSize= BorderedLabelRenderer.GetSize(fontTile.Font.Version, kInfoTextEmSize);
            Size                typeSize   = BorderedLabelRenderer.GetSize(fontTile.Font.FontTypeLongName, kInfoTextEmSize);

            // Space left for the foundry label after the icons, the title, the version and type
            // labels, the 4 px title offset and four 8 px gaps. The label never grows beyond its
            // natural width and never shrinks below 20 px.
            int                 foundryWidth    = Math.Min(fontTile.ClientRectangle.Width - infoRect.Right - titleRect.Width - versionSize.Width - typeSize.Width - kTextOffset - kInfoLabelSpacing * 4, foundrySize.Width);
            foundryWidth = Math.Max(foundryWidth, kMinFoundryWidth);
            fontTile.IsFoundryNameTruncated = foundryWidth < foundrySize.Width;

            // Right-aligned 8 px in from the tile's right edge and centered vertically in the
            // header; DrawInfoLabels places the other labels to its left.
            return new Rectangle(tileRect.Right - 8 - foundryWidth, headerRect.Top + (headerRect.Height - foundrySize.Height) / 2, foundryWidth, foundrySize.Height);
        } // GetFoundryLabelTextRect()

        protected override void DrawBorder(Graphics gdc)
        {
            Rectangle border = item.ClientRectangle;

            using (Pen pen = new Pen(SuitcaseColors.TileBorder, 1))
            {
                // Only the top edge is drawn, as a one-pixel line across the full tile width.
                gdc.DrawLine(pen, border.X, border.Top, border.Right, border.Top);
            }
        } // DrawBorder()

        protected void DrawSelection(Rectangle rect, Graphics gdc)
        {
            if (item.IsSelected)
            {
                Color selectedColor = GetBorderColor();
                // Alpha 96 out of 255 keeps the selection color translucent over what was already
                // painted.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, selectedColor.R, selectedColor.G, selectedColor.B)))
                {
                    gdc.FillRectangle(brush, rect);
                }
            }
        } // DrawSelection()

        protected virtual void DrawHeader(Graphics gdc)
        {
            Rectangle           header      = GetFontNameTextRect();
            Rectangle           infoRect    = GetFontInfoIconRect();
            FontTileViewItem    fontTile    = item as FontTileViewItem;

            // Nothing is drawn for an item that is not a FontTileViewItem.
            if (fontTile != null)
            {
                string          title = fontTile.Font.DisplayName;
                Color           color = item.IsSelected ? SuitcaseColors.BlackText : SuitcaseColors.DarkGrayText;

                using (Font f = GetDetailsTextFont(kHeaderTextSize))
                {
                    // The name is cut with an end ellipsis at the width from GetFontNameTextRect.
                    TextRenderer.DrawText(gdc, title, f, header, color, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                }

            }
        } // DrawHeader()

        /// <summary>
        /// Text shown in the preview area; set from the constructor argument.
        /// </summary>
        protected string PreviewText
        {
            get;
            set;
        }

        protected override void DrawPreviewText(Graphics gdc)
        {
            FontTileViewItem    fontTile       = item as FontTileViewItem;
            Rectangle           previewRect    = GetPreviewTextRect();

            // Created once from the first paint's font and size and reused on later paints.
            if (fontPreview == null)
            {
                fontPreview = new FontPreview(fontTile.Font, PreviewFontSize);
            }

            // A font that can't be previewed shows the preview text in the details font instead,
            // gray when not selected. The preview area is 10 px shorter in this case.
            if (!fontTile.Font.CanPreview)
            {
                using (Font f = GetDetailsTextFont(PreviewFontSize))
                {
                    Color color = item.IsSelected ? SuitcaseColors.DarkGrayText : SuitcaseColors.DisabledPreviewText;
                    previewRect.Height -= kPreviewTextPadding;
                    TextRenderer.DrawText(gdc, PreviewText, f, previewRect, color, TextFormatFlags.EndEllipsis | TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                }
            }
            else if (PreviewActivationManager.Instance.IsPreviewActivated(fontTile.Font.ID))
            {
                string              previewString   = fontPreview.GetPreviewRenderableString(gdc, PreviewText);
                Win32.DrawTextFlags drawFlags       = Win32.DrawTextFlags.DT_NOPREFIX | Win32.DrawTextFlags.DT_END_ELLIPSIS | Win32.DrawTextFlags.DT_VCENTER | Win32.DrawTextFlags.DT_SINGLELINE;

                fontPreview.DrawText(gdc, previewString, previewRect, drawFlags, Color.Black, FontPreview.AutoSizeText.None, 0);
            }
        } // DrawPreviewText()

        protected override Rectangle GetPreviewTextRect()
        {
            Rectangle clientRect = item.ClientRectangle;
            Rectangle header     = GetHeaderRect();

            // Spans from the header bottom to the tile bottom. The left edge is inset 10 px and
            // the right edge still meets the tile's right edge, since x + 10 plus width − 10
            // equals x + width.
            return new Rectangle(clientRect.X + kPreviewTextPadding, header.Bottom, clientRect.Width - kPreviewTextPadding, clientRect.Height - header.Height);
        } // GetPreviewTextRect()

        private Rectangle GetHeaderRect()
        {
            Rectangle clientRect = item.ClientRectangle;

            // The top kHeaderHeight pixels of the tile, across its full width.
            return new Rectangle(clientRect.X, clientRect.Y, clientRect.Width, kHeaderHeight);
        } // GetHeaderRect()

        private void DrawInfoLabels(Graphics gdc)
        {
            FontTileViewItem    fontTile    = item as FontTileViewItem;
            Rectangle           rect        = GetFoundryLabelTextRect();
            bool                truncated   = false;
            Size                versionSize = BorderedLabelRenderer.GetSize(fontTile.Font.Version, kInfoTextEmSize);
            Size                typeSize    = BorderedLabelRenderer.GetSize(fontTile.Font.FontTypeLongName, kInfoTextEmSize);
            
            // Labels are laid out right to left: foundry at its computed rectangle, then version
            // and then type, each one spacing gap plus its own width further left.
            Point               drawPoint   = new Point(rect.X, rect.Y);
            Color               selectedTextColor, regularTextColor;
            // The label text is always black; the border color, passed as the last color argument,
            // turns black only when the tile is selected.
            if (fontTile.IsSelected)
            {
                regularTextColor = selectedTextColor = SuitcaseColors.BlackText;
            }
            else
            {
                regularTextColor = SuitcaseColors.BlackText;
                selectedTextColor= SuitcaseColors.FontFamilyBorder;
            }
            BorderedLabelRenderer.Render(gdc, drawPoint, fontTile.Font.Foundry, kInfoTextEmSize, new Size(rect.Width, rect.Height), regularTextColor, selectedTextColor, out truncated);

            // The foundry label's own truncation, as drawn.
            fontTile.IsFoundryNameTruncated = truncated;

            drawPoint.Offset(-(kInfoLabelSpacing + versionSize.Width), 0);
            // Version and type are drawn at their natural widths, so they never truncate; only the
            // foundry label is narrowed.
            BorderedLabelRenderer.Render(gdc, drawPoint, fontTile.Font.Version,        kInfoTextEmSize, versionSize,      regularTextColor, selectedTextColor);

            drawPoint.Offset(-(kInfoLabelSpacing + typeSize.Width), 0);
            BorderedLabelRenderer.Render(gdc, drawPoint, fontTile.Font.FontTypeLongName, kInfoTextEmSize, typeSize, regularTextColor, selectedTextColor);

        } // DrawInfoLabels()

        private Rectangle GetMeasuredTitleTextRect()
        {
            FontTileViewItem    fontTile    = item as FontTileViewItem;
            Rectangle           headerRect  = GetHeaderRect();
            Rectangle           infoRect    = GetFontInfoIconRect();
            // The title starts kTextOffset pixels right of the info icon.
            int                 x           = infoRect.Right + kTextOffset;
            Size                textSize;

            using(Font f = GetDetailsTextFont(kHeaderTextSize))
            {
                // Measures the whole display name in the header font; GetFontNameTextRect may
                // narrow it afterwards.
                textSize    = TextRenderer.MeasureText(fontTile.Font.DisplayName, f);
            }

            return new Rectangle(x, headerRect.Y + (headerRect.Height - textSize.Height) / 2, textSize.Width, textSize.Height);
        } // GetMeasuredTitleTextRect()

        private int GetInfoLabelsWidth()
        {
            FontTileViewItem            fontTile            = item as FontTileViewItem;
            Size                        foundrySize         = BorderedLabelRenderer.GetSize(fontTile.Font.Foundry, kInfoTextEmSize);
            Size                        versionSize         = BorderedLabelRenderer.GetSize(fontTile.Font.Version, kInfoTextEmSize);
            Size                        typeSize            = BorderedLabelRenderer.GetSize(fontTile.Font.FontTypeLongName, kInfoTextEmSize);

            // Natural label widths plus three 8 px gaps. Example: 60 + 40 + 80 + 24 = 204.
            return foundrySize.Width + versionSize.Width + typeSize.Width + kInfoLabelSpacing * 3;
        } // GetInfoLabelsWidth()
    } // FontPreviewQuickTypeRenderer class
} // Suitcase.FontPane.TileView namespace
