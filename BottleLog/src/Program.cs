/*
 * Starts the WinForms app: sets up rendering, hands product settings to the core library, then
 * quits if another process of the same name is running. If the license check passes, it opens the
 * Prerequisites form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melvalix.Core;

namespace BottleLog
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs before the license check and the first form, so the core settings are already
            // set when those run.
            Configure();

            // The list includes this process, so a count of 2 (one other copy plus this one) means
            // a second launch, which stops here.
            if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                Application.Exit();
                return;
            }
            // If the check fails, Main returns and no window is shown.
            if (!LicenseManager.Check()) return;
            Application.Run(new Prerequisites());
        }

        internal static void Configure()
        {
            // The lambdas read or save user settings each time they are called. Saving persists
            // each change at once.
            CoreConfig.Initialize(new CoreSettings
            {
                DatabaseName = "BottleLogDB",
                StandaloneConnectionName = "BottleLog.Properties.Settings.StockConnectionString",
                MultiPcConnectionName = "BottleLog.Properties.Settings.StockConnectionString",
                CredentialFileName = "sqlcred_bottlelog.dat",
                SchemaScriptFileName = "BottleLogDB.sql",
                PcType = () => "StandAlone",
                ServerPcName = () => "",
                StorageLocation = () => Properties.Settings.Default.StorageLocation,
                StorageLocationChanged = path => { Properties.Settings.Default.StorageLocation = path; Properties.Settings.Default.Save(); },
                TrialDaysRemainingChanged = days => { Properties.Settings.Default.TrialDaysRemaining = days; Properties.Settings.Default.Save(); },
                ProductName = "BottleLog",
                FolderPrefix = "BottleLog-",
                // One row for each screen on the main window's bar; no screen is limited by plan.
                PlanFeatures = new List<PlanFeatureInfo>
                {
                    new PlanFeatureInfo("Sell Items", "Starter"),
                    new PlanFeatureInfo("Item-wise Sale", "Starter"),
                    new PlanFeatureInfo("Daily Balance Sheet", "Starter"),
                    new PlanFeatureInfo("Monthly Statement", "Starter"),
                    new PlanFeatureInfo("Balance Sheets", "Starter"),
                    new PlanFeatureInfo("Import Items", "Starter"),
                    new PlanFeatureInfo("Storage", "Starter"),
                    new PlanFeatureInfo("Users", "Starter"),
                },
            });
        }
    }
}
