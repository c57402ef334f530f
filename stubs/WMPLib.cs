// Stand-in for the Windows Media Player interop assembly (WMPLib): only the interfaces that
// soundNotification names. The player itself is a COM class that Mono cannot create, so the cue
// does not play here; soundNotification's own catch handles that.
using System.Runtime.InteropServices;

namespace WMPLib
{
    [ComImport, Guid("6C497D62-8919-413C-82DB-E935FB3EC584")]
    public interface WindowsMediaPlayer
    {
        string URL { get; set; }
        IWMPControls controls { get; }
    }

    [ComImport, Guid("74C09E02-F828-11D2-A74B-00A0C905F36E")]
    public interface IWMPControls
    {
        void play();
    }
}
