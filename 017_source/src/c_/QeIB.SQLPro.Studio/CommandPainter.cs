/*
 * Paints command buttons, menu-bar buttons, separators, grippers and control backgrounds with
 * GDI+, picking fills, borders and text colours from the VisualStyle and ItemState it is given.
 * Each composite entry point (DrawButtonCommand, DrawMenuButton) paints in three passes:
 * background, then image and/or text, then outline, so borders always land on top of the content.
 * The image-and-text pass measures the text, decides whether image and text both fit, splits the
 * rectangle with the private ImageRect and TextRect helpers, and hands each part to DrawImage or
 * DrawButtonCommandText. Office 2007 styles mostly pass through to Office2007Renderer and
 * Office2007ColorTable. The Color helpers at the end derive tracking, menu and separator colours
 * from a base colour, and the only shared state is the three images built once by the static
 * constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Collections;
using System.Drawing.Text;

namespace QeIB
{
    /// <summary>
    /// Every member is static, so callers use the class directly; the only state is the static
    /// images below, written once by the static constructor and never changed afterwards.
    /// </summary>
    internal class CommandPainter
    {
        /// <summary>
        /// Images built from embedded bitmaps in the static constructor; checkMarkImage supplies
        /// the size returned by CheckMarkSize.
        /// </summary>
        private static kYkz checkMarkImage;
        private static kYkz radioCheckMarkImage;
        private static kYkz subMenuMarkImage;
        /// <summary>
        /// Runs once, before the first use of any CommandPainter member. If a resource cannot be
        /// loaded, the exception surfaces as a TypeInitializationException on every later use of
        /// the class.
        /// </summary>
        static CommandPainter() {
            Bitmap checkMark = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(typeof(CommandPainter), "Crownwood.DotNetMagic.Resources.MenuCheckMark.bmp", new Point(0, 0));
            Bitmap radioCheckMark = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(typeof(CommandPainter), "Crownwood.DotNetMagic.Resources.MenuRadioCheckMark.bmp", new Point(0, 0));
            Bitmap subMenuMark = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(typeof(CommandPainter), "Crownwood.DotNetMagic.Resources.MenuSubMenuMark.bmp", new Point(0, 0));
            CommandPainter.checkMarkImage = new kYkz(checkMark);
            CommandPainter.radioCheckMarkImage = new kYkz(radioCheckMark);
            CommandPainter.subMenuMarkImage = new kYkz(subMenuMark);
        }

        /// <summary>
        /// Paints a complete button. The pushed flag is passed to the image-and-text pass as its
        /// selected argument, which affects the Office 2007 text colour.
        /// </summary>
        public static void DrawButtonCommand(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, bool enabled, TextEdge textEdge, Font font, Color textColor, Color baseColor, string text, kYkz image, ImageAttributes imageAttr, Color pressedColor1, Color pressedColor2, Color trackColor1, Color trackColor2, Color pushedColor1, Color pushedColor2, Color borderColor, ButtonStyle buttonStyle, bool pushed, bool useImageState, bool drawBorder, StringAlignment alignment, StringAlignment lineAlignment) {
            // Order matters: the background must go first or its fill would cover the image and
            // text, and the outline goes last so that content never overwrites the border.
            QeIB.CommandPainter.DrawButtonCommandBack(g, style, direction, drawRect, state, baseColor, pressedColor1, pressedColor2, trackColor1, trackColor2, pushedColor1, pushedColor2, borderColor, buttonStyle, pushed);
            QeIB.CommandPainter.DrawButtonCommandImageAndText(g, style, direction, drawRect, state, enabled, textEdge, font, textColor, baseColor, text, image, imageAttr, useImageState, alignment, lineAlignment, pushed);
            QeIB.CommandPainter.DrawButtonCommandOutline(g, style, direction, drawRect, state, baseColor, pressedColor1, pressedColor2, trackColor1, trackColor2, pushedColor1, pushedColor2, borderColor, buttonStyle, pushed, drawBorder);
        }
        /// <summary>
        /// Fills the button area according to style, state and toggle status. A style outside the
        /// listed cases leaves the area unpainted.
        /// </summary>
        public static void DrawButtonCommandBack(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, Color baseColor, Color pressedColor1, Color pressedColor2, Color trackColor1, Color trackColor2, Color pushedColor1, Color pushedColor2, Color borderColor, ButtonStyle buttonStyle, bool pushed) {
            Rectangle borderRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - 1, drawRect.Height - 1);
            switch (style) {
                case VisualStyle.Plain: {
                        // A pushed toggle in the Normal state gets a 50% hatch of baseColor and a
                        // lighter baseColor; hot, pressed or open pushed toggles fall through to
                        // the plain solid fill.
                        if (buttonStyle == ButtonStyle.ToggleButton && pushed && state == ItemState.Normal) {
                            using (HatchBrush bkgBrush = new HatchBrush(HatchStyle.Percent50, baseColor, ControlPaint.Light(baseColor))) {
                                g.FillRectangle(bkgBrush, drawRect);
                            }
                        }
                        else {
                            using (SolidBrush bkgBrush = new SolidBrush(baseColor)) {
                                g.FillRectangle(bkgBrush, drawRect);
                            }
                        }
                        break;
                    }
                case VisualStyle.Office2003:
                case VisualStyle.IDE2005: {
                        // The gradient runs at 90 degrees (top to bottom) for a horizontal layout
                        // and at 0 degrees (left to right) for a vertical one, so it always runs
                        // across the bar rather than along it.
                        float angle = 90;
                        if (direction == LayoutDirection.Vertical) {
                            angle = 0;
                        }
                        // Pushed toggles use the pushed colours at rest and the pressed colours
                        // whenever the mouse is over or pressing them.
                        if (buttonStyle == ButtonStyle.ToggleButton && pushed) {
                            // LinearGradientBrush throws on a rectangle with zero width or height,
                            // so empty areas are skipped rather than painted.
                            if ((drawRect.Width > 0) && (drawRect.Height > 0)) {
                                switch (state) {
                                    case ItemState.Normal:
                                        using (LinearGradientBrush bkgBrush = new LinearGradientBrush(drawRect, pushedColor1, pushedColor2, angle)) {
                                            g.FillRectangle(bkgBrush, drawRect);
                                        }
                                        break;
                                    case ItemState.HotTrack:
                                    case ItemState.Pressed:
                                    case ItemState.Open:
                                        using (LinearGradientBrush bkgBrush = new LinearGradientBrush(drawRect, pressedColor1, pressedColor2, angle)) {
                                            g.FillRectangle(bkgBrush, drawRect);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else {
                            if ((drawRect.Width > 0) && (drawRect.Height > 0)) {
                                switch (state) {
                                    // A non-toggled button at rest draws no background, so
                                    // whatever the container painted shows through.
                                    case ItemState.Normal:
                                        break;
                                    case ItemState.HotTrack:
                                    case ItemState.Open:
                                        using (LinearGradientBrush bkgBrush = new LinearGradientBrush(drawRect, trackColor1, trackColor2, angle)) {
                                            g.FillRectangle(bkgBrush, drawRect);
                                        }
                                        break;
                                    case ItemState.Pressed:
                                        using (LinearGradientBrush bkgBrush = new LinearGradientBrush(drawRect, pressedColor1, pressedColor2, angle)) {
                                            g.FillRectangle(bkgBrush, drawRect);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                    }
                case VisualStyle.Office2007Blue:
                case VisualStyle.Office2007Silver:
                case VisualStyle.Office2007Black:
                case VisualStyle.Office2007Seven: {
                        // The same empty-rectangle guard applies before the call to
                        // Office2007Renderer, which receives true as its last argument.
                        if ((drawRect.Width > 0) && (drawRect.Height > 0)) {
                            Office2007Renderer.DrawButtonCommandBack(g, style, direction, drawRect, state, buttonStyle, pushed, true);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Lays out and draws the image, the text or both inside drawRect. The selected flag only
        /// reaches DrawButtonCommandText.
        /// </summary>
        public static void DrawButtonCommandImageAndText(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, bool enabled, TextEdge textEdge, Font font, Color textColor, Color baseColor, string text, kYkz image, ImageAttributes imageAttr, bool useImageState, StringAlignment alignment, StringAlignment lineAlignment, bool selected) {
            // With no image object, or one whose G5g5() yields null, the whole rectangle is given
            // to the text.
            if ((image == null) || (image.G5g5() == null)) {
                QeIB.CommandPainter.DrawButtonCommandText(g, style, direction, state, enabled, drawRect, font, textColor, baseColor, alignment, lineAlignment, text, selected);
            }
            else {
                // With an image but no text (null or empty), the image is centred in the full
                // rectangle.
                if ((text == null) || (text.Length == 0)) {
                    QeIB.CommandPainter.DrawButtonCommandImage(g, style, state, enabled, drawRect, baseColor, image, imageAttr, useImageState);
                }
                else {
                    // TextSize adds one pixel to each measured dimension, so the layout check
                    // below errs slightly toward "does not fit".
                    Size textSize = QeIB.CommandPainter.TextSize(g, font, text);
                    int available = 0;
                    int required = 0;
                    int imageExtent = 0;
                    // In a horizontal layout, text beside the image competes for width and text
                    // above or below competes for height; required is the image extent plus the
                    // text extent along that axis.
                    if (direction == LayoutDirection.Horizontal) {
                        switch (textEdge) {
                            case TextEdge.Left:
                            case TextEdge.Right:
                                available = drawRect.Width;
                                required = image.g5gZ(style).Width + textSize.Width;
                                imageExtent = image.g5gZ(style).Width;
                                break;
                            case TextEdge.Top:
                            case TextEdge.Bottom:
                                available = drawRect.Height;
                                required = image.g5gZ(style).Height + textSize.Height;
                                imageExtent = image.g5gZ(style).Height;
                                break;
                        }
                    }
                    else {
                        // In a vertical layout the text is drawn rotated, so its measured width
                        // runs along the rectangle's height when the text sits beside the image.
                        switch (textEdge) {
                            case TextEdge.Left:
                            case TextEdge.Right:
                                available = drawRect.Height;
                                required = image.g5gZ(style).Height + textSize.Width;
                                imageExtent = image.g5gZ(style).Width;
                                break;
                            case TextEdge.Top:
                            case TextEdge.Bottom:
                                available = drawRect.Width;
                                required = image.g5gZ(style).Width + textSize.Height;
                                imageExtent = image.g5gZ(style).Height;
                                break;
                        }
                    }
                    // When the space cannot hold even the image, the text is dropped and only the
                    // image is drawn.
                    if (available <= imageExtent) {
                        QeIB.CommandPainter.DrawButtonCommandImage(g, style, state, enabled, drawRect, baseColor, image, imageAttr, useImageState);
                    }
                    else {
                        // Image and text both fit only tightly, so they are laid out with no gap;
                        // the ellipsis trimming in DrawButtonCommandText shortens text that still
                        // overflows.
                        if (available <= required) {
                            Rectangle imageRect = QeIB.CommandPainter.ImageRect(drawRect, image.g5gZ(style), textEdge, direction, 0);
                            QeIB.CommandPainter.DrawButtonCommandImage(g, style, state, enabled, imageRect, baseColor, image, imageAttr, useImageState);
                            Rectangle textRect = QeIB.CommandPainter.TextRect(drawRect, imageRect, textEdge, direction, 0);
                            QeIB.CommandPainter.DrawButtonCommandText(g, style, direction, state, enabled, textRect, font, textColor, baseColor, alignment, lineAlignment, text, selected);
                        }
                        else {
                            // Spare space is split into three equal gaps: before the image,
                            // between image and text, and after the text. Example: width 100,
                            // image 16, text 40 gives required 56 and gap (100-56)/3 = 14.
                            int gap = (available - required) / 3;
                            Rectangle imageRect = QeIB.CommandPainter.ImageRect(drawRect, image.g5gZ(style), textEdge, direction, gap);
                            QeIB.CommandPainter.DrawButtonCommandImage(g, style, state, enabled, imageRect, baseColor, image, imageAttr, useImageState);
                            Rectangle textRect = QeIB.CommandPainter.TextRect(drawRect, imageRect, textEdge, direction, gap);
                            QeIB.CommandPainter.DrawButtonCommandText(g, style, direction, state, enabled, textRect, font, textColor, baseColor, alignment, lineAlignment, text, selected);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the border for the button's style and state. It runs after the content, so the
        /// border is never covered.
        /// </summary>
        public static void DrawButtonCommandOutline(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, Color baseColor, Color pressedColor1, Color pressedColor2, Color trackColor1, Color trackColor2, Color pushedColor1, Color pushedColor2, Color borderColor, ButtonStyle buttonStyle, bool pushed, bool drawBorder) {
            // The rectangle is one pixel narrower and shorter than drawRect because DrawRectangle
            // and DrawLine paint the right and bottom edges on the Right and Bottom coordinates.
            // Without the shrink, those edges would fall outside drawRect.
            Rectangle borderRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - 1, drawRect.Height - 1);
            switch (style) {
                case VisualStyle.Plain: {
                        // A pushed toggle always looks sunken, whatever the hover state.
                        if (buttonStyle == ButtonStyle.ToggleButton && pushed) {
                            DrawSunkenBorder(g, borderRect, baseColor);
                        }
                        else {
                            switch (state) {
                                case ItemState.Normal:
                                    // At rest, the border appears only if drawBorder is set, as a
                                    // single line in a lightened dark shade of baseColor.
                                    if (drawBorder) {
                                        ControlPaint.DrawBorder(g, borderRect, ControlPaint.Light(ControlPaint.Dark(baseColor)), ButtonBorderStyle.Solid);
                                    }
                                    break;
                                case ItemState.HotTrack:
                                case ItemState.Open:
                                    DrawRaisedBorder(g, borderRect, baseColor);
                                    break;
                                case ItemState.Pressed:
                                    DrawSunkenBorder(g, borderRect, baseColor);
                                    break;
                            }
                        }
                        break;
                    }
                case VisualStyle.Office2003:
                case VisualStyle.IDE2005: {
                        // Pushed toggles keep their borderColor outline in every state, matching
                        // the gradient fill painted by DrawButtonCommandBack.
                        if (buttonStyle == ButtonStyle.ToggleButton && pushed) {
                            using (Pen borderPen = new Pen(borderColor)) {
                                g.DrawRectangle(borderPen, borderRect);
                            }
                        }
                        else {
                            switch (state) {
                                case ItemState.Normal:
                                    if (drawBorder) {
                                        using (Pen borderPen = new Pen(ControlPaint.Light(ControlPaint.Dark(baseColor)))) {
                                            g.DrawRectangle(borderPen, borderRect);
                                        }
                                    }
                                    break;
                                case ItemState.HotTrack:
                                case ItemState.Pressed:
                                case ItemState.Open:
                                    using (Pen borderPen = new Pen(borderColor)) {
                                        g.DrawRectangle(borderPen, borderRect);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    }
                case VisualStyle.Office2007Blue:
                case VisualStyle.Office2007Black:
                case VisualStyle.Office2007Silver:
                case VisualStyle.Office2007Seven: {
                        // Office 2007 styles draw an outline here only for standard, non-toggle
                        // buttons at rest with drawBorder set; every other case leaves the edge to
                        // the background renderer.
                        if ((drawBorder && (buttonStyle == ButtonStyle.Standard) && (state == ItemState.Normal))) {
                            Office2007Renderer.DrawButtonBorder(g, style, drawRect);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Draws the text inside textRect, using the colour and effects for the style, state and
        /// enabled flag.
        /// </summary>
        public static void DrawButtonCommandText(Graphics g, VisualStyle style, LayoutDirection direction, ItemState state, bool enabled, Rectangle textRect, Font font, Color textColor, Color baseColor, StringAlignment alignment, StringAlignment lineAlignment, string text, bool selected) {
            using (StringFormat stringFormat = new StringFormat()) {
                // Text is kept on one line and cut with an ellipsis when it does not fit. This is
                // what lets the zero-gap layout above overflow harmlessly.
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                stringFormat.Alignment = alignment;
                stringFormat.LineAlignment = lineAlignment;
                stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                // With HotkeyPrefix.Show, an ampersand is not drawn; instead the character after
                // it is underlined as a mnemonic, and "&&" draws a single ampersand.
                stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
                // For a vertical bar the text is rotated to run top to bottom, matching the axis
                // swap used in the layout measurements.
                if (direction == LayoutDirection.Vertical) {
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                if (enabled) {
                    Color drawColor;
                    switch (style) {
                        case VisualStyle.Office2007Blue:
                        case VisualStyle.Office2007Black:
                        case VisualStyle.Office2007Silver:
                        case VisualStyle.Office2007Seven: {
                                // In Office 2007 styles, unselected items at rest take the colour
                                // table's inactive tab text colour instead of the caller's
                                // textColor.
                                if ((state == ItemState.Normal) && (!selected)) {
                                    drawColor = Office2007ColorTable.TabInactiveTextColor(style, OfficeStyle.Light);
                                }
                                else {
                                    drawColor = textColor;
                                }
                                break;
                            }
                        default: {
                                drawColor = textColor;
                                break;
                            }
                    }
                    // A pressed Plain button shifts its text one pixel down and right, together
                    // with the one-pixel image shift in DrawButtonCommandImage. textRect is a
                    // struct parameter, so the caller's rectangle does not move.
                    if ((style == VisualStyle.Plain) && (state == ItemState.Pressed)) {
                        textRect.Offset(1, 1);
                    }
                    using (SolidBrush textBrush = new SolidBrush(drawColor)) {
                        g.DrawString(text, font, textBrush, textRect, stringFormat);
                    }
                }
                else {
                    // Disabled text is grey. A style not listed in the cases below draws no text
                    // at all when disabled.
                    switch (style) {
                        case VisualStyle.Plain: {
                                // Plain style draws a white copy offset by one pixel first and
                                // then the grey text over it, giving an engraved look.
                                Rectangle layout = textRect;
                                layout.Offset(1, 1);
                                g.DrawString(text, font, Brushes.White, layout, stringFormat);
                                using (SolidBrush textBrush = new SolidBrush(SystemColors.GrayText)) {
                                    g.DrawString(text, font, textBrush, textRect, stringFormat);
                                }
                                break;
                            }
                        case VisualStyle.Office2003:
                        case VisualStyle.IDE2005:
                        case VisualStyle.Office2007Blue:
                        case VisualStyle.Office2007Silver:
                        case VisualStyle.Office2007Black:
                        case VisualStyle.Office2007Seven: {
                                using (SolidBrush textBrush = new SolidBrush(SystemColors.GrayText)) {
                                    g.DrawString(text, font, textBrush, textRect, stringFormat);
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the image centred in imageRect. Which image accessor is used depends on the style,
        /// state and enabled flag, and useImageState is not consulted.
        /// </summary>
        public static void DrawButtonCommandImage(Graphics g, VisualStyle style, ItemState state, bool enabled, Rectangle imageRect, Color baseColor, kYkz image, ImageAttributes imageAttr, bool useImageState) {
            switch (style) {
                case VisualStyle.Plain: {
                        if (enabled) {
                            switch (state) {
                                case ItemState.Normal:
                                case ItemState.HotTrack:
                                case ItemState.Open:
                                    // Normal, hot and open states draw the G5g5() image with the
                                    // caller's ImageAttributes.
                                    QeIB.CommandPainter.DrawImage(g, imageRect, image.y5ga(), image.G5g5(), imageAttr);
                                    break;
                                case ItemState.Pressed:
                                    // Allow for the fact the image is offset one pixel to the below/right
                                    // the normal background area
                                    Rectangle imageArea = new Rectangle(imageRect.Left + 1, imageRect.Top + 1, imageRect.Width - 1, imageRect.Height - 1);
                                    // The shrunk area also changes the centring in DrawImage.
                                    // Example: a 22-pixel rect with a 16-pixel image centres at
                                    // Left+3; the pressed area is 21 wide at Left+1, and
                                    // round(2.5) = 3 gives Left+4, one pixel further.
                                    QeIB.CommandPainter.DrawImage(g, imageArea, image.y5ga(), image.G5g5(), imageAttr);
                                    break;
                            }
                        }
                        else {
                            // A disabled Plain image is drawn twice: the B5gH() image offset one
                            // pixel down and right, then the V5gP(baseColor) image on top at the
                            // normal position, in the same way as the engraved disabled text.
                            Rectangle imageArea = new Rectangle(imageRect.Left + 1, imageRect.Top + 1, imageRect.Width - 1, imageRect.Height - 1);
                            QeIB.CommandPainter.DrawImage(g, imageArea, image.y5ga(), image.B5gH(), imageAttr);
                            QeIB.CommandPainter.DrawImage(g, imageRect, image.y5ga(), image.V5gP(baseColor), imageAttr);
                        }
                        break;
                    }
                case VisualStyle.Office2003:
                case VisualStyle.IDE2005: {
                        if (enabled) {
                            // Office 2003 and IDE 2005 draw the image as-is when enabled, with no
                            // pressed offset, and use V5gP(baseColor) when disabled.
                            QeIB.CommandPainter.DrawImage(g, imageRect, image.y5ga(), image.G5g5(), imageAttr);
                        }
                        else {
                            QeIB.CommandPainter.DrawImage(g, imageRect, image.y5ga(), image.V5gP(baseColor), imageAttr);
                        }
                        break;
                    }
                case VisualStyle.Office2007Blue:
                case VisualStyle.Office2007Black:
                case VisualStyle.Office2007Silver:
                case VisualStyle.Office2007Seven: {
                        // In the Office 2007 styles, each of the four listed states draws the
                        // normal image without any offset.
                        if (enabled) {
                            switch (state) {
                                case ItemState.Normal:
                                case ItemState.HotTrack:
                                case ItemState.Open:
                                case ItemState.Pressed: {
                                        QeIB.CommandPainter.DrawImage(g, imageRect, image.y5ga(), image.G5g5(), imageAttr);
                                        break;
                                    }
                                // States outside the four listed draw no image.
                                default: {
                                        break;
                                    }

                            }
                        }
                        else {
                            // Disabled Office 2007 images use the same V5gP(baseColor) image as
                            // the other styles.
                            QeIB.CommandPainter.DrawImage(g, imageRect, image.y5ga(), image.V5gP(baseColor), imageAttr);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Draws image at imageSize inside drawRect, centred on any axis where it fits and pinned
        /// to the left or top edge on an axis where it does not. A null image draws nothing.
        /// </summary>
        public static void DrawImage(Graphics g, Rectangle drawRect, Size imageSize, Image image, ImageAttributes imageAttr) {
            if (image != null) {
                // Decimal division with AwayFromZero rounding puts an odd leftover pixel before
                // the image. Example: width 21, image 16 gives 5/2 = 2.5, rounded to 3, so 3
                // pixels before and 2 after.
                int offsetX = (int)Math.Round((decimal)(drawRect.Width - imageSize.Width) / (decimal)2, MidpointRounding.AwayFromZero);
                int offsetY = (int)Math.Round((decimal)(drawRect.Height - imageSize.Height) / (decimal)2, MidpointRounding.AwayFromZero);
                // When the image fits on both axes it is drawn at its own size from the top-left
                // of its source pixels.
                if ((drawRect.Width >= imageSize.Width) && (drawRect.Height >= imageSize.Height)) {
                    Rectangle targetRect = new Rectangle(drawRect.Left + offsetX, drawRect.Top + offsetY, imageSize.Width, imageSize.Height);
                    // A null ImageAttributes selects the DrawImage overload without attributes, so
                    // no colour remapping is applied.
                    if (imageAttr != null) {
                        g.DrawImage(image, targetRect, 0, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel, imageAttr);
                    }
                    else {
                        g.DrawImage(image, targetRect, 0, 0, imageSize.Width, imageSize.Height, GraphicsUnit.Pixel);
                    }
                }
                else {
                    // At least one axis overflows. Only the overflowing axis is clamped to the
                    // rectangle and given a zero offset; an axis that fits keeps its centring
                    // offset computed above.
                    int overflowX = imageSize.Width - drawRect.Width;
                    int overflowY = imageSize.Height - drawRect.Height;
                    if (overflowX > 0) {
                        offsetX = 0;
                        imageSize.Width = drawRect.Width;
                    }
                    if (overflowY > 0) {
                        offsetY = 0;
                        imageSize.Height = drawRect.Height;
                    }
                    Rectangle clippedRect = new Rectangle(drawRect.Left + offsetX, drawRect.Top + offsetY, imageSize.Width, imageSize.Height);
                    if (imageAttr != null) {
                        // The source rectangle here is the image's full pixel size, while the
                        // destination is the clamped rectangle.
                        g.DrawImage(image, clippedRect, 0, 0, image.Size.Width, image.Size.Height, GraphicsUnit.Pixel, imageAttr);
                    }
                    else {
                        g.DrawImage(image, clippedRect, 0, 0, image.Size.Width, image.Size.Height, GraphicsUnit.Pixel);
                    }
                }
            }

        }

        /// <summary>
        /// Paints a menu-bar button in the same back, content, outline order as DrawButtonCommand,
        /// but with its own background and border rules.
        /// </summary>
        public static void DrawMenuButton(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, bool enabled, TextEdge textEdge, Font font, Color textColor, Color baseColor, string text, kYkz image, Color pressedColor, Color trackColor, Color extraColor, Color trackBorderColor, Color openColor, Color openBorderColor, OmitEdge omitEdge) {
            QeIB.CommandPainter.DrawMenuButtonBack(g, style, direction, drawRect, state, baseColor, pressedColor, trackColor, extraColor, trackBorderColor, openColor);
            // Menu buttons pass no ImageAttributes, turn off useImageState, centre text on both
            // axes and never count as selected.
            QeIB.CommandPainter.DrawButtonCommandImageAndText(g, style, direction, drawRect, state, enabled, textEdge, font, textColor, baseColor, text, image, null, false, StringAlignment.Center, StringAlignment.Center, false);
            QeIB.CommandPainter.DrawMenuButtonOutline(g, style, direction, drawRect, state, baseColor, pressedColor, trackColor, extraColor, trackBorderColor, openBorderColor, omitEdge);
        }

        /// <summary>
        /// Fills the menu button background. Only Plain, IDE 2005 and Office 2003 are handled, so
        /// other styles leave the area as the caller painted it.
        /// </summary>
        public static void DrawMenuButtonBack(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, Color baseColor, Color pressedColor, Color trackColor, Color extraColor, Color trackBorderColor, Color openColor) {
            Rectangle borderRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - 1, drawRect.Height - 1);
            // Plain menu buttons show their state through the border only, so the fill is always
            // baseColor.
            switch (style) {
                case VisualStyle.Plain: {
                        using (SolidBrush bkgBrush = new SolidBrush(baseColor)) {
                            g.FillRectangle(bkgBrush, drawRect);
                        }

                        break;
                    }
                // Each state gets its own solid colour. extraColor and trackBorderColor are not
                // used for the fill.
                case VisualStyle.IDE2005:
                case VisualStyle.Office2003: {
                        switch (state) {
                            case ItemState.Normal:
                                using (SolidBrush bkgBrush = new SolidBrush(baseColor)) {
                                    g.FillRectangle(bkgBrush, drawRect);
                                }
                                break;
                            case ItemState.HotTrack:
                                using (SolidBrush bkgBrush = new SolidBrush(trackColor)) {
                                    g.FillRectangle(bkgBrush, drawRect);
                                }
                                break;
                            case ItemState.Pressed:
                                using (SolidBrush bkgBrush = new SolidBrush(pressedColor)) {
                                    g.FillRectangle(bkgBrush, drawRect);
                                }
                                break;
                            case ItemState.Open:
                                using (SolidBrush bkgBrush = new SolidBrush(openColor)) {
                                    g.FillRectangle(bkgBrush, drawRect);
                                }
                                break;
                        }
                        break;
                    }

            }
        }

        /// <summary>
        /// Draws the menu button border. omitEdge matters only for the Open state in the IDE 2005
        /// and Office 2003 styles.
        /// </summary>
        public static void DrawMenuButtonOutline(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, ItemState state, Color baseColor, Color pressedColor, Color trackColor, Color extraColor, Color trackBorderColor, Color openBorderColor, OmitEdge omitEdge) {
            Rectangle borderRect = new Rectangle(drawRect.Left, drawRect.Top, drawRect.Width - 1, drawRect.Height - 1);
            switch (style) {
                // Plain style uses no border at rest, a raised edge when hot, and a sunken edge
                // when pressed or open.
                case VisualStyle.Plain: {
                        switch (state) {
                            case ItemState.Normal:
                                break;
                            case ItemState.HotTrack:
                                DrawRaisedBorder(g, borderRect, baseColor);
                                break;
                            case ItemState.Pressed:
                            case ItemState.Open:
                                DrawSunkenBorder(g, borderRect, baseColor);
                                break;
                        }

                        break;
                    }

                case VisualStyle.IDE2005:
                case VisualStyle.Office2003: {
                        switch (state) {
                            // IDE 2005 and Office 2003 menu buttons have no border at rest; hot
                            // and pressed share trackBorderColor.
                            case ItemState.Normal:
                                break;
                            case ItemState.HotTrack:
                            case ItemState.Pressed:
                                using (Pen borderPen = new Pen(trackBorderColor)) {
                                    g.DrawRectangle(borderPen, borderRect);
                                }
                                break;
                            case ItemState.Open:
                                // With OmitEdge.None the full rectangle is drawn. Otherwise each
                                // edge is drawn as a separate line, and the one edge named by
                                // omitEdge is left out.
                                if (omitEdge == OmitEdge.None) {
                                    using (Pen borderPen = new Pen(openBorderColor)) {
                                        g.DrawRectangle(borderPen, borderRect);
                                    }
                                }
                                else {
                                    using (Pen borderPen = new Pen(openBorderColor)) {
                                        if (omitEdge != OmitEdge.Top) {
                                            g.DrawLine(borderPen, borderRect.Left, borderRect.Top, borderRect.Right, borderRect.Top);
                                        }
                                        if (omitEdge != OmitEdge.Bottom) {
                                            g.DrawLine(borderPen, borderRect.Left, borderRect.Bottom, borderRect.Right, borderRect.Bottom);
                                        }
                                        if (omitEdge != OmitEdge.Left) {
                                            g.DrawLine(borderPen, borderRect.Left, borderRect.Top, borderRect.Left, borderRect.Bottom);
                                        }
                                        if (omitEdge != OmitEdge.Right) {
                                            g.DrawLine(borderPen, borderRect.Right, borderRect.Top, borderRect.Right, borderRect.Bottom);
                                        }
                                    }
                                }
                                break;
                        }

                        break;
                    }
            }
        }

        public static void DrawMenuCommand(Graphics g, VisualStyle style, Rectangle drawRect, ItemState state, bool enabled, Font font, string text, Shortcut shortcut, bool isChecked, bool showCheckColumn, bool radioCheck, bool infrequent, Size imageSize, kYkz image, Color textColor, Color baseColor, Color trackColor1, Color trackColor2, Color trackBorderColor, Color openColor, Color separatorColor, Color checkColor) {
            int width = 0;
            if (showCheckColumn) {
                width = CheckMarkSize().Width;
                width += QeIB.CommandPainter.ImageGap() * 2;
            }
            if (imageSize.Width <= 0) {
                width = CheckMarkSize().Width;
            }
            else {
                width += imageSize.Width;
            }
            width += QeIB.CommandPainter.ImageGap() * 2;
            _ = CheckMarkSize().Width;
            _ = QeIB.CommandPainter.ImageGap();
        }

        /// <summary>
        /// Draws a divider across the bar: a vertical line for a horizontal layout, or a horizontal
        /// line for a vertical layout. Styles other than the three listed draw nothing.
        /// </summary>
        public static void DrawSeparator(Graphics g, VisualStyle style, LayoutDirection direction, Rectangle drawRect, Color darkColor, Color lightColor) {
            switch (style) {
                case VisualStyle.Plain: {
                        using (Pen penGrayText = new Pen(darkColor)) {
                            using (Pen penWindow = new Pen(lightColor)) {
                                if (direction == LayoutDirection.Horizontal) {
                                    // The dark line sits just left of centre, and the light line
                                    // one pixel to its right. Example: Left 0, Width 6 puts the
                                    // lines at x = 2 and 3, from Top+2 to Bottom-3.
                                    int middle = drawRect.Left + (drawRect.Width - 2) / 2;
                                    g.DrawLine(penGrayText, middle, drawRect.Top + 2, middle, drawRect.Bottom - 3);
                                    g.DrawLine(penWindow, middle + 1, drawRect.Top + 2, middle + 1, drawRect.Bottom - 3);
                                }
                                else {
                                    int middle = drawRect.Top + (drawRect.Height - 2) / 2;
                                    g.DrawLine(penGrayText, drawRect.Left + 2, middle, drawRect.Right - 3, middle);
                                    g.DrawLine(penWindow, drawRect.Left + 2, middle + 1, drawRect.Right - 3, middle + 1);
                                }
                            }
                        }

                        break;
                    }
                case VisualStyle.IDE2005: {
                        using (Pen penGrayText = new Pen(darkColor)) {
                            if (direction == LayoutDirection.Horizontal) {
                                int middle = drawRect.Left + (drawRect.Width - 2) / 2;
                                // The inset is a tenth of the cross extent. Example: a height of
                                // 24 gives an inset of 2, so the line runs from Top+2 to Bottom-4.
                                int inset = drawRect.Height / 10;
                                g.DrawLine(penGrayText, middle, drawRect.Top + inset, middle, drawRect.Bottom - inset - 2);
                            }
                            else {
                                int middle = drawRect.Top + (drawRect.Height - 2) / 2;
                                int inset = drawRect.Width / 10;
                                g.DrawLine(penGrayText, drawRect.Left + inset, middle, drawRect.Right - inset - 2, middle);
                            }
                        }

                        break;
                    }
                case VisualStyle.Office2003: {
                        using (Pen penGrayText = new Pen(darkColor)) {
                            using (Pen penWindow = new Pen(lightColor)) {
                                if (direction == LayoutDirection.Horizontal) {
                                    int middle = drawRect.Left + (drawRect.Width - 2) / 2;
                                    int inset = drawRect.Height / 10;
                                    g.DrawLine(penGrayText, middle, drawRect.Top + inset, middle, drawRect.Bottom - inset - 2);
                                    // The light line is offset one pixel right and one pixel down
                                    // along its length, and it stops one pixel closer to the
                                    // bottom end than the dark line.
                                    g.DrawLine(penWindow, middle + 1, drawRect.Top + inset + 1, middle + 1, drawRect.Bottom - inset - 1);
                                }
                                else {
                                    int middle = drawRect.Top + (drawRect.Height - 2) / 2;
                                    int inset = drawRect.Width / 10;
                                    g.DrawLine(penGrayText, drawRect.Left + inset, middle, drawRect.Right - inset - 2, middle);
                                    g.DrawLine(penWindow, drawRect.Left + inset + 1, middle + 1, drawRect.Right - inset - 1, middle + 1);
                                }
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// The top and left edges take the very light shade and the right and bottom edges take the
        /// dark shade, whatever the pen variable names say. DrawSunkenBorder swaps the two.
        /// </summary>
        public static void DrawRaisedBorder(Graphics g, Rectangle borderRect, Color baseColor) {
            using (Pen borderDark = new Pen(ControlPaint.LightLight(baseColor))) {
                using (Pen borderLight = new Pen(ControlPaint.Dark(baseColor))) {
                    g.DrawLine(borderDark, borderRect.Left, borderRect.Bottom, borderRect.Left, borderRect.Top);
                    g.DrawLine(borderDark, borderRect.Left, borderRect.Top, borderRect.Right, borderRect.Top);
                    g.DrawLine(borderLight, borderRect.Right, borderRect.Top, borderRect.Right, borderRect.Bottom);
                    g.DrawLine(borderLight, borderRect.Right, borderRect.Bottom, borderRect.Left, borderRect.Bottom);
                }
            }
        }

        /// <summary>
        /// The reverse of DrawRaisedBorder: dark on the top and left, very light on the right and
        /// bottom.
        /// </summary>
        public static void DrawSunkenBorder(Graphics g, Rectangle borderRect, Color baseColor) {
            using (Pen borderDark = new Pen(ControlPaint.LightLight(baseColor))) {
                using (Pen borderLight = new Pen(ControlPaint.Dark(baseColor))) {
                    g.DrawLine(borderLight, borderRect.Left, borderRect.Bottom, borderRect.Left, borderRect.Top);
                    g.DrawLine(borderLight, borderRect.Left, borderRect.Top, borderRect.Right, borderRect.Top);
                    g.DrawLine(borderDark, borderRect.Right, borderRect.Top, borderRect.Right, borderRect.Bottom);
                    g.DrawLine(borderDark, borderRect.Right, borderRect.Bottom, borderRect.Left, borderRect.Bottom);
                }
            }
        }

        /// <summary>
        /// Draws a centred row (or, when vertical, a column) of 2x2 dots on a 4-pixel pitch, each
        /// with a one-pixel-offset shadow dot.
        /// </summary>
        public static void DrawGripper(Graphics g, VisualStyle style, Rectangle drawRect, Color dotColor, Color shadowColor, bool vertical) {
            if (!vertical) {
                // If the area to draw in is big enough...
                if (drawRect.Height >= 3) {
                    int dotCount = 0;
                    int width = drawRect.Width;
                    // We must ensure that the row of dots fits
                    width -= 8;
                    if (width <= 3) {
                        dotCount++;
                        width -= 3;
                    }
                    int extra = width / 4;
                    dotCount += extra;
                    if (dotCount > 0) {
                        // A dot plus its shadow is 3 pixels tall, which is why Height must be at
                        // least 3, and (Height-3)/2 centres that block vertically.
                        int offsetY = (drawRect.Height - 3) / 2;
                        // The span runs from the first dot to the end of the last dot's shadow: 3
                        // pixels plus 4 for each further dot. Example: 3 dots give 11 pixels, and
                        // in a 40-pixel width they start at offset 14.
                        int rowLength = 3 + ((dotCount - 1) * 4);
                        int offsetX = (drawRect.Width - rowLength) / 2;
                        using (SolidBrush enabledFill = new SolidBrush(dotColor)) {
                            using (SolidBrush disabledFill = new SolidBrush(shadowColor)) {
                                for (int i = 0; i < dotCount; i++) {
                                    // The shadow is painted first so the dot drawn after it covers
                                    // their one-pixel overlap.
                                    g.FillRectangle(disabledFill, (drawRect.X + offsetX) + 1, (drawRect.Y + offsetY) + 1, 2, 2);
                                    g.FillRectangle(enabledFill, drawRect.X + offsetX, drawRect.Y + offsetY, 2, 2);
                                    offsetX += 4;
                                }
                                return;
                            }
                        }
                    }
                }
            }
            else {
                // If the area to draw in is big enough...
                if (drawRect.Width >= 3) {
                    int dotCount = 0;
                    int height = drawRect.Height;
                    // We must ensure that the column of dots fits
                    height -= 8;
                    if (height <= 3) {
                        dotCount++;
                        height -= 3;
                    }
                    int extra = height / 4;
                    dotCount += extra;
                    if (dotCount > 0) {
                        // The vertical case mirrors the horizontal one with the axes swapped:
                        // (Width-3)/2 centres the column, and dots advance 4 pixels down.
                        int offsetX = (drawRect.Width - 3) / 2;
                        int columnLength = 3 + ((dotCount - 1) * 4);
                        int offsetY = (drawRect.Height - columnLength) / 2;
                        using (SolidBrush enabledFill = new SolidBrush(dotColor)) {
                            using (SolidBrush disabledFill = new SolidBrush(shadowColor)) {
                                for (int j = 0; j < dotCount; j++) {
                                    g.FillRectangle(disabledFill, (drawRect.X + offsetX) + 1, (drawRect.Y + offsetY) + 1, 2, 2);
                                    g.FillRectangle(enabledFill, drawRect.X + offsetX, drawRect.Y + offsetY, 2, 2);
                                    offsetY += 4;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the Office 2007 styles paint anything here, all through Office2007Renderer; other
        /// styles leave the area untouched.
        /// </summary>
        public static void DrawButtonBackground(Graphics g, Control control, VisualStyle style, Rectangle drawRect) {
            switch (style) {
                case VisualStyle.Office2007Blue:
                case VisualStyle.Office2007Silver:
                case VisualStyle.Office2007Black:
                case VisualStyle.Office2007Seven: {
                        Office2007Renderer.DrawButtonBackground(g, style, drawRect);
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills the whole client area; see DrawControlBackgroundArea for how the gradient is
        /// placed.
        /// </summary>
        public static void DrawControlBackground(Graphics g, Control control, Color backColor, Color endColor, Color startColor, bool useGradient) {
            CommandPainter.DrawControlBackgroundArea(g, control, backColor, endColor, startColor, useGradient, control.ClientRectangle);
        }

        /// <summary>
        /// Fills fillRect with either a solid backColor or a horizontal startColor-to-endColor
        /// gradient. The gradient is anchored to the owning form, so neighbouring controls on the
        /// same form show one continuous gradient instead of each restarting its own.
        /// </summary>
        public static void DrawControlBackgroundArea(Graphics g, Control control, Color backColor, Color endColor, Color startColor, bool useGradient, Rectangle fillRect) {
            if (useGradient) {
                Form parentForm = (control.FindForm());
                // The control's client area is converted to screen coordinates and then to the
                // form's client coordinates, which gives the control's offset within the form.
                Rectangle screenRect = control.RectangleToScreen(control.ClientRectangle);
                Rectangle gradientRect;
                if (parentForm != null) {
                    gradientRect = parentForm.RectangleToClient(screenRect);
                    gradientRect.Size = parentForm.Size;
                }
                else {
                    gradientRect = control.ClientRectangle;
                }
                // Negating the offset moves the gradient origin to the form's origin, expressed in
                // the control's own coordinates. Example: a control at (40, 30) in the form gives
                // a gradient rectangle at (-40, -30), sized to the form.
                gradientRect.X = -gradientRect.X;
                gradientRect.Y = -gradientRect.Y;
                // LinearGradientBrush throws for an empty rectangle, so a form or control with
                // zero size paints nothing rather than failing.
                if ((gradientRect.Width > 0) && (gradientRect.Height > 0)) {
                    // An angle of 0 makes the colour change from left to right across the form's
                    // width.
                    using (LinearGradientBrush backBrush = new LinearGradientBrush(gradientRect, startColor, endColor, 0f)) {
                        g.FillRectangle(backBrush, fillRect);
                    }
                }
            }
            else {
                // The non-gradient path ignores startColor and endColor.
                using (SolidBrush backBrush = new SolidBrush(backColor)) {
                    g.FillRectangle(backBrush, fillRect);
                }
            }
        }

        /// <summary>
        /// With systemColors set, Highlight stays Highlight and any other base colour is lightened
        /// with ControlPaint.Light. Otherwise the result is pYkA.qYkO of baseColor, White and 130.
        /// </summary>
        public static Color TrackBackColor(Color baseColor, bool systemColors) {
            if (systemColors) {
                // Color equality also compares how the colour was defined, so an ARGB value that
                // merely matches the highlight colour does not take this branch.
                if (baseColor == SystemColors.Highlight) {
                    return SystemColors.Highlight;
                }
                else {
                    return ControlPaint.Light(baseColor);
                }
            }
            else {
                return pYkA.qYkO(baseColor, Color.White, 130);
            }

        }

        /// <summary>
        /// Same pattern as TrackBackColor, with Window for Highlight, LightLight for other system
        /// colours, and 70 as the third argument to pYkA.qYkO.
        /// </summary>
        public static Color TrackLightColor(Color baseColor, bool systemColors) {
            if (systemColors) {
                if (baseColor == SystemColors.Highlight) {
                    return SystemColors.Window;
                }
                else {
                    return ControlPaint.LightLight(baseColor);
                }
            }
            else {
                return pYkA.qYkO(baseColor, Color.White, 70);
            }

        }

        /// <summary>
        /// Only the non-system path uses blendColor: it passes TrackLightColor's non-system result,
        /// blendColor and 128 to pYkA.qYkO.
        /// </summary>
        public static Color TrackLightBlendColor(Color baseColor, Color blendColor, bool systemColors) {
            if (systemColors) {
                if (baseColor == SystemColors.Highlight) {
                    return SystemColors.Window;
                }
                else {
                    return ControlPaint.LightLight(baseColor);
                }
            }
            else {
                return pYkA.qYkO(TrackLightColor(baseColor, systemColors), blendColor, 128);
            }

        }

        /// <summary>
        /// These helpers return baseColor unchanged whatever systemColors says.
        /// </summary>
        public static Color TrackBorderColor(Color baseColor, bool systemColors) {
            return baseColor;
        }

        public static Color PressedBackColor(Color baseColor, bool systemColors) {
            return baseColor;
        }

        public static Color PressedBorderColor(Color baseColor, bool systemColors) {
            return baseColor;
        }

        public static Color OpenBackColor(Color baseColor, bool systemColors) {
            return baseColor;
        }

        public static Color OpenBorderColor(Color baseColor, bool systemColors) {
            return baseColor;
        }

        /// <summary>
        /// DarkColor and LightColor apply ControlPaint.Dark and ControlPaint.Light directly,
        /// without regard to systemColors.
        /// </summary>
        public static Color DarkColor(Color baseColor, bool systemColors) {
            return ControlPaint.Dark(baseColor);
        }

        public static Color LightColor(Color baseColor, bool systemColors) {
            return ControlPaint.Light(baseColor);
        }

        public static Color DefaultMenuBackColor(Color baseColor) {
            return MenuBackColor(baseColor, false);
        }

        /// <summary>
        /// System colours are used unchanged. Otherwise the result is pYkA.qYkO of baseColor, White
        /// and 200, which is also what DefaultMenuBackColor returns.
        /// </summary>
        public static Color MenuBackColor(Color baseColor, bool systemColors) {
            if (systemColors) {
                return baseColor;
            }
            return pYkA.qYkO(baseColor, Color.White, 200);
        }

        /// <summary>
        /// Only a system Control base maps to ControlDark; every other case returns
        /// ControlPaint.Dark(baseColor).
        /// </summary>
        public static Color SeparatorColor(Color baseColor, bool systemColors) {
            if (systemColors) {
                if (baseColor == SystemColors.Control) {
                    return SystemColors.ControlDark;
                } else {
                    return ControlPaint.Dark(baseColor);
                }
            } else {
                return ControlPaint.Dark(baseColor);
            }
        }

        /// <summary>
        /// Measures text with MeasureString and rounds up to whole pixels for the layout code.
        /// </summary>
        public static Size TextSize(Graphics g, Font font, string text) {
            SizeF measured = g.MeasureString(text, font);
            // Truncating and adding one rounds fractional sizes up. Example: 41.3 x 13.8 becomes
            // 42 x 14, and an exact 40.0 becomes 41.
            return new Size((int)measured.Width + 1, (int)measured.Height + 1);
        }

        /// <summary>
        /// Measures the text's actual glyph extent, without the padding MeasureString adds, by
        /// asking MeasureCharacterRanges for the bounds of the whole string.
        /// </summary>
        public static Size TextSizeExact(Graphics g, Font font, string text) {
            Region[] _ = new Region[1];
            // The 9999-pixel square layout area is large enough that ordinary text is neither
            // wrapped nor clipped during measurement.
            RectangleF measureRect = new RectangleF(0, 0, 9999, 9999);
            CharacterRange[] charRanges = new CharacterRange[] {new CharacterRange(0, text.Length)};
            using (StringFormat stringFormat = new StringFormat()) {
                stringFormat.SetMeasurableCharacterRanges(charRanges);
                Region[] regions = g.MeasureCharacterRanges(text, font, measureRect, stringFormat);
                // The one character range covers the whole string, so the single returned region
                // holds its full bounds.
                measureRect = regions[0].GetBounds(g);
            }
            // The width runs to the right edge of the glyph bounds plus one pixel, while the
            // height comes from the font's line spacing rather than the measured region.
            return new Size((int)(measureRect.Right + 1), (int)font.GetHeight());
        }

        /// <summary>
        /// The check mark size comes from the checkMarkImage built in the static constructor.
        /// </summary>
        public static Size CheckMarkSize() {
            return checkMarkImage.y5ga();
        }

        /// <summary>
        /// A fixed gap of 2 pixels.
        /// </summary>
        public static int ImageGap() {
            return 2;
        }

        /// <summary>
        /// Places the image inside drawRect on the side opposite the text, inset by gap from that
        /// outer edge and centred on the other axis.
        /// </summary>
        private static Rectangle ImageRect(Rectangle drawRect, Size imageSize, TextEdge textEdge, LayoutDirection direction, int gap) {
            // For a vertical bar, text edges are rotated a quarter turn (Left to Top, Right to
            // Bottom, Top to Right, Bottom to Left) so that the horizontal placement rules below
            // can be reused. TextRect applies the same mapping, so the two rectangles always
            // agree.
            if (direction == LayoutDirection.Vertical) {
                switch (textEdge) {
                    case TextEdge.Left:
                        textEdge = TextEdge.Top;
                        break;
                    case TextEdge.Right:
                        textEdge = TextEdge.Bottom;
                        break;
                    case TextEdge.Top:
                        textEdge = TextEdge.Right;
                        break;
                    case TextEdge.Bottom:
                        textEdge = TextEdge.Left;
                        break;
                }
            }
            switch (textEdge) {
                // Text on top means the image sits at the bottom, gap pixels above the lower edge
                // and horizontally centred.
                case TextEdge.Top: {
                        int offset = (drawRect.Width - imageSize.Width) / 2;
                        return new Rectangle(drawRect.Left + offset, drawRect.Bottom - imageSize.Height - gap, imageSize.Width, imageSize.Height);
                    }
                case TextEdge.Bottom: {
                        int offset = (drawRect.Width - imageSize.Width) / 2;
                        return new Rectangle(drawRect.Left + offset, drawRect.Top + gap, imageSize.Width, imageSize.Height);
                    }
                // Text on the left means the image sits gap pixels in from the right edge,
                // vertically centred.
                case TextEdge.Left: {
                        int offset = (drawRect.Height - imageSize.Height) / 2;
                        return new Rectangle(drawRect.Right - imageSize.Width - gap, drawRect.Top + offset, imageSize.Width, imageSize.Height);
                    }
                // Reached for TextEdge.Right and any other value: the image sits gap pixels in
                // from the left edge.
                default: {
                        int offset = (drawRect.Height - imageSize.Height) / 2;
                        return new Rectangle(drawRect.Left + gap, drawRect.Top + offset, imageSize.Width, imageSize.Height);
                    }
            }
        }

        /// <summary>
        /// Returns the space between the image and the far edge of drawRect, leaving one gap at
        /// that edge and one gap beside the image.
        /// </summary>
        private static Rectangle TextRect(Rectangle drawRect, Rectangle imageRect, TextEdge textEdge, LayoutDirection direction, int gap) {
            if (direction == LayoutDirection.Vertical) {
                switch (textEdge) {
                    case TextEdge.Left:
                        textEdge = TextEdge.Top;
                        break;
                    case TextEdge.Right:
                        textEdge = TextEdge.Bottom;
                        break;
                    case TextEdge.Top:
                        textEdge = TextEdge.Right;
                        break;
                    case TextEdge.Bottom:
                        textEdge = TextEdge.Left;
                        break;
                }
            }
            // Each case takes the full extent on the other axis and subtracts two gaps from the
            // remaining length.
            switch (textEdge) {
                case TextEdge.Top:
                    // Example: drawRect Top 0, image at Top 40, gap 5 gives text from y 5 with
                    // height 40-0-10 = 30, ending 5 pixels above the image.
                    return new Rectangle(drawRect.Left, drawRect.Top + gap, drawRect.Width, imageRect.Top - drawRect.Top - gap * 2);
                case TextEdge.Bottom:
                    return new Rectangle(drawRect.Left, imageRect.Bottom + gap, drawRect.Width, drawRect.Bottom - imageRect.Bottom - gap * 2);
                case TextEdge.Left:
                    return new Rectangle(drawRect.Left + gap, drawRect.Top, imageRect.Left - drawRect.Left - gap * 2, drawRect.Height);
                default:
                    // Example: drawRect 0..100, image ending at x 30, gap 14 gives text from x 44
                    // with width 100-30-28 = 42, ending 14 pixels before the right edge.
                    return new Rectangle(imageRect.Right + gap, drawRect.Top, drawRect.Right - imageRect.Right - gap * 2, drawRect.Height);
            }
        }
    }
}
