/*
 * Restyles a WinForms control tree at runtime to one fixed palette. Apply recolours the root form,
 * then Walk visits every descendant and Style picks a routine by control type for grids, buttons,
 * text boxes, tabs, labels, pictures and containers. Most decisions depend on the colour a control
 * already has (grey, red, dark slate or a few fixed colours), on its Tag ("primary", "keep") or on
 * particular control names. Buttons and tab controls get Paint and DrawItem handlers, so part of
 * the look is drawn at paint time rather than set once. Icon is an internal helper for recolouring
 * images outside the walk.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BottleLog
{
    internal static class Theme
    {
        // ---- Palette ----------------------------------------------------
        public static readonly Color Primary      = Color.FromArgb(217, 162, 27);
        public static readonly Color PrimaryHover = Color.FromArgb(190, 141, 18);
        public static readonly Color Ink          = Color.FromArgb(27, 27, 29);
        public static readonly Color Muted        = Color.FromArgb(110, 106, 96);
        public static readonly Color Background   = Color.FromArgb(247, 245, 240);
        public static readonly Color Surface      = Color.White;
        public static readonly Color Toolbar      = Color.FromArgb(233, 229, 218);
        public static readonly Color Border       = Color.FromArgb(222, 217, 205);
        public static readonly Color Selection    = Color.FromArgb(250, 236, 190);
        public static readonly Color Danger       = Color.FromArgb(196, 57, 57);
        public static readonly Color DangerHover  = Color.FromArgb(160, 42, 42);
        public static readonly Color Secondary    = Color.FromArgb(238, 235, 226);
        public static readonly Color SecondaryHover = Color.FromArgb(221, 216, 201);
        public static readonly Color AltRow       = Color.FromArgb(250, 248, 243);
        /// <summary>
        /// StyleButton also compares against NavBack to recognise header-bar buttons, so a dark
        /// slate button restyled once lands in the header branch on a later pass.
        /// </summary>
        public static readonly Color NavBack      = Color.FromArgb(27, 27, 29);
        public static readonly Color NavHover     = Color.FromArgb(51, 51, 53);
        public static readonly Color NavText      = Color.FromArgb(228, 226, 220);
        public static readonly Color NavDanger    = Color.FromArgb(255, 138, 128);

        public const string FontFamily = "Segoe UI";

        /// <summary>Restyle a form and everything inside it to the BottleLog
        /// look.</summary>
        public static void Apply(Control root)
        {
            // A null root is ignored, so callers can pass a form that may not exist yet.
            if (root == null) return;

            // Forms with a grey or white background adopt the page background.
            var f = root as Form;
            if (f != null)
            {
                Color bg = f.BackColor;
                // IsGrey only accepts red values from 150 to 235, so pure white (255) fails it and
                // is tested on its own.
                if (IsGrey(bg) || bg == Color.White) f.BackColor = Background;
            }

            // The root's own font is handled here because Walk only visits children; a font
            // failure is swallowed so the walk still runs.
            try { TrySetFont(root); } catch (Exception) { }
            Walk(root);
        }

        private static void Walk(Control parent)
        {
            // Recursion is depth-first. Each child is styled before its own children, so a
            // restyled panel's colour is already set when a textbox inside it copies its parent's
            // background.
            foreach (Control c in parent.Controls)
            {
                // A failure while styling one control is swallowed, so its siblings are still
                // styled. The recursion sits outside the try, so the children of a failing control
                // are still walked.
                try
                {
                    if (!(c is DataGridView)) TrySetFont(c); // grids handled in StyleGrid
                    Style(c);
                }
                catch (Exception) { }
                if (c.HasChildren) Walk(c);
            }
        }

        private static void Style(Control c)
        {
            // Type tests run in a fixed order and the first match returns, so a control gets
            // exactly one styling routine.
            var dgv = c as DataGridView;
            if (dgv != null) { StyleGrid(dgv); return; }

            var b = c as Button;
            if (b != null) { StyleButton(b); return; }

            var tb = c as TextBox;
            if (tb != null)
            {
                // Borderless grey textboxes take their parent's background.
                if ((tb.BackColor == SystemColors.Control || IsGrey(tb.BackColor))
                    && tb.BorderStyle == BorderStyle.None
                    && tb.Parent != null
                    && tb.Parent.BackColor != Color.Transparent)
                    tb.BackColor = tb.Parent.BackColor;
                return;
            }

            var tcc = c as TabControl;
            if (tcc != null) { StyleTabs(tcc); return; }

            var lbl = c as Label;
            if (lbl != null) { StyleLabel(lbl); return; }

            // "Cancel" pictures get a transparent background.
            var pb = c as PictureBox;
            if (pb != null)
            {
                // The name match is a case-insensitive substring test, so a name such as
                // "picCancelOrder" matches as well as "Cancel".
                if (pb.Name.IndexOf("Cancel", StringComparison.OrdinalIgnoreCase) >= 0)
                    pb.BackColor = Color.Transparent;
                return;
            }

            var p = c as Panel;
            if (p != null || c is GroupBox || c is FlowLayoutPanel || c is TableLayoutPanel)
            {
                // These two cards keep their own colours.
                if (c.Name == "panelOldItem" || c.Name == "panelNewItem") return;

                // Containers are matched by their current colour. DarkSlateGray becomes the dark
                // nav colour. Grey becomes dark only when a direct child label has near-white
                // text, and otherwise becomes the toolbar tone. Any other colour is left
                // unchanged.
                Color pc = c.BackColor;
                if (pc == Color.DarkSlateGray)
                    c.BackColor = NavBack;
                else if (IsGrey(pc))
                    c.BackColor = HasWhiteLabel(c) ? NavBack : Toolbar;
                else if (pc == Color.FromArgb(255, 255, 128)) // pale-yellow instruction bars
                    c.BackColor = Selection;
            }
        }

        /// <summary>Owner-draw tab headers in the BottleLog look.</summary>
        private static void StyleTabs(TabControl tc)
        {
            // Owner-draw mode is what makes TabDrawItem run; without it the handler hooked below
            // never fires.
            tc.DrawMode = TabDrawMode.OwnerDrawFixed;
            tc.SizeMode = TabSizeMode.Fixed;        // equal-width header strip
            // Header width is the control width less 8, shared equally between the tabs, with a
            // floor of 100. For example, width 508 with 4 tabs gives 125, while width 300 with 4
            // tabs computes 73 and is raised to 100. Math.Max(1, …) guards against dividing by
            // zero when there are no tabs.
            tc.ItemSize = new Size(Math.Max(100, (tc.Width - 8) / Math.Max(1, tc.TabCount)),
                                   Math.Max(38, tc.ItemSize.Height));
            tc.Padding = new Point(14, 6);
            // Grey or white pages both end up white, to match the selected header drawn in
            // TabDrawItem.
            foreach (TabPage tp in tc.TabPages)
                if (tp.BackColor == Color.White || IsGrey(tp.BackColor))
                    tp.BackColor = Color.White;
            tc.DrawItem += TabDrawItem;
        }

        private static void TabDrawItem(object sender, DrawItemEventArgs e)
        {
            var tc = (TabControl)sender;
            // Only the selected tab gets a white background, a 3-pixel Primary stripe across its
            // top and Ink text. Every other tab gets the toolbar background and Muted text.
            bool sel = (e.Index == tc.SelectedIndex);
            Rectangle r = e.Bounds;
            using (var bg = new SolidBrush(sel ? Color.White : Toolbar))
                e.Graphics.FillRectangle(bg, r);
            if (sel)
                using (var acc = new SolidBrush(Primary))
                    e.Graphics.FillRectangle(acc, r.X, r.Y, r.Width, 3);   // amber top accent

            using (var font = new Font("Segoe UI Semibold", 10f))
            using (var textBrush = new SolidBrush(sel ? Ink : Muted))
            using (var sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The caption is centred both ways inside the tab's bounds, using a semibold font
                // created and disposed on each draw.
                e.Graphics.DrawString(tc.TabPages[e.Index].Text, font, textBrush, r, sf);
            }
        }

        private static void StyleButton(Button b)
        {
            // This named button is skipped entirely, so it also gets no disabled-paint hook.
            if (b.Name == "btnCloseLowStockWarning") return;

            // The hook is attached before any early return, so every branch below, including
            // primary and header buttons, gets the custom disabled look.
            HookDisabledPaint(b); // greyed buttons read as "unavailable", not broken

            // Buttons tagged "primary" get the accent colour.
            if ((b.Tag as string) == "primary")
            {
                b.UseVisualStyleBackColor = false;
                b.FlatStyle = FlatStyle.Flat;
                b.FlatAppearance.BorderSize = 0;
                b.BackColor = Primary;
                b.ForeColor = Ink;
                b.FlatAppearance.MouseOverBackColor = PrimaryHover;
                b.FlatAppearance.MouseDownBackColor = PrimaryHover;
                b.Cursor = Cursors.Hand;
                return;
            }

            // The colour the button had before restyling picks the branch: header colours,
            // DarkSlateGray, or the general case that handles transparent, red, grey and all other
            // colours.
            Color bc0 = b.BackColor;

            // ---- header bar buttons: tint the glyph, keep the size ----------
            if (bc0 == NavBack || bc0 == Color.FromArgb(62, 62, 67))  // designer #3e3e43
            {
                // btnMinimize keeps its original image in every branch that tints.
                if (b.Name != "btnMinimize")
                    TintImage(b, NavText);
                FitText(b);                    // long labels stay on one line
                return;
            }

            // ---- older dark slate buttons join the header look ---------------
            else if (bc0 == Color.DarkSlateGray)
            {
                b.BackColor = NavBack;
                b.ForeColor = NavText;
                b.FlatStyle = FlatStyle.Flat;
                b.FlatAppearance.BorderSize = 0;
                b.FlatAppearance.MouseOverBackColor = NavHover;
                b.FlatAppearance.MouseDownBackColor = NavHover;
                b.Cursor = Cursors.Hand;
                TintImage(b, NavText);
                TrySetFont(b);
                FitText(b);
            }
            else
            {
            // Transparent buttons return before any property changes, so they keep both their look
            // and their font.
            if (bc0 == Color.Transparent) return;   // overlays we didn't build

            Color bc, hover;
            Color fg = Color.White;
            // IsRed is tested before IsGrey. For example, a Firebrick button becomes Danger with
            // white text, a Gainsboro button becomes Secondary with Ink text, and any other colour
            // gets the charcoal fill with light text.
            if (IsRed(bc0))            { bc = Danger;        hover = DangerHover; }
            else if (IsGrey(bc0))
            {
                bc = Secondary; hover = SecondaryHover; fg = Ink;
            }
            else                       { bc = Color.FromArgb(52, 52, 56); hover = Color.FromArgb(78, 78, 84); fg = Color.FromArgb(236, 234, 228); }

            b.UseVisualStyleBackColor = false;
            b.FlatStyle = FlatStyle.Flat;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = bc;
            b.ForeColor = fg;
            b.FlatAppearance.MouseOverBackColor = hover;
            b.FlatAppearance.MouseDownBackColor = hover;
            b.Cursor = Cursors.Hand;
            if (b.Name != "btnMinimize")
                TintImage(b, (bc == Secondary) ? Primary : fg);
            // A left-aligned image on a button that has text is set to sit before the text, so the
            // two cannot overlap.
            if (b.Image != null && b.Text != null && b.Text.Length > 0
                && (b.ImageAlign == ContentAlignment.MiddleLeft
                    || b.ImageAlign == ContentAlignment.TopLeft
                    || b.ImageAlign == ContentAlignment.BottomLeft))
                b.TextImageRelation = TextImageRelation.ImageBeforeText;
            TrySetFont(b);
            FitText(b);
            }
        }

        /// <summary>Owner-drawn "disabled" look: flat background (no glass),
        /// strikethrough text and a dimmed image - instead of the OS ghosting.</summary>
        private static void HookDisabledPaint(Button b)
        {
            // Idempotent: StyleButton can run more than once per button.
            b.Paint -= new PaintEventHandler(DisabledPaint);
            // Removing the handler before adding it means repeated calls leave exactly one handler
            // attached.
            b.Paint += new PaintEventHandler(DisabledPaint);
        }

        private static void DisabledPaint(object sender, PaintEventArgs e)
        {
            var b = (Button)sender;
            // The handler runs after the button's own painting, so for disabled buttons everything
            // below paints over the system's greyed rendering.
            if (b.Enabled) return; // normal painting for enabled buttons

            Graphics g = e.Graphics;
            var r = b.ClientRectangle;
            Color bg = b.BackColor;

            using (var bgBrush = new SolidBrush(bg))
                g.FillRectangle(bgBrush, r);

            // The border is redrawn only for flat buttons with a visible border, because the fill
            // above covers the whole client area.
            if (b.FlatStyle == FlatStyle.Flat && b.FlatAppearance.BorderSize > 0)
                using (var pen = new Pen(b.FlatAppearance.BorderColor, b.FlatAppearance.BorderSize))
                    g.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);

            // Text colour follows the background's brightness. A dark fill such as NavBack
            // (brightness under 0.5) gets the lighter grey, and light fills get the darker
            // brown-grey.
            bool dark = bg.GetBrightness() < 0.5f;
            Color textColor = dark ? Color.FromArgb(150, 148, 142)
                                   : Color.FromArgb(140, 130, 110);

            // Content is laid out inside the button's Padding with a further 2-pixel inset on each
            // side.
            var textRect = Rectangle.FromLTRB(
                r.Left + b.Padding.Left + 2, r.Top + b.Padding.Top + 2,
                r.Right - b.Padding.Right - 2, r.Bottom - b.Padding.Bottom - 2);

            if (b.Image != null)
            {
                Rectangle imgRect = AlignRect(textRect, b.Image.Size, b.ImageAlign);
                // This matrix keeps the red, green and blue values and multiplies alpha by 0.5, so
                // the image is drawn half-transparent.
                var gray = new System.Drawing.Imaging.ColorMatrix(new[] {
                    new[] {1f, 0, 0, 0, 0},
                    new[] {0f, 1f, 0, 0, 0},
                    new[] {0f, 0, 1f, 0, 0},
                    new[] {0f, 0, 0, 0.5f, 0},
                    new[] {0f, 0, 0, 0, 1f}});
                using (var ia = new System.Drawing.Imaging.ImageAttributes())
                {
                    ia.SetColorMatrix(gray);
                    g.DrawImage(b.Image, imgRect, 0, 0, b.Image.Width, b.Image.Height,
                        GraphicsUnit.Pixel, ia);
                }
                // With ImageBeforeText, the text area starts 2 pixels right of the image and is
                // kept at least 10 pixels wide.
                if (b.TextImageRelation == TextImageRelation.ImageBeforeText
                    && !string.IsNullOrEmpty(b.Text))
                    textRect = new Rectangle(imgRect.Right + 2, textRect.Top,
                        Math.Max(10, textRect.Right - imgRect.Right - 2), textRect.Height);
            }

            if (!string.IsNullOrEmpty(b.Text))
            {
                // The strikeout font is derived from the button's own font and disposed after a
                // single draw.
                using (Font strike = new Font(b.Font, b.Font.Style | FontStyle.Strikeout))
                    TextRenderer.DrawText(g, b.Text, strike, textRect, textColor,
                        TextFlagsFor(b.TextAlign) | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            }
        }

        private static Rectangle AlignRect(Rectangle area, Size sz, ContentAlignment a)
        {
            // The image is centred by default, and each alignment group then overrides one axis.
            // For example, a 16×16 image in a 100×40 area at the origin with MiddleLeft gives x =
            // 0 and y = (40 − 16) / 2 = 12.
            int x = area.Left + (area.Width - sz.Width) / 2;
            int y = area.Top + (area.Height - sz.Height) / 2;
            if (a == ContentAlignment.TopLeft || a == ContentAlignment.MiddleLeft
                || a == ContentAlignment.BottomLeft) x = area.Left;
            if (a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight
                || a == ContentAlignment.BottomRight) x = area.Right - sz.Width;
            if (a == ContentAlignment.TopLeft || a == ContentAlignment.TopCenter
                || a == ContentAlignment.TopRight) y = area.Top;
            if (a == ContentAlignment.BottomLeft || a == ContentAlignment.BottomCenter
                || a == ContentAlignment.BottomRight) y = area.Bottom - sz.Height;
            return new Rectangle(x, y, sz.Width, sz.Height);
        }

        private static TextFormatFlags TextFlagsFor(ContentAlignment a)
        {
            // The flags start centred on both axes and each alignment group swaps one axis. For
            // example, MiddleRight removes HorizontalCenter and adds Right, while VerticalCenter
            // stays.
            TextFormatFlags f = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            if (a == ContentAlignment.TopLeft || a == ContentAlignment.MiddleLeft
                || a == ContentAlignment.BottomLeft) f &= ~TextFormatFlags.HorizontalCenter;
            if (a == ContentAlignment.TopRight || a == ContentAlignment.MiddleRight
                || a == ContentAlignment.BottomRight)
                f = (f & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Right;
            if (a == ContentAlignment.TopLeft || a == ContentAlignment.TopCenter
                || a == ContentAlignment.TopRight) f &= ~TextFormatFlags.VerticalCenter;
            if (a == ContentAlignment.BottomLeft || a == ContentAlignment.BottomCenter
                || a == ContentAlignment.BottomRight)
                f = (f & ~TextFormatFlags.VerticalCenter) | TextFormatFlags.Bottom;
            return f;
        }

        /// <summary>Recolour a small solid glyph image to the given colour.</summary>
        private static void TintImage(Button b, Color c)
        {
            // Only images up to 64×64 are recoloured; larger images keep their colours.
            if (b.Image == null || b.Image.Width > 64 || b.Image.Height > 64) return;
            // The button's Image is replaced by a new bitmap. Tinting an already tinted image
            // gives the same result, because only alpha survives.
            b.Image = Tint(b.Image, c);
        }

        private static Image Tint(Image src, Color c)
        {
            var bmp = new Bitmap(src.Width, src.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var gfx = Graphics.FromImage(bmp))
            {
                // The first three rows zero the source colour, alpha passes through, and the last
                // row adds the target colour. Every pixel becomes the target colour while keeping
                // its own transparency.
                var cm = new System.Drawing.Imaging.ColorMatrix(new[] {
                    new[] {0f,0,0,0,0},
                    new[] {0f,0,0,0,0},
                    new[] {0f,0,0,0,0},
                    new[] {0f,0,0,1f,0},
                    new[] {c.R / 255f, c.G / 255f, c.B / 255f, 0, 1f}});
                using (var ia = new System.Drawing.Imaging.ImageAttributes())
                {
                    ia.SetColorMatrix(cm);
                    gfx.DrawImage(src, new Rectangle(0, 0, bmp.Width, bmp.Height),
                        0, 0, src.Width, src.Height, GraphicsUnit.Pixel, ia);
                }
            }
            return bmp;
        }

        /// <summary>If the label is wider than the button, scale the font down
        /// (using its widest word) until it fits, but not below 8.5pt.</summary>
        private static void FitText(Button b)
        {
            if (b.Text == null || b.Text.Length == 0 || b.Font == null) return;
            // The 12 pixels cover the button's internal margins. For example, width 120 with no
            // padding or image leaves 108 pixels.
            int avail = b.Width - b.Padding.Left - b.Padding.Right - 12;
            if (b.Image != null && b.ImageAlign != ContentAlignment.TopCenter
                && b.ImageAlign != ContentAlignment.BottomCenter && b.Padding.Left == 0)
                avail -= b.Image.Width;
            // Below 20 pixels there is too little room to fit any word, so the font is left as it
            // is.
            if (avail < 20) return;

            Font orig = b.Font;
            float size = orig.Size;
            bool changed = false;
            // Each word is measured on its own because wrapped text only needs its widest word to
            // fit. The size drops 0.5pt per step. For example, a 12pt font whose widest word fits
            // at 10.5pt stops there, and a font that never fits ends at 8.5pt.
            while (size > 8.5f)
            {
                var f = new Font(orig.FontFamily, size, orig.Style, orig.Unit);
                int widest = 0;
                foreach (string w in b.Text.Split(' '))
                    widest = Math.Max(widest, TextRenderer.MeasureText(w, f).Width);
                f.Dispose();
                if (widest <= avail) break;
                size -= 0.5f;
                changed = true;
            }
            // A new Font is assigned only when the size actually changed; a font already at 8.5pt
            // or smaller is never touched.
            if (changed) b.Font = new Font(orig.FontFamily, size, orig.Style, orig.Unit);
        }

        /// <summary>Recolour an icon image: keep each pixel's shape
        /// (alpha) but paint it the target colour, scaled to the given size.</summary>
        internal static Image Icon(Image src, Color c, int size)
        {
            // The output is always size×size, so a non-square source is stretched to a square.
            var bmp = new Bitmap(size, size, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                var cm = new System.Drawing.Imaging.ColorMatrix(new[] {
                    new[] {0f,0,0,0,0},
                    new[] {0f,0,0,0,0},
                    new[] {0f,0,0,0,0},
                    new[] {0f,0,0,1f,0},
                    new[] {c.R / 255f, c.G / 255f, c.B / 255f, 0, 1f}});
                using (var ia = new System.Drawing.Imaging.ImageAttributes())
                {
                    ia.SetColorMatrix(cm);
                    g.DrawImage(src, new Rectangle(0, 0, size, size),
                        0, 0, src.Width, src.Height, GraphicsUnit.Pixel, ia);
                }
            }
            return bmp;
        }

        private static void StyleLabel(Label l)
        {
            // Brand and spaced-out labels are left as designed.
            if (l.Text != null && (l.Text.IndexOf("   ") >= 0 || l.Text.StartsWith("INTELIS"))) return;
            if (l.Text == "X" && IsRed(l.BackColor)) return; // red "close" label stays red
            if (IsGrey(l.BackColor)) l.BackColor = Color.Transparent;
            // Underline stays only on labels with a hand cursor; other underlined labels lose it.
            if (l.Font != null && l.Font.Underline && l.Cursor != Cursors.Hand)
                l.Font = new Font(l.Font, l.Font.Style & ~FontStyle.Underline);
            if (l.ForeColor == Color.Black || l.ForeColor == SystemColors.ControlText)
                l.ForeColor = Ink;
            TrySetFont(l);
        }

        private static void StyleGrid(DataGridView g)
        {
            // A "keep" tag leaves the grid completely untouched, including its fonts.
            if ((g.Tag as string) == "keep") return; // grids tagged "keep" are left alone

            // Own header colours regardless of the visual styles in use.
            g.EnableHeadersVisualStyles = false;
            g.BorderStyle = BorderStyle.None;
            g.BackgroundColor = Background;
            g.GridColor = Border;
            g.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            g.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            g.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            DataGridViewCellStyle h = g.ColumnHeadersDefaultCellStyle;
            h.BackColor = NavBack;
            h.ForeColor = Color.White;
            h.SelectionBackColor = NavBack;
            h.SelectionForeColor = Color.White;
            // The header font size is clamped to 10.5–12pt. For example, a 9pt header becomes
            // 10.5pt and a 14pt one becomes 12pt.
            float fs = (h.Font != null) ? h.Font.Size : g.Font.Size;
            h.Font = new Font("Segoe UI Semibold", Math.Min(12f, Math.Max(10.5f, fs)), FontStyle.Regular);
            h.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // In AutoSize mode the grid sets the header height itself, so it is only raised when
            // the height can be set by hand.
            if (g.ColumnHeadersHeightSizeMode != DataGridViewColumnHeadersHeightSizeMode.AutoSize
                && g.ColumnHeadersHeight < 36)
                g.ColumnHeadersHeight = 36; // only when too small - never shrink a tall header

            DataGridViewCellStyle def = g.DefaultCellStyle;
            def.BackColor = Surface;
            def.ForeColor = Ink;
            def.SelectionBackColor = Selection;
            def.SelectionForeColor = Ink;
            // Every font in the grid passes through Norm, so font sizing for grids can be changed
            // in that one place.
            def.Font = Norm((def.Font != null) ? def.Font : g.Font);   // style.Font wins over grid .Font
            g.Font = Norm(g.Font);
            if (g.RowTemplate != null && g.RowTemplate.DefaultCellStyle.Font != null)
                g.RowTemplate.DefaultCellStyle.Font = Norm(g.RowTemplate.DefaultCellStyle.Font);
            foreach (DataGridViewColumn col in g.Columns)
            {
                if (col.DefaultCellStyle.Font != null)
                    col.DefaultCellStyle.Font = Norm(col.DefaultCellStyle.Font);
                if (col.HeaderCell.Style.Font != null)
                    col.HeaderCell.Style.Font = Norm(col.HeaderCell.Style.Font);
            }
            g.AlternatingRowsDefaultCellStyle.BackColor = AltRow;
            g.AlternatingRowsDefaultCellStyle.ForeColor = Ink;
            g.AlternatingRowsDefaultCellStyle.SelectionBackColor = Selection;
            g.AlternatingRowsDefaultCellStyle.SelectionForeColor = Ink;
        }

        private static bool HasWhiteLabel(Control panel)
        {
            foreach (Control c in panel.Controls)
            {
                var lbl = c as Label;
                // Only direct children are checked, and "white" means each RGB channel is above
                // 235, so a label nested in an inner panel does not count.
                if (lbl != null && lbl.ForeColor.R > 235 && lbl.ForeColor.G > 235 && lbl.ForeColor.B > 235)
                    return true;
            }
            return false;
        }

        internal static float ScaleSize(float s)
        {
            // Sizes are mapped down in bands. For example, 11pt becomes 10pt, 18pt becomes 12.5pt
            // and anything above 26pt becomes 18pt.
            if (s <= 9.5f) return 9f;
            if (s <= 10.5f) return 9.5f;
            if (s <= 12.5f) return 10f;
            if (s <= 14.5f) return 10.5f;
            if (s <= 16.5f) return 11f;
            if (s <= 20f) return 12.5f;
            if (s <= 26f) return 15f;
            return 18f;
        }

        // Fonts are used at their designed size.
        internal static Font Norm(Font f)
        {
            return f; // identity: we use native sizes now
        }

        private static bool IsBrandLabel(Control c)
        {
            var lbl = c as Label;
            if (lbl == null || lbl.Text == null) return false;
            return lbl.Text == "BottleLog" || lbl.Text.IndexOf("   ") >= 0 || lbl.Text.StartsWith("INTELIS");
        }

        private static void TrySetFont(Control c)
        {
            if (IsBrandLabel(c)) return;            // keep the custom brand fonts
            // Norm returns the same Font instance, so the reference check on the next line fails
            // and no assignment happens. Assignment only occurs if Norm returns a different Font.
            Font scaled = Norm(c.Font);
            if (scaled != null && scaled != c.Font) c.Font = scaled;
        }

        // Fonts cached per (family|size|style).
        private static readonly System.Collections.Generic.Dictionary<string, Font> fontCache =
            new System.Collections.Generic.Dictionary<string, Font>();

        private static bool IsLegacyFamily(string n)
        {
            return n == "Calibri Light" || n == "Calibri" || n == "Cambria" || n == "Century Gothic"
                || n == "Microsoft Sans Serif" || n == "Segoe UI Semilight" || n == "Segoe UI Light"
                || n == "Tahoma" || n == "Arial";
        }

        private static bool IsRed(Color c)
        {
            // Besides the named reds, any colour with a strong red and weak green and blue counts.
            // For example, (200, 40, 40) is red and (200, 80, 40) is not.
            return c == Color.Red || c == Color.Firebrick || c == Color.Crimson
                || c == Color.DarkRed || (c.R > 170 && c.G < 60 && c.B < 60);
        }

        private static bool IsGrey(Color c)
        {
            // Opaque colours with red between 150 and 235 and each neighbouring channel within 8
            // count as grey. For example, (200, 198, 195) passes and (240, 240, 240) fails the
            // range. Named greys and the system control colours are listed explicitly as well.
            return (c.A == 255 && c.R >= 150 && c.R <= 235
                    && Math.Abs(c.R - c.G) < 8 && Math.Abs(c.G - c.B) < 8)
                || c == Color.Silver || c == Color.LightGray || c == Color.Gainsboro
                || c == Color.DarkGray || c == Color.Gray || c == Color.WhiteSmoke
                || c == SystemColors.Control || c == SystemColors.ControlLight
                || c == SystemColors.ControlDark || c == SystemColors.ControlDarkDark;
        }
    }
}
