using System;
using System.Globalization;
using System.IO;

namespace Melvalix.Core
{
    /// <summary>
    /// Automatic daily backups. No prompts, no confirmations.
    ///
    /// What it does
    ///   At most once per calendar day it takes a database backup into an "AutoBackups"
    ///   subfolder, then deletes auto-backup files older than 7 days.
    ///
    /// When it acts
    ///   This PC must be a Server or a Standalone PC (never a Client), and no auto-backup may
    ///   exist for today yet. Throttling is by calendar day only, so it acts at most once per
    ///   day however often it is called.
    ///
    /// What it never touches
    ///   Only files this manager itself created - prefixed "AutoBackup_" - are cleaned up.
    ///
    /// Where it writes
    ///   Into "{StorageLocation}\{FolderPrefix}AutoBackups\", with each file named
    ///   "AutoBackup_{date}_{time}.bak".
    /// </summary>
    public static class AutoBackupManager
    {
        /// <summary>How many days of automatic backups to keep - anything older is deleted.</summary>
        private const int RetentionDays = 7;

        /// <summary>Every file this manager creates is prefixed with this, so it never
        /// confuses them with other backups.</summary>
        private const string FilePrefix = "AutoBackup_";

        /// <summary>Takes today's backup if it is due, and tidies up old ones. Never throws -
        /// a failed auto-backup is only logged.</summary>
        public static void RunIfDue()
        {
            // Declared outside the try so the catch can still log when a later step fails; stays
            // null if the PC type or storage root rules it out, and then nothing is logged.
            string autoBackupFolder = null;
            try
            {
                string pc = CoreConfig.PcType;
                // Matched ignoring case: any other PC type, including "Client", returns without a
                // backup, a cleanup or a log line.
                bool server = string.Equals(pc, "Server", StringComparison.OrdinalIgnoreCase);
                if (!server && !string.Equals(pc, "StandAlone", StringComparison.OrdinalIgnoreCase)) return;

                string root = CoreConfig.StorageLocation;
                if (string.IsNullOrEmpty(root)) return;

                autoBackupFolder = Path.Combine(root, CoreConfig.FolderPrefix + "AutoBackups");
                if (!Directory.Exists(autoBackupFolder))
                    Directory.CreateDirectory(autoBackupFolder);

                // Already have at least one auto-backup for today? Then there is nothing to
                // do until tomorrow - throttling is by calendar day only.
                string datePart = FilePrefix + DateTime.Now.ToString("yyyy-MM-dd",
                    CultureInfo.InvariantCulture);
                // The invariant-culture date in the name is the only record of "done today", so a
                // file renamed by hand or moved keeps or loses that status. With several files for
                // one day, any one counts.
                bool doneToday = Directory.GetFiles(autoBackupFolder, datePart + "*.bak").Length > 0;

                if (!doneToday)
                {
                    // The backup methods name their files "{DatabaseName}_..."; the move below is
                    // what brings the file under the "AutoBackup_" prefix the checks and the
                    // cleanup look for.
                    string produced = server
                        ? DatabaseBackup.BackupServerDatabase(autoBackupFolder)
                        : DatabaseBackup.BackupStandaloneDatabase(autoBackupFolder);

                    // Rename to the auto-backup naming so it is found by the checks above.
                    string destPath = Path.Combine(autoBackupFolder,
                        datePart + "_" + DateTime.Now.ToString("HH-mm-ss", CultureInfo.InvariantCulture) + ".bak");
                    // If the move throws, the produced file stays under its database name and is
                    // neither counted for today nor cleaned up, so the next call tries again.
                    File.Move(produced, destPath);
                    LogResult(autoBackupFolder, "OK - " + Path.GetFileName(destPath));
                }

                // Runs even on days when a backup already exists, so old files are cleared on
                // every call.
                CleanupOldBackups(autoBackupFolder);
            }
            catch (Exception ex)
            {
                // Failures before the folder path is built, such as a bad configuration read, are
                // swallowed with no log line.
                if (autoBackupFolder != null)
                    LogResult(autoBackupFolder, "FAILED - " + ex.Message);
            }
        }

        /// <summary>Deletes auto-backups (and only those - the "AutoBackup_" prefix guarantee)
        /// older than RetentionDays, judged by file date.</summary>
        private static void CleanupOldBackups(string autoBackupFolder)
        {
            // Compares whole days. If today is the 10th, the cutoff is the 3rd, so files last
            // written on the 3rd are kept and files from the 2nd are deleted. That leaves up to
            // eight days of files.
            DateTime cutoff = DateTime.Now.Date.AddDays(-RetentionDays);
            string pattern = FilePrefix + "*.bak";
            string[] backups = Directory.GetFiles(autoBackupFolder, pattern);
            for (int i = 0; i < backups.Length; i++)
            {
                string path = backups[i];
                // Uses the file's write time, not the date in its name, so touching a file keeps
                // it longer.
                DateTime when = File.GetLastWriteTime(path);
                if (when.Date < cutoff)
                {
                    // A delete that throws here ends the loop, and the exception is logged as a
                    // failed run by the caller.
                    File.Delete(path);
                }
            }
        }

        /// <summary>Appends one line to the AutoBackups folder's own log, since there is no
        /// confirmation message.</summary>
        private static void LogResult(string autoBackupFolder, string message)
        {
            try
            {
                string logPath = Path.Combine(autoBackupFolder, "_autobackup_log.txt");
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss",
                    CultureInfo.InvariantCulture) + "  " + message + Environment.NewLine;
                File.AppendAllText(logPath, line);
            }
            catch
            {
                // Logging is bonus - never let it interfere.
            }
        }
    }
}
