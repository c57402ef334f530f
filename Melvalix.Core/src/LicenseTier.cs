using System;

namespace Melvalix.Core
{
    /// <summary>The plan tiers, Starter &lt; Standard &lt; Pro, as the licence records them.</summary>
    public static class LicenseTier
    {
        /// <summary>The tier of this machine's licence (a trial runs as Pro).</summary>
        public static string Current { get { return LicenseManager.CurrentTier; } }

        /// <summary>True when a plan of tier column includes a feature that needs minTier.</summary>
        public static bool TierIncludes(string column, string minTier)
        {
            return Rank(column) >= Rank(minTier);
        }

        private static int Rank(string tier)
        {
            if (string.Equals(tier, "Starter", StringComparison.OrdinalIgnoreCase)) return 1;
            if (string.Equals(tier, "Standard", StringComparison.OrdinalIgnoreCase)) return 2;
            if (string.Equals(tier, "Pro", StringComparison.OrdinalIgnoreCase)) return 3;
            return 0;
        }
    }
}
