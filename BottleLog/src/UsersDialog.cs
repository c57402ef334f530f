/*
 * Manages user accounts behind the admin's password. ShowForAdmin checks that password through
 * UserAuth before opening the modal dialog. The grid lists the users and fills the username box
 * when a row is selected, and both buttons run Save. Save looks the name up, refuses an add for an
 * existing name, a change for an unknown name, or a password UserAuth reports as in use, and then
 * writes the hash. AddUser is also used at first login to create the admin.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Melvalix.Core;

namespace BottleLog
{
    /// <summary>
    /// Adds a user or changes a user's password, after the admin's password; a password another
    /// user already has is refused, since users log in by password alone.
    /// </summary>
    public class UsersDialog : Form
    {
        private readonly TextBox txtUsername;
        private readonly TextBox txtPassword;
        private readonly DataGridView dgUsers;

        public UsersDialog()
        {
            BackColor = Theme.Background;
            ClientSize = new Size(520, 380);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Text = "Users";

            dgUsers = new DataGridView
            {
                Name = "dgUsers",
                Location = new Point(20, 20),
                Size = new Size(480, 180),
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            var lblUser = new Label { Text = "Username", AutoSize = true, Location = new Point(20, 218) };
            txtUsername = new TextBox { Name = "txtUsername", Location = new Point(130, 214), Size = new Size(370, 26) };
            var lblPassword = new Label { Text = "Password", AutoSize = true, Location = new Point(20, 258) };
            txtPassword = new TextBox { Name = "txtPassword", UseSystemPasswordChar = true, Location = new Point(130, 254), Size = new Size(370, 26) };
            var btnAdd = new Button { Name = "btnAdd", Text = "ADD USER", Tag = "primary", Location = new Point(130, 310), Size = new Size(170, 40) };
            var btnChange = new Button { Name = "btnChange", Text = "CHANGE PASSWORD", Location = new Point(310, 310), Size = new Size(190, 40) };
            btnAdd.Click += delegate { Save(false); };
            btnChange.Click += delegate { Save(true); };
            // Selecting a row copies its name into the box, so Change Password acts on the
            // selected user unless the name is edited afterwards.
            dgUsers.SelectionChanged += delegate
            {
                if (dgUsers.CurrentRow != null) txtUsername.Text = Convert.ToString(dgUsers.CurrentRow.Cells["Username"].Value);
            };
            Controls.AddRange(new Control[] { dgUsers, lblUser, txtUsername, lblPassword, txtPassword, btnAdd, btnChange });
            Load += delegate { LoadUsers(); };
            Theme.Apply(this);
        }

        /// <summary>Opens the dialog once the admin's password is given.</summary>
        public static void ShowForAdmin()
        {
            string password = PasswordPrompt.Ask("Admin password:");
            // A cancel ends quietly, and only a wrong password shows a message.
            if (password == null) return;
            if (!UserAuth.VerifyAdmin(password))
            {
                MessageBox.Show("Wrong admin password.", "BottleLog", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ShowDialog blocks until the dialog closes, and the using block then disposes it.
            using (var dialog = new UsersDialog()) dialog.ShowDialog();
        }

        private void LoadUsers()
        {
            var dt = new DataTable();
            // The Username column loaded here is the cell the selection handler reads by name.
            using (var con = new SqlConnection(Form1.constring))
                new SqlDataAdapter("select UserId, Username from Users order by Username", con).Fill(dt);
            dgUsers.DataSource = dt;
        }

        private void Save(bool change)
        {
            // The name is trimmed, but the password is kept exactly as typed, spaces included.
            string username = txtUsername.Text.Trim(), password = txtPassword.Text;
            if (username.Length == 0 || password.Length == 0)
            {
                MessageBox.Show("Enter the username and the password.");
                return;
            }
            using (var con = new SqlConnection(Form1.constring))
            {
                con.Open();
                object id;
                using (var find = new SqlCommand("select UserId from Users where Username=@Username", con))
                {
                    find.Parameters.AddWithValue("@Username", username);
                    id = find.ExecuteScalar();
                }
                // One test covers both modes: a change with no id found and an add with an id
                // found are both refused. Example: adding an existing name finds its id, so the
                // test is false == false, which is true, and the add stops.
                if (change == (id == null))
                {
                    MessageBox.Show(change ? "There is no user " + username + "." : "User " + username + " already exists.");
                    return;
                }
                // Passes the changed user's own id, or 0 when adding, along with the password.
                if (UserAuth.PasswordInUse(con, password, id == null ? 0 : Convert.ToInt32(id)))
                {
                    MessageBox.Show("This password is already in use. Choose another one.");
                    return;
                }
                if (change)
                    using (var update = new SqlCommand("update Users set PasswordHash=@PasswordHash, Password=@Password where UserId=@UserId", con))
                    {
                        update.Parameters.AddWithValue("@PasswordHash", PasswordHasher.Hash(password));
                        // The Password column receives UserAuth.PlainColumnFiller's value. Only
                        // PasswordHash holds a value derived from the typed password.
                        update.Parameters.AddWithValue("@Password", UserAuth.PlainColumnFiller(con));
                        update.Parameters.AddWithValue("@UserId", id);
                        update.ExecuteNonQuery();
                    }
                else
                    AddUser(con, username, password);
            }
            // The box is cleared only after a write. Every refusal returns earlier and keeps what
            // was typed.
            txtPassword.Text = "";
            LoadUsers();
            MessageBox.Show(change ? "Password changed." : "User added.");
        }

        /// <summary>A new user with every screen allowed; the password is kept only as its hash.</summary>
        internal static void AddUser(SqlConnection con, string username, string password)
        {
            // The new id is max(UserId) + 1, worked out inside the insert itself, so on an empty
            // table the first user gets 1.
            using (var insert = new SqlCommand("insert into Users (UserId,Username,Password,PasswordHash,StockScreen,SaleScreen,OCBalanceScreen,ReportsScreen,SettingsScreen) " +
                "select isnull(max(UserId),0) + 1,@Username,@Password,@PasswordHash,1,1,1,1,1 from Users", con))
            {
                insert.Parameters.AddWithValue("@Username", username);
                insert.Parameters.AddWithValue("@Password", UserAuth.PlainColumnFiller(con));
                insert.Parameters.AddWithValue("@PasswordHash", PasswordHasher.Hash(password));
                insert.ExecuteNonQuery();
            }
        }
    }
}
