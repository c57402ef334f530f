/*
 * Starts the program once per test collection in its own temporary folder, in the order it needs:
 * copy the content files, run the program's configuration, evaluate a fresh licence, then prepare
 * the database. The other members are helpers that run SQL on Form1.constring, close message boxes
 * during an action, and reach private handlers, fields and nested controls by reflection.
 */
extern alias app;
using System;
using System.IO;
using System.Windows.Forms;
using app::BottleLog;
using app::Melvalix.Core;
using Xunit;
using SqlCommand = app::System.Data.SqlClient.SqlCommand;
using SqlConnection = app::System.Data.SqlClient.SqlConnection;

namespace BottleLog.Tests
{
    /// <summary>
    /// The program's own start on a fresh data folder: its configuration, a fresh trial behind the
    /// licence check, then the database prepared as Prerequisites does it.
    /// </summary>
    public sealed class AppFixture
    {
        public readonly string Root;

        public AppFixture()
        {
            // The "N" format gives 32 hex digits without hyphens, so each fixture gets a separate
            // root.
            Root = Path.Combine(Path.GetTempPath(), "bottlelog-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_ROOT", Path.Combine(Root, "sql"));
            // The program reads its content files beside the running executable, here the test host.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*", SearchOption.AllDirectories))
            {
                // Strips the base-directory prefix and any leading '/', so base "/bin/" and file
                // "/bin/Sound/a.wav" give "Sound/a.wav".
                string relative = file.Substring(AppDomain.CurrentDomain.BaseDirectory.Length).TrimStart('/');
                if (!relative.StartsWith("Files/") && !relative.StartsWith("ExcelTemplates/") && !relative.StartsWith("Sound/")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Application.StartupPath, relative)));
                // Overwrite is on, so copies left by an earlier run are replaced.
                File.Copy(file, Path.Combine(Application.StartupPath, relative), true);
            }
            // A TodaysSaleHistory folder left beside the test host by an earlier run is deleted,
            // so each run starts without one.
            if (Directory.Exists(Path.Combine(Application.StartupPath, "TodaysSaleHistory")))
                Directory.Delete(Path.Combine(Application.StartupPath, "TodaysSaleHistory"), true);
            Program.Configure();
            // The licence path is set after Configure and points at a file in the new root. The
            // assertion expects Evaluate to return null for that fresh trial and stops the fixture
            // otherwise.
            CoreConfig.Current.LicenseFileName = Path.Combine(Root, "license.dat");
            Assert.Null(LicenseManager.Evaluate(DateTimeOffset.Now));
            app::BottleLog.Properties.Settings.Default.StorageLocation = Path.Combine(Root, "storage") + Path.DirectorySeparatorChar;
            Prerequisites.PrepareDatabase();
        }

        public static object Scalar(string sql)
        {
            using (var con = new SqlConnection(Form1.constring))
            {
                con.Open();
                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows.
                using (var cmd = new SqlCommand(sql, con)) return cmd.ExecuteScalar();
            }
        }

        public static void Exec(string sql)
        {
            using (var con = new SqlConnection(Form1.constring))
            {
                con.Open();
                using (var cmd = new SqlCommand(sql, con)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs act, closing each message box it shows; returns their texts.</summary>
        public static System.Collections.Generic.List<string> AnswerMessages(Action act)
        {
            var seen = new System.Collections.Generic.List<string>();
            // These WinForms timer ticks run only while a message loop pumps on this thread, which
            // a modal message box's own loop does.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // Iterates backwards because closing a form removes it from OpenForms.
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        Form f = Application.OpenForms[i];
                        if (f.GetType().Name != "MessageBoxForm") continue;
                        var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        // Falls back to the window caption when the private text field is absent.
                        seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        f.Close();
                    }
                };
                timer.Start();
                act();
            }
            return seen;
        }

        /// <summary>Calls a form's own private event handler, as its control would.</summary>
        public static void Raise(object form, string handler, EventArgs e)
        {
            // The sender is null. An unknown handler name makes GetMethod return null, so Invoke
            // then fails.
            form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { null, e });
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested controls. This throws when there is no match and takes the first
            // of any duplicates.
            return (T)root.Controls.Find(name, true)[0];
        }
    }

    /// <summary>
    /// Test classes marked Collection("app") share this single fixture and do not run in parallel
    /// with each other.
    /// </summary>
    [CollectionDefinition("app")]
    public sealed class AppCollection : ICollectionFixture<AppFixture> { }
}
