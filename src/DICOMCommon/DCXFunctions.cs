using System;
using rzdcxLib;

namespace DICOMCommon
{
    public delegate void RebuildUpdatingHook(int total, int done);

    public static class DCXFunctions
    {
        /// <summary>"" for a missing element; utf8 decodes ISO_IR 192 text.</summary>
        public static string GetElementValueAsString(DCXOBJ obj, int tag, bool utf8)
        {
            throw new NotImplementedException("[dicom-files]");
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

        public static bool IsFileConvertable(string ext)
        {
            throw new NotImplementedException("[acquire-convert]");
        }

        public static bool IsFileVideo(string ext)
        {
            throw new NotImplementedException("[acquire-convert]");
        }
    }

    public class DICOMFilesCollection
    {
        /// <summary>The files a DICOMDIR references, as paths under folder.</summary>
        public List<string> LoadDICOMDIR(string dicomdir, string folder)
        {
            throw new NotImplementedException("[dicom-files]");
        }
    }
}
