/*
 * Plays a short notification sound through a Windows Media Player COM object created at runtime,
 * with one method for success and one for warnings, each loading a file from the Sound folder
 * beside the executable.
 */
using System;

namespace BottleLog
{
    class soundNotification
    {
        public static void SuccessNotification()
        {
            // Any exception while creating the player or starting playback is swallowed, so a
            // notification never throws to its caller.
            try
            {
                WMPLib.WindowsMediaPlayer wplayer;
                Type objtype = Type.GetTypeFromCLSID(Guid.Parse("6BF52A52-394A-11D3-B153-00C04F79FAA6")); // Guid for WindowsMediaPlayer
                wplayer = (WMPLib.WindowsMediaPlayer)Activator.CreateInstance(objtype);
                wplayer.URL = System.Windows.Forms.Application.StartupPath + "/Sound/success.mp3";
                wplayer.controls.play();
            }
            catch (Exception)
            { }
        }

        public static void WarningNotification()
        {
            try
            {
                WMPLib.WindowsMediaPlayer wplayer;
                Type objtype = Type.GetTypeFromCLSID(Guid.Parse("6BF52A52-394A-11D3-B153-00C04F79FAA6")); // Guid for WindowsMediaPlayer
                wplayer = (WMPLib.WindowsMediaPlayer)Activator.CreateInstance(objtype);
                // This takes the same steps as SuccessNotification but plays the error WAV, and it
                // creates a new player on each call.
                wplayer.URL = System.Windows.Forms.Application.StartupPath + "/Sound/error.wav";
                wplayer.controls.play();
            }
            catch (Exception)
            { }
        }
    }
}
