/*
 * Provides a borderless dialog that shows the folder from CoreConfig.StorageLocation in a
 * read-only text box and lets the user replace it through a folder browser. The box is filled on
 * Load rather than in the constructor. A new choice is saved with CoreConfig.SetStorageLocation
 * before the box is updated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melvalix.Core
{
    ///<summary>Lets the installation choose where reports and backups are written.</summary>
    public class Storage : Form
    {
        /// <summary>
        /// Read-only, so the shown path changes only through btnChange_Click.
        /// </summary>
        private readonly TextBox txtPath;

        public Storage()
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(597, 164);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Storage";

            var bar = new System.Windows.Forms.Panel
            {
                BackColor = Color.White,
                Location = new Point(0, 0),
                Size = new Size(597, 56),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
            };
            var header = CoreUi.MakeLabel(CoreConfig.T("Storage Location"), 14f, FontStyle.Bold, CoreUi.Ink, 24, 13);
            var close = CoreUi.MakeCloseButton(533, 12);
            close.Click += delegate { Close(); };
            bar.Controls.Add(header);
            bar.Controls.Add(close);

            var strip = new System.Windows.Forms.Panel
            {
                BackColor = CoreUi.Green,
                Location = new Point(0, 54),
                Size = new Size(597, 2),
            };

            var note = CoreUi.MakeLabel(CoreConfig.T("* This is required for storing Reports and Backup files"),
                9.5f, FontStyle.Regular, Color.FromArgb(180, 83, 9), 24, 76);

            txtPath = new TextBox
            {
                Font = new Font("Segoe UI", 11f, FontStyle.Regular),
                Location = new Point(24, 104),
                Size = new Size(430, 30),
                ReadOnly = true,
                BackColor = Color.White,
            };

            var change = CoreUi.MakeButton(CoreConfig.T("Change"), 462, 102, 110, 34, false);
            change.Click += new EventHandler(this.btnChange_Click);

            Controls.AddRange(new Control[] { bar, strip, note, txtPath, change });

            // Reading here shows the value as it is when the form opens, not when it was
            // constructed.
            Load += delegate { txtPath.Text = CoreConfig.StorageLocation; };
        }

        /// <summary>
        /// Cancelling the dialog, or getting an empty path, leaves the setting untouched. Otherwise
        /// the path is stored with one trailing backslash: C:\Reports becomes C:\Reports\, while a
        /// root such as D:\ stays as it is. Any exception, including one from SetStorageLocation,
        /// is shown in a message box, and the text box keeps its old value.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    string path = dlg.SelectedPath;
                    if (string.IsNullOrEmpty(path)) return;
                    if (!path.EndsWith("\\")) path += "\\";
                    CoreConfig.SetStorageLocation(path);
                    txtPath.Text = path;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
