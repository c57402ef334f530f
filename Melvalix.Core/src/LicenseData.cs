/*
 * Holds license and trial state as plain settable properties; nothing here validates, computes or
 * checks any value, including Checksum.
 */
using System;
using System.Security.Cryptography;

namespace Melvalix.Core
{
    /// <summary>License and trial data.</summary>
    public class LicenseData
    {
        public string MachineGuid { get; set; }
        public DateTimeOffset TrialStart { get; set; }
        /// <summary>
        /// A plain int with no range enforced here, so zero or negative values are accepted.
        /// </summary>
        public int TrialDays { get; set; }
        public DateTimeOffset LastRun { get; set; }
        public bool IsPaid { get; set; }
        public string ProductKey { get; set; }
        public string Tier { get; set; }
        public DateTimeOffset LastOnlineCheck { get; set; }
        public string Checksum { get; set; }
    }
}
