using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Melvalix.Core
{
    /// <summary>
    /// Keeps the sa password that SqlServerSetup set, in the file CoreSettings.CredentialFileName
    /// names under the machine-wide Melvalix folder, so client PCs can build their login.
    /// </summary>
    public static class SqlCredentialStore
    {
        private static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Melvalix", CoreConfig.Current.CredentialFileName);
            }
        }

        /// <summary>The saved password, or null when none was saved.</summary>
        public static string Load()
        {
            string path = FilePath;
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        public static void Save(string password)
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, password, Encoding.UTF8);
        }

        /// <summary>Random letters and digits from a cryptographic source.</summary>
        public static string GenerateRandomPassword(int length)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
            var bytes = new byte[length];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var sb = new StringBuilder(length);
            foreach (byte b in bytes) sb.Append(chars[b % chars.Length]);
            return sb.ToString();
        }
    }
}
