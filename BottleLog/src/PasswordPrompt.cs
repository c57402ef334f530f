/*
 * Shows a modal password box and returns what was typed. The OK and Cancel buttons set the dialog
 * result, Enter and Escape press them, and Ask turns Cancel into null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BottleLog
{
    /// <summary>Asks for one password; Ask returns null when cancelled.</summary>
    public class PasswordPrompt : Form
    {
        private readonly TextBox txtPassword;

        public PasswordPrompt(string prompt)
        {
            BackColor = Theme.Background;
            ClientSize = new Size(420, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Text = "BottleLog";

            var label = new Label { Text = prompt, AutoSize = true, Location = new Point(20, 18), Font = new Font(Theme.FontFamily, 11f) };
            txtPassword = new TextBox
            {
                Name = "txtPassword",
                UseSystemPasswordChar = true,
                Location = new Point(20, 48),
                Size = new Size(380, 28),
                Font = new Font(Theme.FontFamily, 12f),
            };
            // Setting DialogResult on each button closes the modal dialog with that result, so
            // neither button needs a click handler.
            var ok = new Button { Text = "OK", Tag = "primary", DialogResult = DialogResult.OK, Location = new Point(200, 100), Size = new Size(96, 34) };
            var cancel = new Button { Text = "Cancel", BackColor = Color.Silver, DialogResult = DialogResult.Cancel, Location = new Point(304, 100), Size = new Size(96, 34) };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { label, txtPassword, ok, cancel });
            Theme.Apply(this);
        }

        public static string Ask(string prompt)
        {
            // OK with an empty box returns "", which callers treat differently from a cancel. The
            // text is read before the using block disposes the form.
            using (var f = new PasswordPrompt(prompt))
                return f.ShowDialog() == DialogResult.OK ? f.txtPassword.Text : null;
        }
    }
}
