using System;
using System.Collections.Generic;
using System.Drawing;

namespace Melvalix.Core
{
    /// <summary>
    /// Everything the core modules need to know that varies between projects:
    /// the SQL names, how to read this PC's role and storage location, the
    /// product branding, the plan catalogue and the Translate() hook.
    /// </summary>
    public sealed class CoreSettings
    {
        public string DatabaseName { get; set; }

        // App.config connectionStrings entries.
        public string StandaloneConnectionName { get; set; }
        public string MultiPcConnectionName { get; set; }

        // The app's Settings entries.
        public string CredentialFileName { get; set; }
        public string SchemaScriptFileName { get; set; }

        /// <returns>"Server" | "Client" | "StandAlone", in any case (read from the app's Settings by the caller).</returns>
        public Func<string> PcType { get; set; }
        public Func<string> ServerPcName { get; set; }
        public Func<string> StorageLocation { get; set; }

        /// <summary>Hook for your own translation layer: string Translate(string). Null = identity.</summary>
        public Func<string, string> Translate { get; set; }

        /// <summary>Licensing: what the product is called, and its logo (null = text only).</summary>
        public string ProductName { get; set; }
        public Func<Image> ProductLogo { get; set; }

        /// <summary>The plan catalogue the license records store, in order.</summary>
        public IList<PlanFeatureInfo> PlanFeatures { get; set; }

        /// <summary>Persist a new storage folder into the app's Settings.</summary>
        public Action<string> StorageLocationChanged { get; set; }

        /// <summary>Open product-key activation; return the entered key or null if cancelled.</summary>
        public Func<string> ActivationPrompt { get; set; }

        /// <summary>Tell the app how many trial days remain.</summary>
        public Action<int> TrialDaysRemainingChanged { get; set; }

        /// <summary>License file name (null or empty = "license.dat").</summary>
        public string LicenseFileName { get; set; }

        public string FolderPrefix { get; set; }
    }

    /// <summary>
    /// One-time configuration hook. A project calls CoreConfig.Initialize(...) with
    /// the strings above before any core form is shown.
    /// </summary>
    public static class CoreConfig
    {
        static CoreSettings settings;

        public static void Initialize(CoreSettings s)
        {
            if (s == null) throw new ArgumentNullException("s");

            // Fail at startup, not later from deep inside a database call.
            var missing = new List<string>();
            if (string.IsNullOrEmpty(s.DatabaseName)) missing.Add("DatabaseName");
            if (string.IsNullOrEmpty(s.StandaloneConnectionName)) missing.Add("StandaloneConnectionName");
            if (string.IsNullOrEmpty(s.MultiPcConnectionName)) missing.Add("MultiPcConnectionName");
            if (string.IsNullOrEmpty(s.CredentialFileName)) missing.Add("CredentialFileName");
            if (s.PcType == null) missing.Add("PcType");
            if (s.ServerPcName == null) missing.Add("ServerPcName");
            if (s.StorageLocation == null) missing.Add("StorageLocation");
            if (missing.Count > 0)
                throw new InvalidOperationException(
                    "CoreConfig.Initialize: missing " + string.Join(", ", missing.ToArray()) + ".");

            // Settings are stored only after every required value passes, so a failed call leaves
            // any earlier configuration in place. Optional hooks may stay null and are checked
            // where they are used.
            settings = s;
        }

        // The rest of the core reads through these.
        internal static CoreSettings Current
        {
            get
            {
                // Every accessor below goes through here, so using the core before Initialize
                // fails with this message instead of a null reference.
                if (settings == null)
                    throw new InvalidOperationException(
                        "Melvalix.Core is not configured. Call CoreConfig.Initialize(...) " +
                        "at the start of Program.Main().");
                return settings;
            }
        }

        internal static string DatabaseName { get { return Current.DatabaseName; } }
        /// <summary>
        /// A hook that returns null reads as "", so callers can compare the PC type without a null
        /// check.
        /// </summary>
        internal static string PcType { get { return Current.PcType() ?? ""; } }
        internal static string ServerPcName { get { return Current.ServerPcName() ?? ""; } }
        internal static string StorageLocation { get { return Current.StorageLocation() ?? ""; } }

        internal static string FolderPrefix { get { return Current.FolderPrefix ?? ""; } }
        internal static string LicenseFileName
        {
            // Null and "" both fall back to "license.dat", so a blank setting never yields an
            // empty file name.
            get { return string.IsNullOrEmpty(Current.LicenseFileName) ? "license.dat" : Current.LicenseFileName; }
        }
        internal static IList<PlanFeatureInfo> PlanFeatureList
        {
            // A null catalogue is returned as a fresh empty list each time; adding to that list
            // does not change the settings.
            get { return Current.PlanFeatures ?? new List<PlanFeatureInfo>(); }
        }
        internal static string ProductName
        {
            get { return string.IsNullOrEmpty(Current.ProductName) ? "Application" : Current.ProductName; }
        }
        internal static Image ProductLogo()
        {
            return Current.ProductLogo != null ? Current.ProductLogo() : null;
        }
        internal static void SetStorageLocation(string path)
        {
            // Unlike the other optional hooks, saving a folder has no fallback, so a missing hook
            // throws rather than silently dropping the new path.
            if (Current.StorageLocationChanged == null)
                throw new InvalidOperationException(
                    "CoreSettings.StorageLocationChanged is not set, so the Storage screen cannot save the folder.");
            Current.StorageLocationChanged(path);
        }
        internal static string PromptForProductKey()
        {
            // A project-supplied prompt replaces the built-in ActivationForm completely; null from
            // either one means cancelled.
            if (Current.ActivationPrompt != null) return Current.ActivationPrompt();
            using (var f = new ActivationForm())
                return f.ShowDialog() == System.Windows.Forms.DialogResult.OK ? f.ProductKey : null;
        }
        internal static void SetTrialDaysRemaining(int days)
        {
            if (Current.TrialDaysRemainingChanged != null) Current.TrialDaysRemainingChanged(days);
        }
        internal static string T(string text)
        {
            // With no translation hook the text is returned unchanged.
            return Current.Translate != null ? Current.Translate(text) : text;
        }
    }
}
