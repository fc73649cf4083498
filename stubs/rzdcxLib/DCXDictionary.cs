// Stand-in for rzdcxLib's data dictionary: the value representations of the standard tags, read from
// dcmtk's data dictionary dicom.dic (Debian package dcmtk; DCMDICTPATH first, as dcmtk does). Unknown
// tags read as UN. See Application.cs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace rzdcxLib
{
    static class DCXDictionary
    {
        static readonly Dictionary<uint, string> _VRs = new Dictionary<uint, string>();

        // Repeating groups and ranges, e.g. (6000-60FF,3000) or (0009-o-FFFF,0010-u-00FF): group from, to
        // and parity, element from, to and parity (0 even, 1 odd, -1 any), and the VR.
        static readonly List<KeyValuePair<int[], string>> _Ranges = Load();

        static List<KeyValuePair<int[], string>> Load()
        {
            string path = (System.Environment.GetEnvironmentVariable("DCMDICTPATH") ?? "").Split(Path.PathSeparator)
                .Concat(Directory.GetDirectories("/usr/share", "libdcmtk*").Select(d => Path.Combine(d, "dicom.dic")))
                .FirstOrDefault(File.Exists);
            if (path == null) throw new FileNotFoundException("dcmtk's data dictionary dicom.dic was not found (Debian package dcmtk, or DCMDICTPATH)");
            Regex part = new Regex(@"^([0-9A-F]{4})(?:-(?:([eou])-)?([0-9A-F]{4}))?$", RegexOptions.IgnoreCase);
            List<KeyValuePair<int[], string>> ranges = new List<KeyValuePair<int[], string>>();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('\t');
                if (line.StartsWith("#") || fields.Length < 2) continue;
                string vr = fields[1];
                // dcmtk's VRs for tags that may have more than one: the old table's choice.
                switch (vr)
                {
                    case "up": vr = "UL"; break;
                    case "xs": vr = "US"; break;
                    case "ox": case "px": case "lt": vr = "OW"; break;
                    case "na": continue;
                }
                string[] tag = fields[0].Trim('(', ')').Split(',');
                Match g = part.Match(tag[0]), e = part.Match(tag[1]);
                if (!g.Groups[3].Success && !e.Groups[3].Success)
                    _VRs[System.Convert.ToUInt32(tag[0] + tag[1], 16)] = vr;
                else
                    ranges.Add(new KeyValuePair<int[], string>(Range(g).Concat(Range(e)).ToArray(), vr));
            }
            return ranges;
        }

        // From, to and parity of one half of a tag: a range is even unless marked o(dd) or u(nspecified).
        static int[] Range(Match m)
        {
            int from = System.Convert.ToInt32(m.Groups[1].Value, 16);
            if (!m.Groups[3].Success) return new[] { from, from, -1 };
            string r = m.Groups[2].Value;
            return new[] { from, System.Convert.ToInt32(m.Groups[3].Value, 16), r == "o" ? 1 : r == "u" ? -1 : 0 };
        }

        /// <summary>The tag's VR; group lengths are UL, private creators LO; anything else unknown is UN.</summary>
        public static string GetVR(int tag)
        {
            string vr;
            if (_VRs.TryGetValue((uint)tag, out vr)) return vr;
            int group = (tag >> 16) & 0xFFFF, element = tag & 0xFFFF;
            foreach (KeyValuePair<int[], string> r in _Ranges)
                if (In(group, r.Key, 0) && In(element, r.Key, 3)) return r.Value;
            return "UN";
        }

        static bool In(int v, int[] range, int i)
        {
            return v >= range[i] && v <= range[i + 1] && (range[i + 2] < 0 || (v & 1) == range[i + 2]);
        }

        /// <summary>True when the VR's explicit form has a 4-byte length.</summary>
        public static bool HasLongLength(string vr)
        {
            switch (vr)
            {
                case "OB": case "OD": case "OF": case "OL": case "OV": case "OW": case "SQ":
                case "SV": case "UC": case "UN": case "UR": case "UT": case "UV":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>True for the string VRs.</summary>
        public static bool IsText(string vr)
        {
            switch (vr)
            {
                case "AE": case "AS": case "CS": case "DA": case "DS": case "DT": case "IS": case "LO":
                case "LT": case "PN": case "SH": case "ST": case "TM": case "UC": case "UI": case "UR":
                case "UT":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>True for the string VRs that the specific character set (0008,0005) applies to.</summary>
        public static bool UsesCharset(string vr)
        {
            switch (vr)
            {
                case "LO": case "LT": case "PN": case "SH": case "ST": case "UC": case "UT":
                    return true;
                default:
                    return false;
            }
        }
    }
}
