/*
 * Exposes three per-user values through ApplicationSettingsBase's string indexer, with one shared
 * instance in Default. The attribute defaults apply until a value has been set and saved.
 */
using System.Configuration;

namespace BottleLog.Properties
{
    /// <summary>
    /// The program's user settings. Defaults live in the attributes (App.config carries no
    /// userSettings group); Save() persists them per user.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that indexer reads and writes from several threads
        /// are serialized. Every caller of Default shares this one object.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default { get { return defaultInstance; } }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string StorageLocation
        {
            get { return (string)this["StorageLocation"]; }
            set { this["StorageLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int TrialDaysRemaining
        {
            // The cast expects the stored value to be an int. The settings infrastructure converts
            // the default text "0" to the int 0.
            get { return (int)this["TrialDaysRemaining"]; }
            set { this["TrialDaysRemaining"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int datagridreadytorefresh
        {
            get { return (int)this["datagridreadytorefresh"]; }
            set { this["datagridreadytorefresh"] = value; }
        }
    }
}
