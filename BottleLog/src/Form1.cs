/*
 * Hosts every screen inside the main window. Each navigation button either builds a new page and
 * embeds it in the content panel in place of the previous one, or runs an action such as the users
 * dialog. The connection string comes from Prerequisites, which sets it while preparing the
 * database before this window is created. Exports go to a folder under the user's StorageLocation
 * setting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BottleLog
{
    /// <summary>
    /// The main window: a navigation bar that opens each screen in the content panel below it, the
    /// way DMBalanceSheet hosts its pages. Closing it ends the program.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Reads through to Prerequisites.constring, so it stays null until PrepareDatabase has
        /// run.
        /// </summary>
        public static string constring { get { return Prerequisites.constring; } }

        private readonly FlowLayoutPanel panelNav;
        private readonly Panel panelContent;

        public Form1()
        {
            BackColor = Theme.Background;
            ClientSize = new Size(1280, 760);
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            Text = "BottleLog";

            panelNav = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 56, BackColor = Theme.NavBack, Padding = new Padding(6) };
            panelContent = new Panel { Dock = DockStyle.Fill };
            // The fill panel is added before the top bar so the bar docks above it and the panel
            // takes the rest.
            Controls.Add(panelContent);
            Controls.Add(panelNav);

            AddNavButton("SELL ITEMS", () => new SellItems());
            AddNavButton("ITEM-WISE SALE", () => new Report_Daily_ItemwiseSale());
            AddNavButton("DAILY BALANCE SHEET", () => new Report_DailyBalanceSheet());
            AddNavButton("MONTHLY STATEMENT", () => new Report_MonthlyStatement());
            AddNavButton("BALANCE SHEETS", () => new DMBalanceSheet());
            AddNavButton("IMPORT ITEMS", () => new Importdatafromexcel());
            AddNavButton("STORAGE", () => new Melvalix.Core.Storage());
            AddNavButton("PLAN FEATURES", () => new Melvalix.Core.PlanFeatures());
            AddNavAction("USERS", UsersDialog.ShowForAdmin);

            Theme.Apply(this);
            FormClosed += delegate { Application.Exit(); };
        }

        private void AddNavButton(string text, Func<Form> page)
        {
            // The factory runs on every click, so each visit opens a fresh page instead of reusing
            // an earlier one.
            AddNavAction(text, () => OpenPage(page()));
        }

        private void AddNavAction(string text, Action open)
        {
            var b = new Button
            {
                Text = text,
                AutoSize = true,
                Height = 42,
                BackColor = Color.FromArgb(62, 62, 67),
                ForeColor = Theme.NavText,
                FlatStyle = FlatStyle.Flat,
                Font = new Font(Theme.FontFamily, 10f, FontStyle.Bold),
                Cursor = Cursors.Hand,
            };
            b.FlatAppearance.BorderColor = Color.FromArgb(104, 104, 110);
            b.Click += delegate
            {
                // The cast treats every control in the bar as a Button. All buttons are reset to
                // the normal text colour, and then the clicked one is highlighted.
                foreach (Button other in panelNav.Controls) other.ForeColor = Theme.NavText;
                b.ForeColor = Color.FromArgb(245, 176, 65);
                open();
            };
            panelNav.Controls.Add(b);
        }

        /// <summary>Shows one screen in the content panel, closing the one there before.</summary>
        private void OpenPage(Form page)
        {
            // Hosted forms are closed so their own close handling runs. The panel is then emptied
            // before the new page goes in.
            foreach (Control c in panelContent.Controls)
                if (c is Form) ((Form)c).Close();
            panelContent.Controls.Clear();
            // A form has to stop being top-level before it can be placed inside another control.
            // Adding a top-level form to a control's collection throws.
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            panelContent.Controls.Add(page);
            page.BringToFront();
            page.Show();
        }

        /// <summary>The folder under StorageLocation where exports go, created when missing.</summary>
        public static string ExportsFolder()
        {
            // With the default empty StorageLocation, the combined path is relative, so the folder
            // is made under the current directory.
            string folder = Path.Combine(Properties.Settings.Default.StorageLocation, "BottleLog-Exports");
            // CreateDirectory does nothing when the folder already exists, so every call can make
            // it.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
