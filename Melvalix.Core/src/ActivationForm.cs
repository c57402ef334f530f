/*
 * Builds a borderless, centred 480 by 250 dialog with an accent strip, the product logo and name,
 * a translated note, one key box and two buttons; the caller shows it modally and reads ProductKey
 * after an OK result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>Asks for a product key when the trial is over; CoreConfig.PromptForProductKey shows it.</summary>
    public class ActivationForm : Form
    {
        private readonly TextBox txtKey;

        public ActivationForm()
        {
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(480, 250);
            // With no border there is no title bar or close box, so the dialog is closed through
            // its two buttons, Enter or Esc.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Text = CoreConfig.T("Activation");

            var bar = CoreUi.MakeAccentBar(480, 6);
            var logo = new PictureBox
            {
                Image = CoreConfig.ProductLogo(),
                SizeMode = PictureBoxSizeMode.Zoom,
                Location = new Point(24, 24),
                Size = new Size(48, 48),
            };
            var title = CoreUi.MakeLabel(CoreConfig.ProductName, 16f, FontStyle.Bold, CoreUi.Ink, 84, 26);
            var note = CoreUi.MakeLabel(CoreConfig.T("Your trial has ended. Enter your product key to activate."),
                9.5f, FontStyle.Regular, CoreUi.Slate, 24, 90);

            // Text typed into this box is turned into capitals, so the key passed on is upper
            // case.
            txtKey = new TextBox
            {
                Font = new Font("Segoe UI", 11f, FontStyle.Regular),
                Location = new Point(24, 124),
                Size = new Size(432, 30),
                CharacterCasing = CharacterCasing.Upper,
            };

            var ok = CoreUi.MakeButton(CoreConfig.T("Activate"), 236, 190, 110, 36, true);
            ok.DialogResult = DialogResult.OK;
            var cancel = CoreUi.MakeButton(CoreConfig.T("Cancel"), 352, 190, 104, 36, false);
            cancel.DialogResult = DialogResult.Cancel;
            // Enter presses Activate and Esc presses Cancel; each button's DialogResult closes the
            // modal dialog with OK or Cancel.
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.AddRange(new Control[] { bar, logo, title, note, txtKey, ok, cancel });
        }

        /// <summary>The key as entered, without surrounding spaces.</summary>
        public string ProductKey { get { return txtKey.Text.Trim(); } }
    }
}
