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
            throw new NotImplementedException("[worklist]");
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
            throw new NotImplementedException("[dicom-files]");
        }
    }
}
