/*
 * Runs LicenseManager.Evaluate through the start of a trial, its expiry, a refused activation, a
 * clock set back and an edited file. It also checks the tier ordering and the Plan Features
 * screen. xUnit builds a new instance for each test, so each test points CoreConfig at its own
 * licence file. Dispose then restores the file name and clears the activation prompt.
 */
extern alias app;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using app::Melvalix.Core;
using Xunit;
using Settings = app::BottleLog.Properties.Settings;

namespace BottleLog.Tests
{
    [Collection("app")]
    public class LicenseTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor changes the file name, so this holds
        /// the original setting.
        /// </summary>
        private readonly string savedFile = CoreConfig.Current.LicenseFileName;
        private readonly string file;

        public LicenseTests(AppFixture app)
        {
            file = Path.Combine(app.Root, "license-" + Guid.NewGuid().ToString("N") + ".dat");
            CoreConfig.Current.LicenseFileName = file;
        }

        public void Dispose()
        {
            CoreConfig.Current.LicenseFileName = savedFile;
            CoreConfig.Current.ActivationPrompt = null;
        }

        [Fact]
        public void AFreshTrialPassesReportsItsDaysAndPlanFeaturesListsEveryScreen()
        {
            Settings.Default.TrialDaysRemaining = -1;
            // The first call, dated 4 days back, starts a 30-day trial. Evaluating now leaves 30 −
            // 4 = 26.
            Assert.Null(LicenseManager.Evaluate(DateTimeOffset.Now.AddDays(-4)));
            Assert.Equal(30, Settings.Default.TrialDaysRemaining);
            Assert.Null(LicenseManager.Evaluate(DateTimeOffset.Now));
            Assert.Equal(26, Settings.Default.TrialDaysRemaining);
            Assert.Equal("Pro", LicenseTier.Current);

            // Plan Features lists each screen of the bar, as Program.Configure sets them, in every plan.
            using (var plans = new PlanFeatures())
            {
                var labels = AppFixture.Field<Panel>(plans, "pnlFeatureRows").Controls.OfType<Label>().ToList();
                Assert.Equal(new[] { "Sell Items", "Item-wise Sale", "Daily Balance Sheet", "Monthly Statement", "Balance Sheets", "Import Items", "Storage", "Users" },
                    labels.Where(l => l.Text != "✓" && l.Text != "—").Select(l => l.Text));
                // 24 ticks for eight screen names is three per screen.
                Assert.Equal(24, labels.Count(l => l.Text == "✓"));
            }
        }

        [Fact]
        public void AnExpiredTrialAsksForAKeyThatTheLicenceServerRefuses()
        {
            // Starting the trial 31 days back means the next evaluation finds it over. It asks for
            // a key once, activation with that key fails, and 0 days are left. A prompt that
            // returns null gives the trial-ended message instead.
            Assert.Null(LicenseManager.Evaluate(DateTimeOffset.Now.AddDays(-31)));
            int asked = 0;
            CoreConfig.Current.ActivationPrompt = () => { asked++; return "ABCD-EFGH-IJKL"; };
            Assert.StartsWith("Activation failed", LicenseManager.Evaluate(DateTimeOffset.Now));
            Assert.Equal(1, asked);
            Assert.Equal(0, Settings.Default.TrialDaysRemaining);
            CoreConfig.Current.ActivationPrompt = () => null;
            Assert.StartsWith("The trial period has ended", LicenseManager.Evaluate(DateTimeOffset.Now));
        }

        [Fact]
        public void AnEditedFileOrAClockSetBackDoesNotPass()
        {
            Assert.Null(LicenseManager.Evaluate(DateTimeOffset.Now));
            // The first call writes the file. A later call dated 2 days before it fails with the
            // system-date message.
            Assert.StartsWith("The system date is earlier", LicenseManager.Evaluate(DateTimeOffset.Now.AddDays(-2)));

            // Rewriting part of the saved text makes the next evaluation reject the file.
            File.WriteAllText(file, File.ReadAllText(file).Replace("|30|", "|300|"));
            Assert.Equal("The licence file is not valid for this computer.", LicenseManager.Evaluate(DateTimeOffset.Now));
        }

        [Fact]
        public void TierIncludesLowerTiersIgnoringCase()
        {
            // Starter ranks below Standard, which ranks below Pro. A tier includes itself and
            // every tier below it, and names match regardless of case.
            Assert.True(LicenseTier.TierIncludes("Pro", "starter"));
            Assert.True(LicenseTier.TierIncludes("STANDARD", "Standard"));
            Assert.False(LicenseTier.TierIncludes("Starter", "Standard"));
            Assert.False(LicenseTier.TierIncludes("Standard", "Pro"));
        }
    }
}
