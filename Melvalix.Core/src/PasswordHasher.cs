/*
 * Turns a password into a self-describing PBKDF2 string with a fresh random salt, and checks a
 * password against such a string by deriving again with the salt and iteration count that the
 * string carries.
 */
using System;
using System.Security.Cryptography;

namespace Melvalix.Core
{
    /// <summary>Salted PBKDF2 password hashes, stored as "iterations.salt.hash" in Base64.</summary>
    public static class PasswordHasher
    {
        private const int Iterations = 10000;
        private const int SaltSize = 16;
        private const int HashSize = 32;

        public static string Hash(string password)
        {
            var salt = new byte[SaltSize];
            // A new salt on every call means hashing the same password twice gives different
            // strings.
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            using (var kdf = new Rfc2898DeriveBytes(password ?? "", salt, Iterations))
                return Iterations + "." + Convert.ToBase64String(salt) + "." + Convert.ToBase64String(kdf.GetBytes(HashSize));
        }

        /// <summary>False for a null or malformed hash.</summary>
        public static bool Verify(string password, string hash)
        {
            if (password == null || string.IsNullOrEmpty(hash)) return false;
            string[] parts = hash.Split('.');
            int iterations;
            // Verify uses the iteration count read from the string, not the constant, so hashes
            // made with another count still check.
            if (parts.Length != 3 || !int.TryParse(parts[0], out iterations)) return false;
            try
            {
                byte[] salt = Convert.FromBase64String(parts[1]);
                byte[] expected = Convert.FromBase64String(parts[2]);
                using (var kdf = new Rfc2898DeriveBytes(password, salt, iterations))
                {
                    // The derived length follows the stored hash. The loop ORs every byte
                    // difference instead of stopping at the first mismatch, so the time taken does
                    // not depend on where the bytes differ.
                    byte[] actual = kdf.GetBytes(expected.Length);
                    int diff = 0;
                    for (int i = 0; i < expected.Length; i++) diff |= actual[i] ^ expected[i];
                    return diff == 0;
                }
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
