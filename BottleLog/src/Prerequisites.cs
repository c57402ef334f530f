using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace BottleLog
{
    /// <summary>
    /// The start: makes sure the database is there and up to date, takes the day's backup, then
    /// opens the main window and hides itself. Any failure ends the program with its message.
    /// </summary>
    public class Prerequisites : Form
    {
        public static string constring;

        public Prerequisites()
        {
            BackColor = Theme.Background;
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "BottleLog";
            Controls.Add(new Label
            {
                Text = "Starting BottleLog...",
                AutoSize = true,
                Location = new Point(24, 32),
                Font = new Font(Theme.FontFamily, 12f),
            });
            Theme.Apply(this);
            Shown += Prerequisites_Shown;
        }

        /// <summary>Creates the database from its script when missing and runs pending migrations.</summary>
        internal static void PrepareDatabase()
        {
            DatabaseRestore.EnsureServerDatabaseExists();
            constring = ConnectionHelper.GetConnectionString();
            using (var con = new SqlConnection(constring))
            {
                con.Open();
                DatabaseUpdater.RunPendingMigrations(con);
            }
            AutoBackupManager.RunIfDue();
        }

        /// <summary>
        /// Asks for a password until it names a user (users log in by password alone); on a new
        /// database, creates the admin from the first password instead. Null when cancelled.
        /// </summary>
        internal static string Login(Func<string, string> ask)
        {
            using (var con = new SqlConnection(constring))
            {
                con.Open();
                using (var count = new SqlCommand("select count(*) from Users", con))
                    if ((int)count.ExecuteScalar() == 0)
                    {
                        string adminPassword;
                        while ((adminPassword = ask("No user yet. Choose the admin password:")) == "")
                            MessageBox.Show("Please enter a password.");
                        if (adminPassword == null) return null;
                        UsersDialog.AddUser(con, "admin", adminPassword);
                        return "admin";
                    }
            }
            while (true)
            {
                string password = ask("Password:");
                if (password == null) return null;
                string user = UserAuth.FindUserByPassword(password);
                if (user != null) return user;
                MessageBox.Show(password == "" ? "Please enter your password." : "Wrong password.", "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Prerequisites_Shown(object sender, EventArgs e)
        {
            try
            {
                PrepareDatabase();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }
            if (Login(PasswordPrompt.Ask) == null)
            {
                Application.Exit();
                return;
            }
            Hide();
            new Form1().Show();
        }
    }
}
