// Stand-in for WMPLib (Windows Media Player), which can't be had here: a media's properties are
// read with ffprobe (Debian ffmpeg). The player can be created only when ffprobe is on the PATH.
// [acquire-convert]
using System.Diagnostics;
using System.Globalization;
using System.IO;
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
        readonly string _FFProbe;

        public WindowsMediaPlayerClass()
        {
            _FFProbe = FindOnPath("ffprobe");
            if (_FFProbe == null)
                throw new COMException("ffprobe was not found");
        }

        /// <summary>The media's first video stream and duration, as ffprobe reports them.</summary>
        public IWMPMedia newMedia(string url)
        {
            if (Path.DirectorySeparatorChar == '/')
                url = url.Replace('\\', '/');
            ProcessStartInfo psi = new ProcessStartInfo(_FFProbe,
                "-v error -select_streams v:0 -show_entries stream=width,height,avg_frame_rate,r_frame_rate,sample_aspect_ratio:format=duration -of default=noprint_wrappers=1 \"" + url + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            WMPMedia media = new WMPMedia();
            using (Process p = Process.Start(psi))
            {
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                string line;
                while ((line = p.StandardOutput.ReadLine()) != null)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) media.Values[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
                p.WaitForExit();
                if (p.ExitCode != 0 || !media.Values.ContainsKey("width"))
                    throw new COMException("No video stream in " + url);
            }
            return media;
        }

        static string FindOnPath(string name)
        {
            foreach (string dir in (System.Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                foreach (string file in new[] { name, name + ".exe" })
                {
                    try
                    {
                        string path = Path.Combine(dir, file);
                        if (File.Exists(path)) return path;
                    }
                    catch (System.ArgumentException)
                    {
                    }
                }
            }
            return null;
        }
    }

    class WMPMedia : IWMPMedia
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>
        /// "Framerate" is frames per 1000 seconds (25000 for 25 fps), "duration" seconds, the sizes
        /// in pixels; unknown names give "".
        /// </summary>
        public string getItemInfo(string name)
        {
            switch (name)
            {
                case "Framerate":
                    double fps = Ratio(Get("avg_frame_rate"));
                    if (fps <= 0) fps = Ratio(Get("r_frame_rate"));
                    return System.Math.Round(fps * 1000).ToString(CultureInfo.CurrentCulture);
                case "duration":
                    return Number(Get("duration")).ToString(CultureInfo.CurrentCulture);
                case "VideoHeight":
                    return Get("height");
                case "VideoWidth":
                    return Get("width");
                case "PixelAspectRatioX":
                case "PixelAspectRatioY":
                    string[] sar = Get("sample_aspect_ratio").Split(':');
                    if (sar.Length != 2 || Number(sar[0]) <= 0 || Number(sar[1]) <= 0)
                        return "1";
                    return name == "PixelAspectRatioX" ? sar[0] : sar[1];
                default:
                    return "";
            }
        }

        string Get(string key)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : "";
        }

        static double Number(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        // "30000/1001" as a number; "0/0" as 0.
        static double Ratio(string s)
        {
            string[] parts = s.Split('/');
            if (parts.Length != 2) return Number(s);
            double d = Number(parts[1]);
            return d == 0 ? 0 : Number(parts[0]) / d;
        }
    }
}
