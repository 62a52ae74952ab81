/*
 * Renders a grid of mosaic cells onto a GDI+ Graphics surface, driven by one MosaicSettings
 * instance. Callers first run SetupGraphics(graphics, size), which sets the surface's rendering
 * modes and stores FractionReference: the smaller cell side in pixels, which every fraction
 * setting multiplies to get margins, spacing, font sizes and frame thickness. GetCellRect turns
 * grid coordinates into a pixel rectangle, and InvalidGui reports when cells would be too small
 * for it. The public DrawCell overloads pick the picture file name and pass it to the private
 * DrawCell, which paints the background, the picture or a missing-file marker, the text boxes
 * through DrawText, a search fader and the frame through DrawRoundRect. CloneXY builds a second
 * instance with the same settings but a different grid size.
 */
using Got.Libraries;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;

namespace Got.Mosaic
{
    /// <summary>
    /// Its drawing state is one MosaicSettings reference plus the FractionReference from the latest
    /// SetupGraphics(Graphics, Size) call, so drawing for a picture of a different size needs that
    /// call to run again first.
    /// </summary>
    public class Drawing
    {
        /// <summary>
        /// Smallest cell side in pixels, not counting spacing; InvalidGui and GetCellRect compare
        /// each cell against CellSizeMin plus spacing, so with a spacing of 3 a cell must be at
        /// least 23 pixels wide and high.
        /// </summary>
        public const int CellSizeMin = 20;
        /// <summary>
        /// Font and marker string drawn centred in the picture area when a cell names a file but no
        /// picture could be loaded for it.
        /// </summary>
        public const string MissingPictureFileFontName = "Webdings";
        public const string MissingPictureFileMarker = "r";
        /// <summary>
        /// The missing-file marker's font size as a share of FractionReference; a FractionReference
        /// of 100 gives a 70-pixel marker.
        /// </summary>
        public const double MissingPictureFileFontSizeFraction = 0.7;
        /// <summary>
        /// Pixel floor for label fonts; a computed size below it is raised to this value and the
        /// label is flagged as too small, which makes DrawText draw a filled square instead of
        /// text.
        /// </summary>
        public const int FontSizeMin = 6;
        /// <summary>
        /// Lower bound on the text outline pen width, so labels with a tiny outline fraction still
        /// get a 2-pixel outline; the too-small square's border uses the same pen.
        /// </summary>
        public const int TextTooSmallOutlineThickness = 2;
        /// <summary>
        /// Side of the too-small square as a multiple of FontSizeMin: 2 * 6 gives a 12 by 12 pixel
        /// marker.
        /// </summary>
        public const int TextTooSmallMarkerWidthMultiplier = 2;

        /// <summary>
        /// Texture for the text box background.
        /// </summary>
        private const string FontBackTextureFile = "";

        /// <summary>
        /// Set once by the constructor and never null after it; CloneXY changes the grid size on a
        /// clone instead of on this object.
        /// </summary>
        private MosaicSettings MosaicSettingsField;
        /// <summary>
        /// Smaller cell side in pixels. It stays 0 until SetupGraphics(Graphics, Size) runs, and
        /// while it is 0 every size derived from a fraction is 0.
        /// </summary>
        private int FractionReference;

        /// <summary>
        /// Percent translucency of the wash laid over each drawn picture; at 100 the alpha works
        /// out to 0 and DrawCell skips the fill.
        /// </summary>
        private int PictureFaderTranslucency = 100;
        private Color PictureFaderColor = Color.Beige;

        /// <summary>
        /// Only keeps the settings; FractionReference stays 0 until SetupGraphics(Graphics, Size)
        /// is called.
        /// </summary>
        public Drawing(MosaicSettings mosaicSettingsArg)
        {
            if (mosaicSettingsArg == null) throw new ArgumentNullException(nameof(mosaicSettingsArg));

            MosaicSettingsField = mosaicSettingsArg;
        }

        public MosaicSettings MosaicSettings { get { return MosaicSettingsField; } }

        /// <summary>
        /// Uses integer division per axis and keeps the smaller side. A 1000 by 600 picture with 10
        /// columns and 5 rows gives 100 and 120, so 100. MosaicColumns and MosaicRows must be
        /// non-zero, or the division throws DivideByZeroException.
        /// </summary>
        private int GetFractionReference(Size mosaicPictureSizeArg)
        {
            var cellWidth = mosaicPictureSizeArg.Width / MosaicSettings.MosaicColumns;
            var cellHeight = mosaicPictureSizeArg.Height / MosaicSettings.MosaicRows;

            return Math.Min(cellWidth, cellHeight);
        }

        /// <summary>
        /// Traces a rounded rectangle as four straight edges and four quarter arcs, each arc set in
        /// a d by d square where d is twice the radius. Segments added to one figure of a
        /// GraphicsPath are joined end to start, so each edge links to the next arc. The arcs start
        /// at 270, 0, 90 and 180 degrees and sweep clockwise around the corners: top-right,
        /// bottom-right, bottom-left, then top-left.
        /// </summary>
        private void DrawRoundRect(
            Graphics graphicsArg,
            Pen penArg,
            Rectangle rectArg,
            int radiusArg)
        {
            var x = rectArg.Left;
            var y = rectArg.Top;
            var w = rectArg.Width;
            var h = rectArg.Height;
            var r = radiusArg;
            var d = radiusArg * 2;

            // The path is only needed for this one DrawPath call, so the using block frees it
            // right away.
            using (var path = new GraphicsPath())
            {
                path.AddLine(x + r, y, x + w - d, y);
                path.AddArc(x + w - d, y, d, d, 270, 90);

                path.AddLine(x + w, y + r, x + w, y + h - d);
                path.AddArc(x + w - d, y + h - d, d, d, 0, 90);

                path.AddLine(x + w - d, y + h, x + r, y + h);
                path.AddArc(x, y + h - d, d, d, 90, 90);

                path.AddLine(x, y + h - d, x, y + r);
                path.AddArc(x, y, d, d, 180, 90);

                // Joins the end of the last arc back to the start of the top edge, so the outline
                // is drawn as one closed shape.
                path.CloseFigure();

                graphicsArg.DrawPath(penArg, path);
            }
        }

        /// <summary>
        /// Draws one optional label box inside a cell rectangle. It localizes the text and scales
        /// every size from FractionReference. It measures the text to find an ideal box, then takes
        /// the box size and position from boxAlignmentArg within the area left after margins.
        /// Finally it paints either a small filled square, when the font would be too small, or a
        /// background with outlined, filled text clipped to the padded box.
        /// </summary>
        private void DrawText(
            Graphics graphicsArg,
            Rectangle cellRectArg,
            int frameThicknessArg,
            string languageArg,
            string textArg,
            bool emptyIdentifierArg,
            CellTextBoxAlignment boxAlignmentArg,
            double boxHMarginArg,
            double boxVMarginArg,
            double boxHPaddingArg,
            double boxVPaddingArg,
            double maxWidthFraction,
            Color backColorArg,
            int backTranslucencyArg,
            Color fontColorArg,
            Color fontOutlineColorArg,
            string fontNameArg,
            bool fontBoldArg,
            bool fontItalicArg,
            double fontSizeFractionArg,
            double fontOutlineFractionArg,
            StringAlignment textHorizontalAlignmentArg,
            double tabSizeFractionArg)
        {
            // Both checks throw ArgumentNullException, including the one for an empty rectangle.
            if (graphicsArg == null) throw new ArgumentNullException(nameof(graphicsArg));
            if (cellRectArg == Rectangle.Empty) throw new ArgumentNullException(nameof(cellRectArg));

            // An empty label draws nothing and allocates no GDI objects.
            if (TextUtil.IsEmpty(textArg)) return;

            // The text is trimmed, then localized for the cell language before any measuring, so
            // the box is sized for the string that is actually drawn.
            textArg = Localization.GetLocalizedText(textArg.Trim(), languageArg);

            // The margins add the frame thickness, so the box sits inside the cell frame. With
            // FractionReference 100, a fraction of 0.05 and a 2-pixel frame, the margin is 5 + 2 =
            // 7 pixels.
            var hMargin = (int)(FractionReference * boxHMarginArg) + frameThicknessArg;
            var vMargin = (int)(FractionReference * boxVMarginArg) + frameThicknessArg;
            // Padding is the gap between the box edge and the text; unlike the margins it does not
            // include the frame thickness.
            var hPadding = (int)(FractionReference * boxHPaddingArg);
            var vPadding = (int)(FractionReference * boxVPaddingArg);

            // Font size in pixels, because the Font below uses GraphicsUnit.Pixel. For example,
            // 100 * 0.12 gives 12 pixels.
            var fontSize = FractionReference * fontSizeFractionArg;

            // With FractionReference 40 and a fraction of 0.1, the size is 4, below 6, so it
            // becomes 6 and the label is flagged too small.
            var fontSizeTooSmall = fontSize < FontSizeMin;
            if (fontSizeTooSmall) fontSize = FontSizeMin;

            // When the cell has no identifier, a label too small to read is skipped entirely rather
            // than shown as a marker.
            if (fontSizeTooSmall && emptyIdentifierArg) return;

            // Builds the style as bit flags so that bold and italic can both apply.
            var fontStyle = FontStyle.Regular;
            if (fontBoldArg) fontStyle |= FontStyle.Bold;
            if (fontItalicArg) fontStyle |= FontStyle.Italic;

            // For a 12-pixel font with outline fraction 0.05 the product is 0.6, so the pen is
            // raised to 2 pixels.
            var fontOutlineThickness = Math.Max(TextTooSmallOutlineThickness, fontSize * fontOutlineFractionArg);

            using (var format = new StringFormat())
            using (var font = new Font(fontNameArg, (float)fontSize, fontStyle, GraphicsUnit.Pixel))
            using (var fontOutlinePen = new Pen(fontOutlineColorArg, (float)fontOutlineThickness))
            {
                // Usable area inside the margins on both sides; a 200-pixel-wide cell with a
                // 7-pixel margin leaves 186 pixels.
                var maxRectWidth = cellRectArg.Width - 2 * hMargin;
                var maxRectHeight = cellRectArg.Height - 2 * vMargin;

                format.Alignment = textHorizontalAlignmentArg;
                // FitBlackBox and NoClip let glyph overhangs reach past the layout rectangle, and
                // no trimming keeps the whole string; the explicit clip set later bounds what is
                // painted.
                format.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoClip;
                format.Trimming = StringTrimming.None;

                int blockWidthIdeal;
                int boxWidthIdeal;
                int boxHeightIdeal;
                // A too-small label is never measured: its box is the fixed 12 by 12 square, and
                // the block width falls back to the full usable width.
                if (fontSizeTooSmall)
                {
                    blockWidthIdeal = maxRectWidth;

                    boxWidthIdeal = TextTooSmallMarkerWidthMultiplier * FontSizeMin;
                    boxHeightIdeal = TextTooSmallMarkerWidthMultiplier * FontSizeMin;
                }
                else
                {
                    // tabs
                    if (textHorizontalAlignmentArg != StringAlignment.Center)
                    {
                        // With one tab distance, GDI+ repeats that stop along the line; a 12-pixel
                        // font with a fraction of 2 puts tab stops every 24 pixels. Centred text
                        // gets no tab stops.
                        var tabStep = fontSize * tabSizeFractionArg;
                        format.SetTabStops(0F, new float[] { (float)tabStep });
                    }

                    // blockWidthIdeal
                    if (boxAlignmentArg == CellTextBoxAlignment.DockTop || boxAlignmentArg == CellTextBoxAlignment.DockBottom) blockWidthIdeal = maxRectWidth;
                    else blockWidthIdeal = (int)Math.Floor(maxWidthFraction * maxRectWidth);

                    // boxIdeal
                    var textSize = graphicsArg.MeasureString(textArg + /* Bugfix for last bullet point */ ".",
                        font, blockWidthIdeal - 2 * hPadding, format);

                    // The text is measured against the block width minus both paddings, so
                    // wrapping happens inside the padded box; padding is then added back and the
                    // result capped. A measured size of 80.3 by 30.1 with paddings 3 and 2 gives
                    // 87 by 35, unless that exceeds the block width or the usable height.
                    boxWidthIdeal = (int)Math.Min(Math.Ceiling(textSize.Width) + 2 * hPadding, blockWidthIdeal);
                    // The height cap is the full usable height, which stays fixed whatever the
                    // alignment.
                    boxHeightIdeal = (int)Math.Min(Math.Ceiling(textSize.Height) + 2 * vPadding, maxRectHeight);
                }

                // boxBlockSize

                int boxBlockWidth;
                int boxBlockHeight;

                // Fill keeps these defaults: full block width and full usable height, placed at
                // the top-left.
                boxBlockWidth = blockWidthIdeal;
                // Fill keeps these values. DockTop and DockBottom take the full block width with
                // the ideal height. DockLeft and DockRight take the ideal width with the full
                // usable height. Every other alignment shrinks to the ideal size.
                boxBlockHeight = maxRectHeight;

                // boxSize

                int boxWidth;
                int boxHeight;
                // fill
                if (boxAlignmentArg == CellTextBoxAlignment.Fill)
                {
                }
                else if (boxAlignmentArg == CellTextBoxAlignment.Centered)
                {
                    // The centred, corner and edge-middle alignments all size the box to the
                    // measured text plus padding.
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // topLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.TopLeft)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // middleTop
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredTop)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // dockTop
                else if (boxAlignmentArg == CellTextBoxAlignment.DockTop)
                {
                    // Docking to the top spans the whole block width, which for the dock modes is
                    // the full usable width.
                    boxBlockWidth = blockWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // topRight
                else if (boxAlignmentArg == CellTextBoxAlignment.TopRight)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // middleRight
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredRight)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // dockRight
                else if (boxAlignmentArg == CellTextBoxAlignment.DockRight)
                {
                    // Docking to a side spans the full usable height but keeps the measured width.
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = maxRectHeight;
                }
                // bottomRight
                else if (boxAlignmentArg == CellTextBoxAlignment.BottomRight)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // middleBottom
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredBottom)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // dockBottom
                else if (boxAlignmentArg == CellTextBoxAlignment.DockBottom)
                {
                    boxBlockWidth = blockWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // bottomLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.BottomLeft)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // middleLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredLeft)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = boxHeightIdeal;
                }
                // dockLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.DockLeft)
                {
                    boxBlockWidth = boxWidthIdeal;
                    boxBlockHeight = maxRectHeight;
                }
                else throw new ArgumentNullException(nameof(boxAlignmentArg));

                // The drawn box is the block size chosen above; only its position still depends on
                // the alignment.
                boxWidth = boxBlockWidth;
                boxHeight = boxBlockHeight;

                // box boxLeftTop

                int boxLeft;
                int boxTop;
                // fill
                if (boxAlignmentArg == CellTextBoxAlignment.Fill)
                {
                    // Positions are offsets inside the usable area, so the margins are added later
                    // when building boxRect.
                    boxLeft = 0;
                    boxTop = 0;
                }
                // middleMiddle
                else if (boxAlignmentArg == CellTextBoxAlignment.Centered)
                {
                    // Centres the box with integer division: a usable width of 186 and a box width
                    // of 87 give (186 - 87) / 2 = 49.
                    boxLeft = (maxRectWidth - boxWidthIdeal) / 2;
                    boxTop = (maxRectHeight - boxHeightIdeal) / 2;
                }
                // topLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.TopLeft)
                {
                    boxLeft = 0;
                    boxTop = 0;
                }
                // middleTop
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredTop)
                {
                    boxLeft = (maxRectWidth - boxWidthIdeal) / 2;
                    boxTop = 0;
                }
                // dockTop
                else if (boxAlignmentArg == CellTextBoxAlignment.DockTop)
                {
                    boxLeft = 0;
                    boxTop = 0;
                }
                // topRight
                else if (boxAlignmentArg == CellTextBoxAlignment.TopRight)
                {
                    // Right alignment pushes the box against the right margin: 186 - 87 = 99.
                    boxLeft = maxRectWidth - boxWidthIdeal;
                    boxTop = 0;
                }
                // middleRight
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredRight)
                {
                    boxLeft = maxRectWidth - boxWidthIdeal;
                    boxTop = (maxRectHeight - boxHeightIdeal) / 2;
                }
                // dockRight
                else if (boxAlignmentArg == CellTextBoxAlignment.DockRight)
                {
                    // Docked right, the box spans the full height, so it starts at the top.
                    boxLeft = maxRectWidth - boxWidthIdeal;
                    boxTop = 0;
                }
                // bottomRight
                else if (boxAlignmentArg == CellTextBoxAlignment.BottomRight)
                {
                    boxLeft = maxRectWidth - boxWidthIdeal;
                    // Bottom alignment places the box's lower edge on the bottom margin, using the
                    // same ideal height that sized it.
                    boxTop = maxRectHeight - boxHeightIdeal;
                }
                // middleBottom
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredBottom)
                {
                    boxLeft = (maxRectWidth - boxWidthIdeal) / 2;
                    boxTop = maxRectHeight - boxHeightIdeal;
                }
                // dockBottom
                else if (boxAlignmentArg == CellTextBoxAlignment.DockBottom)
                {
                    // Docked to the bottom it already spans the full width, so only its top offset
                    // varies.
                    boxLeft = 0;
                    boxTop = maxRectHeight - boxHeightIdeal;
                }
                // bottomLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.BottomLeft)
                {
                    boxLeft = 0;
                    boxTop = maxRectHeight - boxHeightIdeal;
                }
                // middleLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.CenteredLeft)
                {
                    // Middle-left centres vertically with integer division, the same way as the
                    // fully centred case.
                    boxLeft = 0;
                    boxTop = (maxRectHeight - boxHeightIdeal) / 2;
                }
                // dockLeft
                else if (boxAlignmentArg == CellTextBoxAlignment.DockLeft)
                {
                    boxLeft = 0;
                    boxTop = 0;
                }
                else throw new ArgumentNullException(nameof(boxAlignmentArg));

                // Converts the offset to surface coordinates: cell origin plus alignment offset
                // plus margin. With a cell at x = 202, a margin of 7 and an offset of 49, the box
                // starts at x = 258.
                var boxRect = new Rectangle(
                    cellRectArg.Left + boxLeft + hMargin,
                    cellRectArg.Top + boxTop + vMargin,
                    boxWidth,
                    boxHeight
                    );

                // Draw

                if (fontSizeTooSmall)
                {
                    // A too-small label becomes a square filled with the font colour and bordered
                    // with the outline colour.
                    using (Brush backBrush = new SolidBrush(fontColorArg))
                    {
                        // An inset pen keeps the border inside the square, so the marker's overall
                        // size stays 12 by 12.
                        fontOutlinePen.Alignment = PenAlignment.Inset;

                        graphicsArg.FillRectangle(backBrush, boxRect);
                        graphicsArg.DrawRectangle(fontOutlinePen, boxRect);
                    }
                }
                else
                {
                    // An outset pen pushes the text outline outward from the glyph edges.
                    fontOutlinePen.Alignment = PenAlignment.Outset;

                    // Maps percent translucency to alpha: 0 gives 255, 100 gives 0, and 25 gives
                    // 255 * 0.75 = 191.25, truncated to 191.
                    var backAlpha = (byte)(255 * (1.0 - backTranslucencyArg / 100.0));

                    var backColorOpac = Color.FromArgb(backAlpha, backColorArg);

                    using (Brush fontBrush = new SolidBrush(fontColorArg))
                    {
                        // A fully translucent background skips the fill entirely rather than
                        // painting with alpha 0.
                        if (backAlpha > 0)
                        {
                            // When FontBackTextureFile names a file, that bitmap is tiled over the
                            // box and the background colour is ignored; otherwise the box gets a
                            // solid fill.
                            if (TextUtil.HasText(FontBackTextureFile))
                            {
                                using (var backBmp = new Bitmap(FontBackTextureFile))
                                using (var backTextureBrush = new TextureBrush(backBmp))
                                {
                                    graphicsArg.FillRectangle(backTextureBrush, boxRect);
                                }
                            }
                            else
                            using (var backBrush = new SolidBrush(backColorOpac))
                            {
                                graphicsArg.FillRectangle(backBrush, boxRect);
                            }
                        }

                        // The text is turned into a path so that the same glyph outlines can be
                        // both stroked and filled.
                        using (var path = new GraphicsPath())
                        {
                            // The layout rectangle for the glyphs is the box minus its padding on
                            // every side.
                            var rectText = new Rectangle(
                                boxRect.Left + hPadding,
                                boxRect.Top + vPadding,
                                boxWidth - 2 * hPadding,
                                boxHeight - 2 * vPadding
                                );
                            // The path uses the same family, style, pixel size and format as the
                            // measuring step, so the glyphs fill the measured area.
                            path.AddString(textArg, font.FontFamily, (int)fontStyle, (float)fontSize, rectText, format);

                            // clip não funciona sem aliasing
                            var clip = graphicsArg.Clip;
                            // The current clip is saved above so it can be restored once the text
                            // has been drawn; meanwhile drawing is limited to the padded text
                            // rectangle.
                            using (var textClip = new Region(new Rectangle(rectText.Left, rectText.Top,
                                rectText.Width + /* busca o lado direito */ 1, rectText.Height + /* busca o lado de baixo */ 1)))
                                graphicsArg.Clip = textClip;

                            // Smoothing is raised only for the glyph path and put back afterwards,
                            // because SetupGraphics leaves it off for everything else.
                            var smoothingMode = graphicsArg.SmoothingMode;
                            graphicsArg.SmoothingMode = SmoothingMode.HighQuality;

                            // The outline is stroked before the fill, so the fill covers the
                            // stroke's inner part. With a fraction of 0 or less no outline is
                            // drawn, even though the pen width was raised to at least 2.
                            if (fontOutlineFractionArg > 0) graphicsArg.DrawPath(fontOutlinePen, path);
                            graphicsArg.FillPath(fontBrush, path);

                            // Restores the saved clip and smoothing mode, so later cell drawing is
                            // not confined to this text box.
                            graphicsArg.Clip = clip;
                            clip.Dispose();
                            graphicsArg.SmoothingMode = smoothingMode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints one cell in layers, each over the one before: background, then the picture or a
        /// missing-file marker, then the text boxes, the search fader and the frame. It returns the
        /// fromPictureCache flag set by the last picture load, or false when no load was attempted.
        /// </summary>
        private bool DrawCell(
            Graphics graphicsArg,
            Rectangle cellRectArg,
            CellDescriptor descriptorArg,
            string descriptorFileNameArg,
            bool doCachePictureArg,
            bool allowRenderFadedArg)
        {
            if (graphicsArg == null) throw new ArgumentNullException(nameof(graphicsArg));
            if (cellRectArg == Rectangle.Empty) throw new ArgumentNullException(nameof(cellRectArg));

            // The whole cell, including any part the picture does not cover, starts filled with
            // the general background colour.
            var mosaicBackFaderColor = MosaicSettings.GeneralBackColor.Color;

            // Frame thickness is truncated to whole pixels: 100 * 0.015 = 1.5 gives 1. A shown
            // frame that would round to 0 is raised to 1 so it stays visible.
            var frameThickness = (int)(FractionReference * MosaicSettings.CellFrameThicknessFraction);
            if (MosaicSettings.ShowCellFrame && frameThickness <= 0) frameThickness = 1;

            // Stays false unless a picture load reports a cache hit.
            var fromPictureCache = false;
            using (Brush backBrush = new SolidBrush(mosaicBackFaderColor))
            {
                // cell

                graphicsArg.FillRectangle(backBrush, cellRectArg);

                // picture

                var marginX = (int)(FractionReference * MosaicSettings.InnerCellLeftMarginFraction);
                var marginY = (int)(FractionReference * MosaicSettings.InnerCellTopMarginFraction);
                var marginR = (int)(FractionReference * MosaicSettings.InnerCellRightMarginFraction);
                var marginB = (int)(FractionReference * MosaicSettings.InnerCellBottomMarginFraction);

                // Insets the cell by its four inner margins; a 100 by 100 cell with margins 5, 5,
                // 5 and 10 gives a 90 by 85 area. Text boxes, the search fader and the frame are
                // all laid out against this area, not the full cell.
                var pictureRect = new Rectangle(
                    cellRectArg.Left + marginX,
                    cellRectArg.Top + marginY,
                    cellRectArg.Width - marginX - marginR,
                    cellRectArg.Height - marginY - marginB
                    );

                // Without a file name there is no picture and no missing-file marker; this is how
                // the export overload turns off pictures.
                if (descriptorArg != null && TextUtil.HasText(descriptorFileNameArg))
                {
                    // Asks the picture cache for a version fitted to the picture area using the
                    // fit and aspect settings. The result's Picture is drawn and its PictureRect
                    // gives the offset and size within the area.
                    var cachedPicture = Program.CachedPictures.Load(
                        descriptorFileNameArg,
                        pictureRect.Width,
                        pictureRect.Height,
                        MosaicSettings.FitSmallerAxis,
                        MosaicSettings.KeepAspectRatio,
                        doCachePictureArg,
                        out fromPictureCache
                        );

                    // If the stored path fails, the load is retried with the same file name in the
                    // settings file's directory. For example, "pics/cat.png" with settings at
                    // "set/m.xml" is retried as "set/cat.png".
                    if (cachedPicture == null)
                    {
                        var directoryName = Path.GetDirectoryName(MosaicSettings.FileName);
                        // The retry is skipped when the settings file name has no directory part.
                        if (TextUtil.HasText(directoryName))
                        {
                            var cellFileName = Path.GetFileName(descriptorFileNameArg);
                            var fileName = Path.Combine(directoryName, cellFileName);

                            cachedPicture = Program.CachedPictures.Load(
                                fileName,
                                pictureRect.Width,
                                pictureRect.Height,
                                MosaicSettings.FitSmallerAxis,
                                MosaicSettings.KeepAspectRatio,
                                doCachePictureArg,
                                out fromPictureCache
                                );
                        }
                    }

                    if (cachedPicture != null)
                    {
                        try
                        {
                            // PictureRect is relative to the picture area, so adding its offset
                            // positions the picture, for example centred when its aspect ratio
                            // differs from the area's.
                            var pictureLocation = new Point(pictureRect.Left + cachedPicture.PictureRect.Left,
                                pictureRect.Top + cachedPicture.PictureRect.Top);
                            // The picture is drawn unscaled because the cache has already fitted
                            // it to the target size.
                            graphicsArg.DrawImageUnscaled(cachedPicture.Picture, pictureLocation);

                            // Same percent-to-alpha mapping as the text background; the wash
                            // covers only the drawn picture, not the whole area.
                            var faderAlpha = (byte)(255 * (1.0 - PictureFaderTranslucency / 100.0));
                            var faderColorOpac = Color.FromArgb(faderAlpha, PictureFaderColor);
                            if (faderAlpha > 0)
                            using (Brush faderBrush = new SolidBrush(faderColorOpac))
                            {
                                graphicsArg.FillRectangle(faderBrush, pictureLocation.X, pictureLocation.Y,
                                    cachedPicture.PictureRect.Width, cachedPicture.PictureRect.Height);
                            }
                        }
                        finally
                        {
                            // When caching is off, this method owns the loaded bitmap and frees it
                            // even if drawing threw; cached bitmaps are left to the cache.
                            if (!doCachePictureArg) cachedPicture.Picture.Dispose();
                        }
                    }
                    else
                    {
                        // Crossout filled cells without picture
                        var missingFileFontSize = FractionReference * MissingPictureFileFontSizeFraction;

                        // The marker font is 0.7 of FractionReference in pixels and is drawn in
                        // the LopRemainingColor.
                        using (var missingFileFont = new Font(MissingPictureFileFontName, (float)missingFileFontSize, GraphicsUnit.Pixel))
                        using (Brush markerBrush = new SolidBrush(MosaicSettings.LopRemainingColor.Color))
                        {
                            using (var format = new StringFormat())
                            {
                                // Centred on both axes within the picture area.
                                format.Alignment = StringAlignment.Center;
                                format.LineAlignment = StringAlignment.Center;

                                var rectText = new Rectangle(
                                    pictureRect.Left,
                                    pictureRect.Top,
                                    pictureRect.Width,
                                    pictureRect.Height
                                    );

                                graphicsArg.DrawString(MissingPictureFileMarker, missingFileFont, markerBrush, rectText, format);
                            }
                        }
                    }
                }

                // text
                if (descriptorArg != null)
                {
                    // Built for every cell that has a descriptor; whether the row and column
                    // numbers appear in it depends on the settings.
                    string coordinateString = null;

                    // && binds tighter than ||, so Always shows coordinates on its own, while
                    // AlwaysIfTextBoxes and OnlyWithIdentifier (which also needs a non-empty
                    // identifier) apply only when text boxes are shown. The template receives the
                    // identifier, edition, one-based row and one-based column; row 0, column 2
                    // gives 1 and 3.
                    if ((MosaicSettings.ShowCellCoordinates == ShowCellCoordinates.Always) ||
                        MosaicSettings.ShowTextBoxes && ((MosaicSettings.ShowCellCoordinates == ShowCellCoordinates.AlwaysIfTextBoxes) ||
                        (TextUtil.HasText(descriptorArg.Identifier) &&
                        (MosaicSettings.ShowCellCoordinates == ShowCellCoordinates.OnlyWithIdentifier))))
                    {
                        coordinateString = string.Format(MosaicSettings.CellIdentifierTemplate, descriptorArg.Identifier,
                            MosaicSettings.Edition, descriptorArg.Row + 1, descriptorArg.Column + 1);
                    }
                    else
                    {
                        // Without coordinates, empty strings replace row and column, so the
                        // template can still produce text from the identifier and edition.
                        coordinateString = string.Format(MosaicSettings.CellIdentifierTemplate, descriptorArg.Identifier, MosaicSettings.Edition, "", "");
                    }

                    // These labels appear only when text boxes are shown, each with its own
                    // settings group. They pass false for the empty-identifier flag, so a label
                    // that is too small becomes a square marker instead of vanishing. Boxes drawn
                    // later cover earlier ones where they overlap.
                    if (MosaicSettings.ShowTextBoxes)
                    {
                        DrawText(
                            graphicsArg,
                            pictureRect,
                            frameThickness,
                            MosaicSettings.Language,
                            descriptorArg.Attributes,
                            false,
                            MosaicSettings.AttributesBoxAlignment,
                            MosaicSettings.AttributesBoxHorizontalMarginFraction,
                            MosaicSettings.AttributesBoxVerticalMarginFraction,
                            MosaicSettings.AttributesBoxHorizontalPaddingFraction,
                            MosaicSettings.AttributesBoxVerticalPaddingFraction,
                            MosaicSettings.AttributesMaxWidthFraction,
                            MosaicSettings.AttributesBackColor.Color,
                            MosaicSettings.AttributesBackTranslucency,
                            MosaicSettings.AttributesFontColor.Color,
                            MosaicSettings.AttributesFontOutlineColor.Color,
                            MosaicSettings.AttributesFontName,
                            MosaicSettings.AttributesFontBold,
                            MosaicSettings.AttributesFontItalic,
                            MosaicSettings.AttributesFontSizeFraction,
                            MosaicSettings.AttributesFontOutlineFraction,
                            MosaicSettings.AttributesTextHorizontalAlignment,
                            MosaicSettings.TextBoxesTabSizeFraction);
                        // Same layout rules as the attributes box, with the scenarios settings.
                        DrawText(
                            graphicsArg,
                            pictureRect,
                            frameThickness,
                            MosaicSettings.Language,
                            descriptorArg.Scenarios,
                            false,
                            MosaicSettings.ScenariosBoxAlignment,
                            MosaicSettings.ScenariosBoxHorizontalMarginFraction,
                            MosaicSettings.ScenariosBoxVerticalMarginFraction,
                            MosaicSettings.ScenariosBoxHorizontalPaddingFraction,
                            MosaicSettings.ScenariosBoxVerticalPaddingFraction,
                            MosaicSettings.ScenariosMaxWidthFraction,
                            MosaicSettings.ScenariosBackColor.Color,
                            MosaicSettings.ScenariosBackTranslucency,
                            MosaicSettings.ScenariosFontColor.Color,
                            MosaicSettings.ScenariosFontOutlineColor.Color,
                            MosaicSettings.ScenariosFontName,
                            MosaicSettings.ScenariosFontBold,
                            MosaicSettings.ScenariosFontItalic,
                            MosaicSettings.ScenariosFontSizeFraction,
                            MosaicSettings.ScenariosFontOutlineFraction,
                            MosaicSettings.ScenariosTextHorizontalAlignment,
                            MosaicSettings.TextBoxesTabSizeFraction);
                        // Same layout rules, with the numerics settings.
                        DrawText(
                            graphicsArg,
                            pictureRect,
                            frameThickness,
                            MosaicSettings.Language,
                            descriptorArg.Numerics,
                            false,
                            MosaicSettings.NumericsBoxAlignment,
                            MosaicSettings.NumericsBoxHorizontalMarginFraction,
                            MosaicSettings.NumericsBoxVerticalMarginFraction,
                            MosaicSettings.NumericsBoxHorizontalPaddingFraction,
                            MosaicSettings.NumericsBoxVerticalPaddingFraction,
                            MosaicSettings.NumericsMaxWidthFraction,
                            MosaicSettings.NumericsBackColor.Color,
                            MosaicSettings.NumericsBackTranslucency,
                            MosaicSettings.NumericsFontColor.Color,
                            MosaicSettings.NumericsFontOutlineColor.Color,
                            MosaicSettings.NumericsFontName,
                            MosaicSettings.NumericsFontBold,
                            MosaicSettings.NumericsFontItalic,
                            MosaicSettings.NumericsFontSizeFraction,
                            MosaicSettings.NumericsFontOutlineFraction,
                            MosaicSettings.NumericsTextHorizontalAlignment,
                            MosaicSettings.TextBoxesTabSizeFraction);
                        // Same layout rules, with the faction settings.
                        DrawText(
                            graphicsArg,
                            pictureRect,
                            frameThickness,
                            MosaicSettings.Language,
                            descriptorArg.Faction,
                            false,
                            MosaicSettings.FactionBoxAlignment,
                            MosaicSettings.FactionBoxHorizontalMarginFraction,
                            MosaicSettings.FactionBoxVerticalMarginFraction,
                            MosaicSettings.FactionBoxHorizontalPaddingFraction,
                            MosaicSettings.FactionBoxVerticalPaddingFraction,
                            MosaicSettings.FactionMaxWidthFraction,
                            MosaicSettings.FactionBackColor.Color,
                            MosaicSettings.FactionBackTranslucency,
                            MosaicSettings.FactionFontColor.Color,
                            MosaicSettings.FactionFontOutlineColor.Color,
                            MosaicSettings.FactionFontName,
                            MosaicSettings.FactionFontBold,
                            MosaicSettings.FactionFontItalic,
                            MosaicSettings.FactionFontSizeFraction,
                            MosaicSettings.FactionFontOutlineFraction,
                            MosaicSettings.FactionTextHorizontalAlignment,
                            MosaicSettings.TextBoxesTabSizeFraction);
                        // Same layout rules, with the directive settings.
                        DrawText(
                            graphicsArg,
                            pictureRect,
                            frameThickness,
                            MosaicSettings.Language,
                            descriptorArg.Directive,
                            false,
                            MosaicSettings.DirectiveBoxAlignment,
                            MosaicSettings.DirectiveBoxHorizontalMarginFraction,
                            MosaicSettings.DirectiveBoxVerticalMarginFraction,
                            MosaicSettings.DirectiveBoxHorizontalPaddingFraction,
                            MosaicSettings.DirectiveBoxVerticalPaddingFraction,
                            MosaicSettings.DirectiveMaxWidthFraction,
                            MosaicSettings.DirectiveBackColor.Color,
                            MosaicSettings.DirectiveBackTranslucency,
                            MosaicSettings.DirectiveFontColor.Color,
                            MosaicSettings.DirectiveFontOutlineColor.Color,
                            MosaicSettings.DirectiveFontName,
                            MosaicSettings.DirectiveFontBold,
                            MosaicSettings.DirectiveFontItalic,
                            MosaicSettings.DirectiveFontSizeFraction,
                            MosaicSettings.DirectiveFontOutlineFraction,
                            MosaicSettings.DirectiveTextHorizontalAlignment,
                            MosaicSettings.TextBoxesTabSizeFraction);

                        // The lore box has an extra switch of its own on top of ShowTextBoxes.
                        if (MosaicSettings.ExportShowLore)
                        DrawText(
                            graphicsArg,
                            pictureRect,
                            frameThickness,
                            MosaicSettings.Language,
                            descriptorArg.Lore,
                            false,
                            MosaicSettings.LoreBoxAlignment,
                            MosaicSettings.LoreBoxHorizontalMarginFraction,
                            MosaicSettings.LoreBoxVerticalMarginFraction,
                            MosaicSettings.LoreBoxHorizontalPaddingFraction,
                            MosaicSettings.LoreBoxVerticalPaddingFraction,
                            MosaicSettings.LoreMaxWidthFraction,
                            MosaicSettings.LoreBackColor.Color,
                            MosaicSettings.LoreBackTranslucency,
                            MosaicSettings.LoreFontColor.Color,
                            MosaicSettings.LoreFontOutlineColor.Color,
                            MosaicSettings.LoreFontName,
                            MosaicSettings.LoreFontBold,
                            MosaicSettings.LoreFontItalic,
                            MosaicSettings.LoreFontSizeFraction,
                            MosaicSettings.LoreFontOutlineFraction,
                            MosaicSettings.LoreTextHorizontalAlignment,
                            MosaicSettings.TextBoxesTabSizeFraction);
                    }

                    // The identifier box is drawn even when ShowTextBoxes is off, and last, so it
                    // sits above the other labels. When the identifier is empty a too-small label
                    // is skipped instead of being marked.
                    if (TextUtil.HasText(coordinateString))
                    DrawText(
                        graphicsArg,
                        pictureRect,
                        frameThickness,
                        MosaicSettings.Language,
                        coordinateString,
                        TextUtil.IsEmpty(descriptorArg.Identifier),
                        MosaicSettings.IdentifierBoxAlignment,
                        MosaicSettings.IdentifierBoxHorizontalMarginFraction,
                        MosaicSettings.IdentifierBoxVerticalMarginFraction,
                        MosaicSettings.IdentifierBoxHorizontalPaddingFraction,
                        MosaicSettings.IdentifierBoxVerticalPaddingFraction,
                        MosaicSettings.IdentifierMaxWidthFraction,
                        MosaicSettings.IdentifierBackColor.Color,
                        MosaicSettings.IdentifierBackTranslucency,
                        MosaicSettings.IdentifierFontColor.Color,
                        MosaicSettings.IdentifierFontOutlineColor.Color,
                        MosaicSettings.IdentifierFontName,
                        MosaicSettings.IdentifierFontBold,
                        MosaicSettings.IdentifierFontItalic,
                        MosaicSettings.IdentifierFontSizeFraction,
                        MosaicSettings.IdentifierFontOutlineFraction,
                        MosaicSettings.IdentifierTextHorizontalAlignment,
                        MosaicSettings.TextBoxesTabSizeFraction);
                }

                // Search results
                if ((descriptorArg != null) && TextUtil.HasText(descriptorFileNameArg) && !(descriptorArg.CellSearchStatus == CellSearchStatus.HasFilterMatchOrLinkedToFocusedFilter) && allowRenderFadedArg)
                {
                    // The fader is applied only to cells with a file name, when fading is allowed
                    // and the status is not the full match. Each remaining status maps to its own
                    // colour, and any status outside this switch throws.
                    Color searchColor;

                    switch (descriptorArg.CellSearchStatus)
                    {
                        case CellSearchStatus.NoFilterMatchAndNotLinked: searchColor = MosaicSettings.CellSearchStatusColor1.Color; break;
                        case CellSearchStatus.NoFilterMatchButLinkedToOtherFilter: searchColor = MosaicSettings.CellSearchStatusColor2.Color; break;
                        case CellSearchStatus.HasFilterMatchButLinkedToOtherFilter: searchColor = MosaicSettings.CellSearchStatusColor3.Color; break;
                        default: throw new ArgumentException("Unrecognized cell search status.");
                    }

                    // Percent-to-alpha mapping as above; a translucency of 40 gives 255 * 0.6 =
                    // 153.
                    var faderAlpha = (byte)(255 * (1.0 - MosaicSettings.SearchResultTranslucency / 100.0));

                    using (var faderBrush = new SolidBrush(Color.FromArgb(faderAlpha, searchColor)))
                    {
                        // Covers the whole picture area, including any text boxes already drawn,
                        // so non-matching cells appear dimmed.
                        graphicsArg.FillRectangle(faderBrush, pictureRect);
                    }
                }

                if (MosaicSettings.ShowCellFrame)
                {
                    // A 1-pixel pen in DrawRectangle covers Width + 1 by Height + 1 pixels, so the
                    // rectangle is shrunk by one to keep the right and bottom edges inside the
                    // picture area.
                    var shrink = frameThickness == 1 ? 1 : 0;
                    var rect = new Rectangle(pictureRect.Left, pictureRect.Top,
                        pictureRect.Width - shrink, pictureRect.Height - shrink);

                    // Percent-to-alpha mapping as above, applied to the frame colour.
                    var frameAlpha = (byte)(255 * (1.0 - MosaicSettings.CellFrameTranslucency / 100.0));
                    using (var penOpac = new Pen(Color.FromArgb(frameAlpha, MosaicSettings.CellFrameColor.Color), frameThickness))
                    {
                        // An inset pen keeps thicker frames inside the rectangle instead of
                        // spilling over the spacing.
                        penOpac.Alignment = PenAlignment.Inset;

                        // For a rounded frame, a square frame in the background colour is drawn
                        // first to cover earlier layers at the corners. The rounded frame is then
                        // drawn over it, with a radius of roundness fraction times thickness: 2.5
                        // * 4 gives 10 pixels.
                        if (MosaicSettings.CellFrameRoundnessFraction > 0)
                        {
                            using (var penBack = new Pen(MosaicSettings.GeneralBackColor.Color, frameThickness))
                            {
                                penBack.Alignment = PenAlignment.Inset;
                                graphicsArg.DrawRectangle(penBack, rect);

                                var roundnessRadius = (int)(MosaicSettings.CellFrameRoundnessFraction * frameThickness);
                                DrawRoundRect(graphicsArg, penOpac, rect, roundnessRadius);
                            }
                        }
                        else
                        {
                            graphicsArg.DrawRectangle(penOpac, rect);
                        }
                    }
                }
            }

            // Reports the cache flag from the last picture load; false when no load happened.
            return fromPictureCache;
        }

        /// <summary>
        /// Clones the settings and sets the grid size on the copy, then wraps it in a new Drawing
        /// whose FractionReference is 0 until SetupGraphics(Graphics, Size) is called on it.
        /// </summary>
        public Drawing CloneXY(int columnsArg, int rowsArg)
        {
            var ms = (MosaicSettings)MosaicSettings.Clone();
            ms.MosaicColumns = columnsArg;
            ms.MosaicRows = rowsArg;
            return new Drawing(ms);
        }

        /// <summary>
        /// With a 1 by 1 grid, FractionReference becomes the smaller side of the whole picture once
        /// SetupGraphics runs.
        /// </summary>
        public Drawing Clone11()
        {
            return CloneXY(1, 1);
        }

        /// <summary>
        /// Uses the same integer-division cell size and thresholds as GetCellRect, so a false
        /// result means GetCellRect will not reject the size. A 500-pixel width with 30 columns
        /// gives 16, below 20, so the layout is invalid.
        /// </summary>
        public bool InvalidGui(Size mosaicPictureSizeArg)
        {
            var cellSpacing = (int)(FractionReference * MosaicSettings.CellSpacingFraction);

            if (mosaicPictureSizeArg.Width / MosaicSettings.MosaicColumns < (CellSizeMin + cellSpacing)) return true;

            if (mosaicPictureSizeArg.Height / MosaicSettings.MosaicRows < (CellSizeMin + cellSpacing)) return true;

            return false;
        }

        /// <summary>
        /// Cell position relative to the view offset, inset by the spacing on every side. A
        /// 1000-pixel width with 10 columns gives 100-pixel cells; with spacing 2, column 3 and
        /// offset 1 yield x = 2 * 100 + 2 = 202 and width 96.
        /// </summary>
        public Rectangle GetCellRect(Size mosaicPictureSizeArg, int columnArg, /* zero based */ int rowArg /* zero based */,
            int columnViewOffsetArg /* zero based */, int rowViewOffsetArg /* zero based */)
        {
            var cellSpacing = (int)(FractionReference * MosaicSettings.CellSpacingFraction);

            // Checks the whole picture first and then each cell. Every failure throws
            // ArgumentNullException, so callers can test with InvalidGui before calling.
            if (mosaicPictureSizeArg.Width < (CellSizeMin + cellSpacing)) throw new ArgumentNullException("mosaicPictureSizeArg.Width");
            if (mosaicPictureSizeArg.Height < (CellSizeMin + cellSpacing)) throw new ArgumentNullException("mosaicPictureSizeArg.Height");


            var cellWidth = mosaicPictureSizeArg.Width / MosaicSettings.MosaicColumns;
            var cellHeight = mosaicPictureSizeArg.Height / MosaicSettings.MosaicRows;
            if (cellWidth < (CellSizeMin + cellSpacing)) throw new ArgumentNullException(nameof(cellWidth));
            if (cellHeight < (CellSizeMin + cellSpacing)) throw new ArgumentNullException(nameof(cellHeight));

            return new Rectangle(
                (columnArg - columnViewOffsetArg) * cellWidth + cellSpacing,
                (rowArg - rowViewOffsetArg) * cellHeight + cellSpacing,
                cellWidth - 2 * cellSpacing,
                cellHeight - 2 * cellSpacing
                );
        }

        /// <summary>
        /// Must run before GetCellRect, InvalidGui and DrawCell for a given picture size, because
        /// it sets the FractionReference they all scale from.
        /// </summary>
        public void SetupGraphics(Graphics graphicsArg, Size mosaicPictureSizeArg)
        {
            SetupGraphics(graphicsArg);
            FractionReference = GetFractionReference(mosaicPictureSizeArg);
        }

        /// <summary>
        /// Draws the picture named by the descriptor, or no picture when the descriptor is null.
        /// </summary>
        public bool DrawCell(
            Graphics graphicsArg,
            Rectangle cellRectArg,
            CellDescriptor descriptorArg,
            bool doCachePictureArg,
            bool allowRenderFadedArg)
        {
            return
                DrawCell(
                    graphicsArg,
                    cellRectArg,
                    descriptorArg,
                    (descriptorArg != null) ? descriptorArg.FileName :null,
                    doCachePictureArg,
                    allowRenderFadedArg
                    );
        }
        /// <summary>
        /// Only Full export mode passes the descriptor's file name. Other modes draw no picture, no
        /// missing-file marker and no search fader, since all three need a file name.
        /// </summary>
        public bool DrawCell(
            Graphics graphicsArg,
            Rectangle cellRectArg,
            CellDescriptor descriptorArg,
            bool doCachePictureArg,
            bool allowRenderFadedArg,
            ExportMosaicMode exportMosaicModeArg)
        {
            string fileName = null;
            if ((descriptorArg != null) && (exportMosaicModeArg == ExportMosaicMode.Full)) fileName = descriptorArg.FileName;

            return
                DrawCell(
                    graphicsArg,
                    cellRectArg,
                    descriptorArg,
                    fileName,
                    doCachePictureArg,
                    allowRenderFadedArg
                    );
        }

        /// <summary>
        /// Resets the surface to the modes the drawing code expects: smoothing off for crisp frames
        /// and rectangles, which DrawText raises for its glyph paths only, and bicubic
        /// interpolation for scaled images. ClearTypeGridFit affects the DrawString missing-file
        /// marker; label text is drawn as paths, so this hint does not change it.
        /// </summary>
        public static void SetupGraphics(Graphics graphicsArg)
        {
            if (graphicsArg == null) throw new ArgumentNullException(nameof(graphicsArg));

            graphicsArg.CompositingMode = CompositingMode.SourceOver;
            graphicsArg.CompositingQuality = CompositingQuality.Default;
            graphicsArg.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphicsArg.PixelOffsetMode = PixelOffsetMode.None;
            graphicsArg.SmoothingMode = SmoothingMode.None;
            graphicsArg.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }
    }
}
