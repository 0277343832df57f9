/*
 * Paints one font tile. OnPaint offsets the given rectangle by the item's margins, fills it and
 * draws its border, and stores that rectangle as the item's ClientRectangle. It then draws three
 * icons, an "Aa" preview and two lines of details. Every sub-rectangle comes from that client
 * rectangle: the icons chain leftwards from the activation icon in the bottom-right corner, and
 * the preview gets whatever height is left after the icon row and the details lines. A FontPreview
 * is built on the first preview paint and reused afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Suitcase.FontPane.TileView
{
    using WinformPadding = System.Windows.Forms.Padding;

    internal class FontTileVRenderer : TileViewItemRenderer
    {
        /// <summary>
        /// This value is passed to FontPreview only when the preview is first created. The fallback
        /// text reads it on every paint.
        /// </summary>
        public virtual int PreviewFontSize { get; set; }

        public FontTileVRenderer(TileViewItem item)
            : base(item)
        {
        }

        public override void OnPaint(Rectangle rect, Graphics gdc)
        {
            // Offset moves the rectangle without shrinking it. For example, margins of 2 on each
            // side move it 4 px right and 4 px down.
            rect.Offset(this.item.Margin.Horizontal, this.item.Margin.Vertical);

            DrawBorder(rect, gdc);
            // The stored bounds are the same ones that every draw step below uses.
            this.item.ClientRectangle = rect;

            DrawActivationIcon(rect, gdc);
            DrawFavoriteIcon(rect, gdc);
            DrawFontInfoIcon(rect, gdc);
            DrawPreviewText(rect, gdc);
            DrawDetailsText(rect, gdc);
        }

        #region Sub Rect Calculation
        /// <summary>
        /// The icon is kept kIconPadding (3 px) in from the right and bottom edges. For example,
        /// with right 200, bottom 150 and a 16x16 image, the rectangle is at (181, 131).
        /// </summary>
        public virtual Rectangle GetActivationIconRect(Rectangle clientRect)
        {
            return new Rectangle(clientRect.Right - kIconPadding - ActivationIcon_Off.Width,
                         clientRect.Bottom - kIconPadding - ActivationIcon_Off.Height,
                         ActivationIcon_Off.Width, ActivationIcon_Off.Height);
        }

        /// <summary>
        /// The rectangle sits one icon width plus 3 px left of the favorites slot. Continuing the
        /// example, X goes from 160 to 141.
        /// </summary>
        public virtual Rectangle GetFontInfoIconRect(Rectangle clientRect)
        {
            var toggleIconRect = GetFavoritesIconRect(clientRect);
            toggleIconRect.Offset(-(toggleIconRect.Width + kIconPadding), 0);
            return toggleIconRect;
        }

        /// <summary>
        /// The rectangle moves left by the icon width plus kIconPadding plus padding.Right. In the
        /// example, 181 - (16 + 3 + 2) = 160. All three slots take their size from
        /// ActivationIcon_Off, not from the image drawn into them.
        /// </summary>
        public virtual Rectangle GetFavoritesIconRect(Rectangle clientRect)
        {
            var activationRect = GetActivationIconRect(clientRect);
            activationRect.Offset(-(activationRect.Width + kIconPadding + padding.Right), 0);
            return activationRect;
        }

        #endregion

        #region Render Contents

        /// <summary>
        /// Loaded once and shared by all renderers. Here this image only sets the size of the icon
        /// slots; the activation image that is actually drawn comes from the font.
        /// </summary>
        static Image ActivationIcon_Off = SuitcaseResources.ActivationIcon_Off;
        static Image FavoritesIcon_No = SuitcaseResources.FavoritesIcon_Empty;
        static Image FavoritesIcon_Yes = SuitcaseResources.FavoritesIcon_Full;
        static Image FontInfo = SuitcaseResources.Info;

        protected virtual string DetailsTextLineOne
        {
            get { return (this.item as FontTileViewItem).Font.DisplayName; }
        }

        protected virtual string DetailsTextLineTwo
        {
            get
            {
                var fontItem = item as FontTileViewItem;
                // The styles are joined with a comma and a space, for example "Regular, Bold".
                return String.Join(", ", fontItem.Font.Styles);
            }
        }

        const string kPreviewText = "Aa";

        /// <summary>
        /// If the font cannot preview, or cannot render "Aa", the text is drawn greyed in the
        /// dialog font. Otherwise FontPreview draws it, but only once the font's preview is
        /// activated; until then the area stays blank.
        /// </summary>
        protected virtual void DrawPreviewText(Rectangle rect, Graphics gdc)
        {
            var fontItem = this.item as FontTileViewItem;
            var previewTextRect = this.GetPreviewTextRect(rect);

            // The preview is built lazily, once per renderer, using the PreviewFontSize in effect
            // at that moment.
            if (this.fontPreview == null)
            {
                this.fontPreview = new FontPreview(fontItem.Font, this.PreviewFontSize);
            }

            if (!fontItem.Font.CanPreview || !this.fontPreview.CanRenderString(gdc, kPreviewText))
            {
                // draw a non renderable message at the top
                using (var font = this.GetDetailsTextFont(this.PreviewFontSize))
                {
                    // Selected tiles get darker text so the fallback stays readable against the
                    // selection.
                    var color = (this.item.IsSelected) ? SuitcaseColors.DarkGrayText : SuitcaseColors.DisabledPreviewText;

                    // temporary hack
                    previewTextRect.Height = previewTextRect.Height - 10;

                    TextRenderer.DrawText(
                        gdc, kPreviewText, font, previewTextRect, color,
                        TextFormatFlags.EndEllipsis |
                        TextFormatFlags.HorizontalCenter |
                        TextFormatFlags.NoClipping |
                        TextFormatFlags.NoPrefix |
                        TextFormatFlags.SingleLine |
                        TextFormatFlags.VerticalCenter
                        | TextFormatFlags.NoPadding);
                }
            }
            else
            {
                // This return only skips the preview; OnPaint still draws the details text
                // afterwards.
                if (!PreviewActivationManager.Instance.IsPreviewActivated(fontItem.Font.ID))
                    return;

                var flags = Win32.DrawTextFlags.DT_END_ELLIPSIS | Win32.DrawTextFlags.DT_VCENTER |
                      Win32.DrawTextFlags.DT_CENTER | Win32.DrawTextFlags.DT_NOPREFIX |
                      Win32.DrawTextFlags.DT_SINGLELINE;

                // The text is always drawn in black, whatever the selection state, unlike the
                // fallback path.
                this.fontPreview.DrawText(gdc, kPreviewText, previewTextRect, flags,
                                  Color.Black, FontPreview.AutoSizeText.Horizontal);
            }
        }

        protected virtual Rectangle GetPreviewTextRect(Rectangle clientRect)
        {
            //Get bottom padding
            var activationRect = GetActivationIconRect(clientRect);
            // The reserved bottom band is only the icon height; the 3 px icon inset is not
            // counted.
            int bottomPadding = activationRect.Height;

            // Calc rem height from client rect
            int detailAreaHeight = kDetailsVerticalPadding +
                                   GetDetailsTextLineHeight(kFontNameTextSize) +
                                   GetDetailsTextLineHeight(kFontStyleTextSize);


            // Example: height 150, a 16 px icon, and line heights of 17 and 15 give a details area
            // of 5 + 17 + 15 = 37, so the preview height is 150 - 53 = 97.
            int previewTextHeight = (clientRect.Height - (bottomPadding + detailAreaHeight));

            return new Rectangle(
                clientRect.X,
                clientRect.Y,
                clientRect.Width,
                previewTextHeight);
        }

        /// <summary>
        /// Line one starts 5 px above the preview's bottom edge. Line two sits directly below it,
        /// for example at Y 92 and then 109. Both rectangles use line one's height.
        /// </summary>
        protected virtual void DrawDetailsText(Rectangle clientRect, Graphics gdc)
        {
            var detailColor = SuitcaseColors.DarkGrayText;
            int detailCHeight = 0;
            var previewTextRect = this.GetPreviewTextRect(clientRect);

            var detailRectOne = System.Drawing.Rectangle.Empty;
            using (var font = GetDetailsTextFont(kFontNameTextSize))
            {
                detailCHeight = GetDetailsTextLineHeight(kFontNameTextSize);
                detailRectOne = new Rectangle(
                    clientRect.X,
                    previewTextRect.Bottom - 5,
                    clientRect.Width,
                    detailCHeight);
                gdc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                TextRenderer.DrawText(gdc, this.DetailsTextLineOne, font, detailRectOne, detailColor,
                                      TextFormatFlags.WordEllipsis);
            }

            var detailRectTwo = detailRectOne;
            detailRectTwo.Offset(0, detailCHeight);
            using (var font = GetDetailsTextFont(kFontStyleTextSize))
            {
                TextRenderer.DrawText(gdc, this.DetailsTextLineTwo, font, detailRectTwo, detailColor,
                                      TextFormatFlags.WordEllipsis);
            }
        }

        protected void DrawActivationIcon(Rectangle rect, Graphics gdc)
        {
            var fontItem = item as FontTileViewItem;
            // The slot is sized from ActivationIcon_Off, while the image drawn comes from the font
            // item.
            gdc.DrawImage(fontItem.Font.ActivationIcon, GetActivationIconRect(rect));
        }

        protected void DrawFavoriteIcon(Rectangle rect, Graphics gdc)
        {
            Image favIcon = FavoritesIcon_No;
            var fontItem = item as FontTileViewItem;

            // Non-font items and non-favorite fonts both get the empty icon.
            if (fontItem != null && fontItem.Font.IsFavorite)
                favIcon = FavoritesIcon_Yes;

            gdc.DrawImage(favIcon, GetFavoritesIconRect(rect));
        }

        protected void DrawFontInfoIcon(Rectangle rect, Graphics gdc)
        {
            gdc.DrawImage(FontInfo, GetFontInfoIconRect(rect));
        }

        /// <summary>
        /// The caller owns the returned Font; every caller in this class disposes it with using.
        /// </summary>
        protected Font GetDetailsTextFont(float textSize)
        {
            using (var fontFamily = GetDetailsTextFontFamily())
            {
                return new Font(fontFamily.Name, textSize, System.Drawing.FontStyle.Regular);
            }
        }

        #endregion

        #region Drawing Helper Methods

        protected virtual void DrawBorder(Rectangle rect, Graphics gdc)
        {
            var borderColor = this.GetBorderColor();
            // A wider pen straddles the outline, so the 3 px selected border extends both inside
            // and outside the rectangle.
            var tileBorderWidth = (!item.IsSelected) ? kBorderWidth : kBorderWidthSelected;

            // The fill must come before the outline, or it would paint over the inner half of the
            // border.
            gdc.FillRectangle(System.Drawing.Brushes.White, rect);
            using (var borderPen = new Pen(borderColor, tileBorderWidth))
            {
                gdc.DrawRectangle(borderPen, rect);
            }
        }

        /// <summary>
        /// Drag selection wins over normal selection. A selected tile's color then depends on
        /// whether the tile view has focus; otherwise the default border color is used.
        /// </summary>
        protected virtual Color GetBorderColor()
        {
            var borderColor = SuitcaseColors.TileBorder;

            if (item.IsDragSelected)
            {
                borderColor = SuitcaseColors.TileBorderColorDragSelected;
            }
            else if (item.IsSelected)
            {
                borderColor = (item.TileView.Focused)
                                  ? SuitcaseColors.TileBorderColorFocused
                                  : SuitcaseColors.TileBorderColorNotFocused;
            }

            return borderColor;
        }

        private System.Drawing.FontFamily GetDetailsTextFontFamily()
        {
            return System.Drawing.SystemFonts.DialogFont.FontFamily;
        }

        private int GetDetailsTextLineHeight(float textSize)
        {
            using (var font = GetDetailsTextFont(textSize))
            {
                // Font.Height is the line spacing in pixels, and the temporary font is disposed
                // right after it is read. Layout and drawing both use this, so the line rectangles
                // and the preview height stay consistent.
                return font.Height;
            }
        }

        #endregion

        /// <summary>
        /// Only Right is read, as the extra gap between the activation and favorites icons.
        /// </summary>
        protected System.Windows.Forms.Padding padding = new WinformPadding(kPadding);

        /// <summary>
        /// This stays null until the first DrawPreviewText call.
        /// </summary>
        protected FontPreview fontPreview;

        /// <summary>
        /// These are the point sizes for the font-name line and the styles line.
        /// </summary>
        const float kFontNameTextSize = 10.5f;
        const float kFontStyleTextSize = 9.5f;

        const int kPadding = 2;
        const int kBorderWidth = 1;
        const int kBorderWidthSelected = 3;
        protected const int kIconPadding = 3;
        /// <summary>
        /// Added to the details area height, which shortens the preview area.
        /// </summary>
        const int kDetailsVerticalPadding = 5;
    }
}
