using System;

namespace DICOMCommon
{
    public enum MediaTypes
    {
        Image,
        Pdf,
        Video,
    }

    public enum VideoFormat
    {
        MPEG,
        MPEG4,
    }

    public abstract class BaseMedia
    {
        public MediaTypes Type;
        public string Path = "";
        public string Comment = "";
    }

    public class FileMedia : BaseMedia
    {
    }

    public class ImageMedia : FileMedia
    {
        public int Columns;
        public int Rows;
    }

    public struct VideoProperties
    {
        public short width;
        public short Height;
        public short NumberOfFrames;
        public short FrameDurationMiliSec;
        public short PixelAspectRatioX;
        public short PixelAspectRatioY;
        public VideoFormat Format;
    }

    public class VideoMedia : FileMedia
    {
        public VideoProperties VIDEO_PROPS;

        public void SetVideoProperties(short frameDuration, short height, short width, short frames, short aspectX, short aspectY, VideoFormat format)
        {
            throw new NotImplementedException("[acquire-convert]");
        }
    }

    public static class MediaFactory
    {
        public static BaseMedia CreateFromFile(string path, bool unicode)
        {
            throw new NotImplementedException("[acquire-convert]");
        }
    }

    public delegate void UpdateProgressBar(int value);

    public static class DICOMFileWriter
    {
        public static void WriteDICOMFiles(ScheduledProcedure procedure, DICOMIZERInterfaces.ConversionParameters parameters, UpdateProgressBar progress)
        {
            throw new NotImplementedException("[acquire-convert]");
        }
    }
}
