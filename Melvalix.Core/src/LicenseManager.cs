using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Melvalix.Core
{
    /// <summary>
    /// The licence and trial check the start runs first. The licence file (CoreSettings
    /// .LicenseFileName) holds LicenseData sealed by a checksum over its fields and this machine, so
    /// an edited or copied file does not pass. A first start begins the trial; every start records
    /// LastRun, so a clock set back is refused; once the trial is over and nothing is paid, the
    /// product key asked for is checked by the licence server.
    /// </summary>
    public static class LicenseManager
    {
        public const int TrialDays = 30;

        private static LicenseData current;

        internal static string CurrentTier { get { return current != null ? current.Tier : null; } }

        internal static string LicensePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Melvalix", CoreConfig.ProductName, CoreConfig.LicenseFileName);
            }
        }

        /// <summary>True when the program may run; otherwise the user has been told why.</summary>
        public static bool Check()
        {
            string refusal = Evaluate(DateTimeOffset.Now);
            if (refusal == null) return true;
            MessageBox.Show(CoreConfig.T(refusal), CoreConfig.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }

        /// <summary>Runs the check at the given time; null when it passes, else the reason.</summary>
        internal static string Evaluate(DateTimeOffset now)
        {
            LicenseData data;
            if (!File.Exists(LicensePath))
            {
                data = new LicenseData
                {
                    MachineGuid = MachineId(),
                    TrialStart = now,
                    TrialDays = TrialDays,
                    LastRun = now,
                    Tier = "Pro",
                };
            }
            else
            {
                data = Load(LicensePath);
                if (data == null || data.Checksum != ChecksumOf(data) || data.MachineGuid != MachineId())
                    return "The licence file is not valid for this computer.";
                if (now < data.LastRun)
                    return "The system date is earlier than the last time the program ran. Please correct the date.";
            }

            data.LastRun = now;
            if (!data.IsPaid)
            {
                int daysLeft = Math.Max(0, data.TrialDays - (int)Math.Floor((now - data.TrialStart).TotalDays));
                CoreConfig.SetTrialDaysRemaining(daysLeft);
                if (daysLeft == 0)
                {
                    Save(data);
                    string key = CoreConfig.PromptForProductKey();
                    if (string.IsNullOrEmpty(key)) return "The trial period has ended. A product key is needed to go on.";
                    string tier;
                    if (!LicenseServer.Activate(CoreConfig.ProductName, key, data.MachineGuid, out tier))
                        return "Activation failed: the licence server did not accept this product key.";
                    data.IsPaid = true;
                    data.ProductKey = key;
                    data.Tier = tier;
                    data.LastOnlineCheck = now;
                }
            }
            Save(data);
            current = data;
            return null;
        }

        /// <summary>This machine's id: Windows' MachineGuid, else the system's machine-id, else its name.</summary>
        internal static string MachineId()
        {
            object guid = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", null);
            if (guid != null) return guid.ToString();
            if (File.Exists("/etc/machine-id")) return File.ReadAllText("/etc/machine-id").Trim();
            return Environment.MachineName;
        }

        private static string Fields(LicenseData d)
        {
            return string.Join("|", new[]
            {
                d.MachineGuid, d.TrialStart.ToString("o"), d.TrialDays.ToString(CultureInfo.InvariantCulture),
                d.LastRun.ToString("o"), d.IsPaid ? "1" : "0", d.ProductKey ?? "", d.Tier ?? "",
                d.LastOnlineCheck.ToString("o"),
            });
        }

        internal static string ChecksumOf(LicenseData d)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(CoreConfig.ProductName + "|" + MachineId() + "|" + Fields(d))));
        }

        internal static void Save(LicenseData d)
        {
            d.Checksum = ChecksumOf(d);
            Directory.CreateDirectory(Path.GetDirectoryName(LicensePath));
            File.WriteAllText(LicensePath, Fields(d) + "|" + d.Checksum);
        }

        internal static LicenseData Load(string path)
        {
            string[] f = File.ReadAllText(path).Trim().Split('|');
            if (f.Length != 9) return null;
            try
            {
                return new LicenseData
                {
                    MachineGuid = f[0],
                    TrialStart = DateTimeOffset.Parse(f[1], CultureInfo.InvariantCulture),
                    TrialDays = int.Parse(f[2], CultureInfo.InvariantCulture),
                    LastRun = DateTimeOffset.Parse(f[3], CultureInfo.InvariantCulture),
                    IsPaid = f[4] == "1",
                    ProductKey = f[5].Length == 0 ? null : f[5],
                    Tier = f[6].Length == 0 ? null : f[6],
                    LastOnlineCheck = DateTimeOffset.Parse(f[7], CultureInfo.InvariantCulture),
                    Checksum = f[8],
                };
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
