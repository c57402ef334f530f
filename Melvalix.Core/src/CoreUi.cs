/*
 * Builds the shared WinForms pieces the suite's forms are made from: a fixed palette of colors,
 * images read from embedded resources, and factory methods that return configured panels, labels
 * and buttons with no parent. Callers add the returned controls to their own forms.
 * MakeCloseButton gets its icon through LoadImage, and the button factories take their fills and
 * hover colors from the palette fields. HideGrayEffect acts on the application's open forms rather
 * than on anything built here.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Melvalix.Core
{
    // Shared look and feel of the suite: the brand palette, the accent
    // bar, and the square-cornered buttons used across every form.
    internal static class CoreUi
    {
        /// <summary>
        /// Blue fills filled buttons and borders every MakeButton button; BlueDark and BlueLight
        /// below are the hover colors for filled and outlined buttons.
        /// </summary>
        public static readonly Color Blue = Color.FromArgb(35, 97, 233);
        public static readonly Color BlueDark = Color.FromArgb(27, 76, 190);
        public static readonly Color BlueLight = Color.FromArgb(232, 240, 254);
        public static readonly Color Green = Color.FromArgb(4, 179, 100);
        public static readonly Color Ink = Color.FromArgb(15, 23, 42);
        public static readonly Color Slate = Color.FromArgb(100, 116, 139);
        public static readonly Color SlateDark = Color.FromArgb(51, 65, 85);
        public static readonly Color Border = Color.FromArgb(226, 232, 240);
        /// <summary>
        /// Page is the background PlanFeatures gives its whole form.
        /// </summary>
        public static readonly Color Page = Color.FromArgb(244, 247, 249);
        public static readonly Color Red = Color.FromArgb(220, 38, 38);

        /// <summary>
        /// Looks up an embedded resource named "Melvalix.Core.Resources." plus fileName and returns
        /// null when there is none. The image is copied into a new Bitmap because an image from
        /// Image.FromStream needs its stream kept open; the copy lets the stream and the temporary
        /// image both be disposed here.
        /// </summary>
        public static Image LoadImage(string fileName)
        {
            using (Stream stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("Melvalix.Core.Resources." + fileName))
            {
                // A resource name that is not in the assembly gives a null stream, so the caller
                // gets null instead of an exception, and a close button built from it simply shows
                // no image.
                if (stream == null) return null;
                using (Image image = Image.FromStream(stream))
                    return new Bitmap(image);
            }
        }

        /// <summary>
        /// The width argument only sizes the green accent, which is a quarter of it docked at the
        /// right: width 400 gives a 100-pixel accent, and width 3 gives 0 through integer division.
        /// The bar docks to the top of its parent, so its own width follows that parent.
        /// </summary>
        public static System.Windows.Forms.Panel MakeAccentBar(int width, int height)
        {
            var bar = new System.Windows.Forms.Panel { BackColor = Blue, Height = height, Dock = DockStyle.Top };
            var accent = new System.Windows.Forms.Panel { BackColor = Green, Dock = DockStyle.Right, Width = width / 4 };
            bar.Controls.Add(accent);
            return bar;
        }

        /// <summary>
        /// Returns an auto-sized Segoe UI label at an absolute position; its transparent background
        /// lets the parent's color show through.
        /// </summary>
        public static Label MakeLabel(string text, float size, FontStyle style, Color color, int x, int y)
        {
            return new Label
            {
                Text = text,
                AutoSize = true,
                Font = new Font("Segoe UI", size, style),
                ForeColor = color,
                BackColor = Color.Transparent,
                Location = new Point(x, y),
            };
        }

        /// <summary>
        /// The filled flag picks between two looks. One is a solid blue button with white text and
        /// no border that darkens on hover. The other is a white button with blue text and a
        /// one-pixel blue border that turns light blue on hover.
        /// </summary>
        public static Button MakeButton(string text, int x, int y, int w, int h, bool filled)
        {
            var b = new Button
            {
                Text = text,
                Location = new Point(x, y),
                Size = new Size(w, h),
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 10f, FontStyle.Bold),
                UseVisualStyleBackColor = false,
            };
            b.FlatAppearance.BorderSize = filled ? 0 : 1;
            b.FlatAppearance.BorderColor = Blue;
            if (filled)
            {
                b.BackColor = Blue;
                b.ForeColor = Color.White;
                b.FlatAppearance.MouseOverBackColor = BlueDark;
            }
            else
            {
                b.BackColor = Color.White;
                b.ForeColor = Blue;
                b.FlatAppearance.MouseOverBackColor = BlueLight;
            }
            return b;
        }

        /// <summary>
        /// Returns a fixed 40 by 32 red button with no text, showing the embedded delete1.png icon.
        /// It is anchored top and right, so it keeps its distance from the right edge when the
        /// parent widens; callers attach their own Click handler.
        /// </summary>
        public static Button MakeCloseButton(int x, int y)
        {
            var b = new Button
            {
                Location = new Point(x, y),
                Size = new Size(40, 32),
                Cursor = Cursors.Hand,
                FlatStyle = FlatStyle.Flat,
                BackColor = Red,
                Image = LoadImage("delete1.png"),
                UseVisualStyleBackColor = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
            };
            b.FlatAppearance.BorderSize = 0;
            return b;
        }

        /// <summary>
        /// Hides every open form whose Name is "GrayEffectForm" without closing it, walking
        /// Application.OpenForms backwards by index. If none is open, nothing happens.
        /// </summary>
        public static void HideGrayEffect()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                    Application.OpenForms[i].Hide();
        }
    }
}
