/*
 * Checks passwords against stored hashes in the Users table and makes random filler text for the
 * Password column, which holds no real password. The lookup methods open their own connection from
 * Prerequisites.constring, while the filler and duplicate-password helpers use a connection the
 * caller supplies. A user is identified by password alone, by verifying the input against each
 * stored hash in turn.
 */
using Melvalix.Core;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BottleLog
{
    internal static class UserAuth
    {
        // Resolves which user owns a password by verifying the hash against every user.
        // Returns the username, or null when no user matches.
        public static string FindUserByPassword(string password)
        {
            // A null or empty password returns null before any database access, so a blank entry
            // never matches a user.
            if (string.IsNullOrEmpty(password)) return null;

            using (var con = new SqlConnection(Prerequisites.constring))
            {
                con.Open();
                // Every stored hash is verified in turn because a hash cannot be looked up by
                // value; the first row that verifies wins, and with no ORDER BY the order of rows
                // is up to the database when two users share a password.
                using (var cmd = new SqlCommand("select Username, PasswordHash from Users where PasswordHash is not null", con))
                using (SqlDataReader rd = cmd.ExecuteReader())
                    while (rd.Read())
                    {
                        string hash = rd.IsDBNull(1) ? null : rd.GetString(1);
                        // A NULL username gives an empty string, keeping it distinct from null,
                        // which means no match.
                        if (PasswordHasher.Verify(password, hash)) return rd.IsDBNull(0) ? "" : rd.GetString(0);
                    }
            }
            return null;
        }

        public static bool VerifyAdmin(string password)
        {
            if (string.IsNullOrEmpty(password)) return false;

            using (var con = new SqlConnection(Prerequisites.constring))
            {
                con.Open();
                using (var cmd = new SqlCommand("select PasswordHash from Users where Username='admin'", con))
                {
                    // ExecuteScalar gives null when there is no admin row and DBNull when its hash
                    // is NULL; in both cases the method returns false without calling Verify.
                    object hash = cmd.ExecuteScalar();
                    return hash != null && hash != DBNull.Value &&
                        PasswordHasher.Verify(password, hash.ToString());
                }
            }
        }

        // Returns a filler for a column whose real length still matters (kept for
        // backward-compatible schemas). Records are resolved by hash, so the content is irrelevant.
        public static string PlainColumnFiller(SqlConnection con)
        {
            return Filler(PlainColumnLength(con));
        }

        public static int PlainColumnLength(SqlConnection con)
        {
            // Example: a Password column declared nvarchar(10) gives 10, while nvarchar(50),
            // nvarchar(max) reported as -1, a missing column or a failed query all keep 16, so the
            // result always lies between 1 and 16.
            int length = 16;
            try
            {
                using (var cmd = new SqlCommand(
                    "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Users' AND COLUMN_NAME = 'Password'",
                    con))
                {
                    object result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        int actual = Convert.ToInt32(result);
                        if (actual > 0 && actual < length) length = actual;
                    }
                }
            }
            catch
            {
            }
            return length;
        }

        public static string Filler(int length)
        {
            // The N format gives 32 hex digits, so length must be from 0 to 32; PlainColumnLength
            // never returns more than 16.
            return Guid.NewGuid().ToString("N").Substring(0, length);
        }

        // True when the password already belongs to another user (excludes that user's id).
        public static bool PasswordInUse(SqlConnection con, string password, int excludeUserId)
        {
            // Uses the caller's connection, which must be open; leaving out the user's own id lets
            // an unchanged password pass when that user is edited.
            using (var cmd = new SqlCommand("select PasswordHash from Users where UserId<>@UserId and PasswordHash is not null", con))
            {
                cmd.Parameters.AddWithValue("@UserId", excludeUserId);
                using (SqlDataReader rd = cmd.ExecuteReader())
                    while (rd.Read())
                        if (PasswordHasher.Verify(password, rd.GetString(0))) return true;
            }
            return false;
        }
    }
}
