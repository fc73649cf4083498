using System;
using System.Runtime.InteropServices;
using System.Text;
using rzdcxLib;

namespace DICOMCommon
{
    public delegate void RebuildUpdatingHook(int total, int done);

    public static class DCXFunctions
    {
        /// <summary>"" for a missing element; utf8 decodes ISO_IR 192 text.</summary>
        public static string GetElementValueAsString(DCXOBJ obj, int tag, bool utf8)
        {
            DCXELM elm;
            try
            {
                elm = obj.getElementByTag(tag);
            }
            catch (COMException)
            {
                return "";
            }
            switch (elm.VR)
            {
                case "LO": case "LT": case "PN": case "SH": case "ST": case "UC": case "UT":
                    // Text that the character set applies to: the value bytes decoded as UTF-8
                    // (ISO_IR 192) or as the default repertoire.
                    Encoding enc = utf8 ? Encoding.UTF8 : Encoding.GetEncoding(28591);
                    return enc.GetString(elm.RawValue).TrimEnd(' ', '\0');
                default:
                    return elm.Value ?? "";
            }
        }

        public static string BuildDateTimeRange(bool exact, DateTime exactDate, bool useFrom, DateTime from, bool useTo, DateTime to, bool dateOnly)
        {
            // A DICOM range: "from-to", "from-" or "-to" (open ends), one value when exact, "" for no bound.
            string format = dateOnly ? "yyyyMMdd" : "yyyyMMddHHmmss";
            System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
            if (exact)
                return exactDate.ToString(format, c);
            if (!useFrom && !useTo)
                return "";
            return (useFrom ? from.ToString(format, c) : "") + "-" + (useTo ? to.ToString(format, c) : "");
        }

        /// <summary>ext is the upper-case extension with its dot, e.g. ".JPG".</summary>
        public static bool IsFileConvertable(string ext)
        {
            switch (ext)
            {
                case ".JPG": case ".JPEG": case ".BMP": case ".PNG": case ".GIF": case ".TIF": case ".TIFF":
                case ".PDF":
                    return true;
                default:
                    return IsFileVideo(ext);
            }
        }

        public static bool IsFileVideo(string ext)
        {
            switch (ext)
            {
                case ".MPG": case ".MPEG": case ".MP4": case ".M4V": case ".AVI":
                    return true;
                default:
                    return false;
            }
        }
    }

    public class DICOMFilesCollection
    {
        /// <summary>The files a DICOMDIR references, as paths under folder.</summary>
        public List<string> LoadDICOMDIR(string dicomdir, string folder)
        {
            List<string> files = new List<string>();
            DCXOBJ dir = new DCXOBJClass();
            dir.openFile(dicomdir);
            // Directory Record Sequence: each record that references a file names it by the
            // components of its Referenced File ID.
            List<DCXOBJClass> records = dir.getElementByTag(0x00041220).Items ?? new List<DCXOBJClass>();
            foreach (DCXOBJClass record in records)
            {
                string fileID = DCXFunctions.GetElementValueAsString(record, 0x00041500, false).Trim();
                if (fileID == "") continue;
                List<string> parts = new List<string> { folder };
                foreach (string part in fileID.Split('\\'))
                    if (part.Trim() != "") parts.Add(part.Trim());
                files.Add(Path.Combine(parts.ToArray()));
            }
            return files;
        }
    }
}
