/*
 * Presents a borderless dialog that compares plan tiers: a header naming the current license tier,
 * and a scrolling table with one row per entry of CoreConfig.PlanFeatureList and a mark in each of
 * three tier columns. The constructor lays out the fixed header controls, then ShowCurrentPlan
 * fills the tier label and BuildFeatureTable fills the rows. Each mark comes from
 * LicenseTier.TierIncludes comparing the column's tier with the feature's MinTier, and the column
 * equal to LicenseTier.Current is tinted. Tier strings are compared ignoring case, and any value
 * other than Starter or Standard is shown and colored as Pro.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// Pairs a feature name, which is passed through CoreConfig.T before display, with the MinTier
    /// string that AddTierMark hands to LicenseTier.TierIncludes.
    /// </summary>
    public sealed class PlanFeatureInfo
    {
        public readonly string Name;
        public readonly string MinTier;

        public PlanFeatureInfo(string name, string minTier)
        {
            Name = name;
            MinTier = minTier;
        }
    }

    public class PlanFeatures : Form
    {
        /// <summary>
        /// Column positions are measured inside pnlFeatureRows. The header labels use the same
        /// columns shifted 20 pixels right, because the panel itself sits at x = 20 on the form:
        /// Starter is at 270 + 20 = 290.
        /// </summary>
        private const int ColFeatureX = 0;
        private const int ColFeatureWidth = 260;
        private const int ColStarterX = 270;
        private const int ColStandardX = 380;
        private const int ColProX = 490;
        private const int ColMarkWidth = 90;
        /// <summary>
        /// Each row is 34 pixels tall: the mark cells fill the top 32 pixels, and the row divider
        /// sits on the last pixel, at y + 33.
        /// </summary>
        private const int RowHeight = 34;

        private readonly Panel pnlFeatureRows;
        private readonly Label lblCurrentPlanValue;

        public PlanFeatures()
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = CoreUi.Page;
            ClientSize = new Size(640, 520);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Plan Features";

            // White top bar with a green bottom edge.
            var bar = new Panel() { BackColor = Color.White, Dock = DockStyle.Top, Size = new Size(640, 49) };
            var lblTitle = CoreUi.MakeLabel(CoreConfig.T("Plan Features"), 15f, FontStyle.Bold, CoreUi.Ink, 20, 8);
            var close = CoreUi.MakeCloseButton(590, 8);
            close.Click += delegate { Close(); };
            var strip = new Panel() { BackColor = CoreUi.Green, Dock = DockStyle.Bottom, Height = 2 };
            bar.Controls.AddRange(new Control[] { lblTitle, close, strip });

            var lblPlanCaption = CoreUi.MakeLabel(CoreConfig.T("Your current plan:"), 9.5f, FontStyle.Regular,
                CoreUi.Slate, 20, 64);
            lblCurrentPlanValue = CoreUi.MakeLabel("-", 14f, FontStyle.Bold, CoreUi.Blue, 20, 82);

            var hdrFeature = ColumnHeader(CoreConfig.T("FEATURE"), 20, ColFeatureWidth, ContentAlignment.MiddleLeft);
            var hdrStarter = ColumnHeader("STARTER", 290, ColMarkWidth, ContentAlignment.MiddleCenter);
            var hdrStandard = ColumnHeader("STANDARD", 400, ColMarkWidth, ContentAlignment.MiddleCenter);
            var hdrPro = ColumnHeader("PRO", 510, ColMarkWidth, ContentAlignment.MiddleCenter);

            var divider = new Panel()
            {
                BackColor = CoreUi.Border,
                Location = new Point(20, 147),
                Size = new Size(580, 1),
            };

            pnlFeatureRows = new Panel
            {
                AutoScroll = true,
                BackColor = Color.White,
                Location = new Point(20, 152),
                Size = new Size(600, 348),
            };

            // The bar is the only docked control here; the other controls use absolute positions
            // below its 49-pixel height.
            Controls.AddRange(new Control[]
            {
                pnlFeatureRows, divider,
                hdrPro, hdrStandard, hdrStarter, hdrFeature,
                lblCurrentPlanValue, lblPlanCaption, bar,
            });

            // Both calls need the readonly fields set above: ShowCurrentPlan writes to
            // lblCurrentPlanValue, and BuildFeatureTable fills pnlFeatureRows.
            ShowCurrentPlan();
            BuildFeatureTable();
        }

        private static Label ColumnHeader(string text, int x, int width, ContentAlignment align)
        {
            return new Label
            {
                Text = text,
                AutoSize = false,
                TextAlign = align,
                Font = new Font("Segoe UI", 9f, FontStyle.Bold),
                ForeColor = CoreUi.Slate,
                Location = new Point(x, 124),
                Size = new Size(width, 20),
            };
        }

        private void ShowCurrentPlan()
        {
            lblCurrentPlanValue.Text = TierDisplayName(LicenseTier.Current);
            lblCurrentPlanValue.ForeColor = TierAccentColor(LicenseTier.Current);
        }

        // Tier checks always ignore the case.
        private static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Anything other than Starter or Standard, including null or an unknown name, displays as
        /// Pro; a tier of "standard" displays as "Standard".
        /// </summary>
        private static string TierDisplayName(string tier)
        {
            if (Is(tier, "Starter")) return "Starter";
            if (Is(tier, "Standard")) return "Standard";
            return "Pro";
        }

        private static Color TierAccentColor(string tier)
        {
            if (Is(tier, "Starter")) return CoreUi.Slate;
            if (Is(tier, "Standard")) return Color.FromArgb(180, 83, 9);
            return CoreUi.Blue;
        }

        /// <summary>
        /// Gives the background tint for mark cells in the current tier's column; like the other
        /// helpers, it falls back to the Pro value.
        /// </summary>
        private static Color TierHighlight(string tier)
        {
            if (Is(tier, "Starter")) return Color.FromArgb(241, 245, 249);
            if (Is(tier, "Standard")) return Color.FromArgb(253, 243, 231);
            return CoreUi.BlueLight;
        }

        /// <summary>
        /// Clears earlier rows so a rebuild does not stack duplicates. It then places each feature
        /// 34 pixels below the last, starting at y = 4. With three features the rows start at 4, 38
        /// and 72, y ends at 106, and the scroll height becomes 114. That lets the panel scroll
        /// once the rows pass its 348-pixel height.
        /// </summary>
        private void BuildFeatureTable()
        {
            pnlFeatureRows.Controls.Clear();
            int y = 4;
            foreach (PlanFeatureInfo feature in CoreConfig.PlanFeatureList)
            {
                AddFeatureRow(feature, y);
                y += RowHeight;
            }
            pnlFeatureRows.AutoScrollMinSize = new Size(0, y + 8);
        }

        private void AddFeatureRow(PlanFeatureInfo feature, int y)
        {
            // The name label sits 8 pixels lower than the mark cells, so it lines up near the
            // middle of the 32-pixel cells beside it.
            var lblText = new Label
            {
                Text = CoreConfig.T(feature.Name),
                Font = new Font("Segoe UI", 9.5f, FontStyle.Regular),
                ForeColor = CoreUi.Ink,
                Location = new Point(ColFeatureX, y + 8),
                Size = new Size(ColFeatureWidth, 22),
                BackColor = Color.Transparent,
            };

            pnlFeatureRows.Controls.Add(lblText);
            AddTierMark(feature, "Starter", ColStarterX, y);
            AddTierMark(feature, "Standard", ColStandardX, y);
            AddTierMark(feature, "Pro", ColProX, y);

            var divider = new Panel()
            {
                BackColor = CoreUi.Border,
                Location = new Point(ColFeatureX, y + RowHeight - 1),
                Size = new Size(580, 1),
            };
            pnlFeatureRows.Controls.Add(divider);
        }

        /// <summary>
        /// Whether the feature is included decides the check or dash, its weight and its color. The
        /// background is tinted only when the column equals LicenseTier.Current, ignoring case. So
        /// a current tier outside the three names leaves every cell white, even though the header
        /// then reads "Pro".
        /// </summary>
        private void AddTierMark(PlanFeatureInfo feature, string column, int x, int y)
        {
            bool included = LicenseTier.TierIncludes(column, feature.MinTier);
            var lblMark = new Label
            {
                Text = included ? "✓" : "—",
                Font = new Font("Segoe UI", 11f, included ? FontStyle.Bold : FontStyle.Regular),
                ForeColor = included ? CoreUi.Green : Color.FromArgb(203, 213, 225),
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(x, y),
                Size = new Size(ColMarkWidth, RowHeight - 2),
                BackColor = Is(column, LicenseTier.Current) ? TierHighlight(column) : Color.White,
            };
            pnlFeatureRows.Controls.Add(lblMark);
        }
    }
}
