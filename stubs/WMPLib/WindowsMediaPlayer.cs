// Stand-in for WMPLib (Windows Media Player), which can't be had here. [acquire-convert]
using System.Runtime.InteropServices;

namespace WMPLib
{
    [ComImport, Guid("6C5E5B7A-3D0C-4C55-9E43-7E2D1A1A0101"), CoClass(typeof(WindowsMediaPlayerClass))]
    public interface WindowsMediaPlayer
    {
        IWMPMedia newMedia(string url);
    }

    public interface IWMPMedia
    {
        string getItemInfo(string name);
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer
    {
        public IWMPMedia newMedia(string url) { throw new System.NotImplementedException("[acquire-convert]"); }
    }
}
