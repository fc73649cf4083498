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
