/*
 * Hosts three balance pages (daily, monthly and saved history) inside panelReports, switched from
 * the top strip of buttons. Each handler marks its own button in amber and resets the other two to
 * Theme.NavText. It then closes whatever page was hosted before and embeds a new, docked instance
 * of the chosen page. Load does the same for the daily page, so that page is shown first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;

namespace BottleLog
{
    public partial class DMBalanceSheet : Form
    {
        public DMBalanceSheet()
        {
            InitializeComponent();
            Theme.Apply(this);
        }

        /// <summary>
        /// Closes any open form whose Name is one of the three page names; a page whose Name
        /// differs would stay open under the new one.
        /// </summary>
        public void closeAllOpenedForm()
        {
            // Counts down because Close removes the form from Application.OpenForms, which would
            // shift later indexes in a forward loop. It stops at index 2, so the first two open
            // forms are never checked.
            for (int i = Application.OpenForms.Count - 1; i >= 2; i--)
            {
                if (Application.OpenForms[i].Name == "SaveDailyBalanceStock")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "SaveMonthlyBalanceStock")
                {
                    Application.OpenForms[i].Close();
                }
                else if (Application.OpenForms[i].Name == "SavedDMBalanceHistory")
                {
                    Application.OpenForms[i].Close();
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDailyBalanceSheet_Click(object sender, EventArgs e)
        {
            // Amber marks the active page; resetting the other two keeps exactly one button
            // highlighted.
            btnDailyBalanceSheet.ForeColor = System.Drawing.Color.FromArgb(245, 176, 65);
            btnMonthlyBalanceSheet.ForeColor = Theme.NavText;
            btnSavedBalanceHistory.ForeColor = Theme.NavText;

            closeAllOpenedForm();
            // TopLevel must be false before a Form can be added to another control's Controls
            // collection; otherwise Add throws.
            var page = new SaveDailyBalanceStock()
            {
                TopLevel = false
            };
            page.BringToFront();
            page.Dock = DockStyle.Fill;
            panelReports.Controls.Add(page);
            page.Show();
        }

        private void btnMonthlyBalanceSheet_Click(object sender, EventArgs e)
        {
            btnMonthlyBalanceSheet.ForeColor = System.Drawing.Color.FromArgb(245, 176, 65);
            btnDailyBalanceSheet.ForeColor = Theme.NavText;
            btnSavedBalanceHistory.ForeColor = Theme.NavText;

            closeAllOpenedForm();
            var page = new SaveMonthlyBalanceStock()
            {
                TopLevel = false
            };
            page.BringToFront();
            page.Dock = DockStyle.Fill;
            panelReports.Controls.Add(page);
            page.Show();
        }

        /// <summary>
        /// Repeats the daily-button steps so the daily page appears when the form opens, before any
        /// click.
        /// </summary>
        private void DMBalanceSheet_Load(object sender, EventArgs e)
        {
            btnDailyBalanceSheet.ForeColor = System.Drawing.Color.FromArgb(245, 176, 65);
            btnMonthlyBalanceSheet.ForeColor = Theme.NavText;
            btnSavedBalanceHistory.ForeColor = Theme.NavText;
            closeAllOpenedForm();
            var page = new SaveDailyBalanceStock()
            {
                TopLevel = false
            };
            page.BringToFront();
            page.Dock = DockStyle.Fill;
            panelReports.Controls.Add(page);
            page.Show();
        }

        private void btnSavedBalanceHistory_Click(object sender, EventArgs e)
        {
            btnSavedBalanceHistory.ForeColor = System.Drawing.Color.FromArgb(245, 176, 65);
            btnDailyBalanceSheet.ForeColor = Theme.NavText;
            btnMonthlyBalanceSheet.ForeColor = Theme.NavText;
            closeAllOpenedForm();
            var page = new SavedDMBalanceHistory()
            {
                TopLevel = false
            };
            page.BringToFront();
            page.Dock = DockStyle.Fill;
            panelReports.Controls.Add(page);
            page.Show();
        }
    }
}
