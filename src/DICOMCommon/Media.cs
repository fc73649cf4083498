/*
 * Models the media of a procedure and writes them out as DICOM files. MediaFactory chooses the
 * media class by file extension and, for images, reads the pixel size. DICOMFileWriter then walks
 * procedure.Media in order and builds each object with NewObject from the optional templates and
 * the procedure values. It fills the pixel or document data by media type and saves each object
 * into a study and series folder. A series list shared across the run gives each media type one
 * series UID, and a running counter numbers the instances. Video properties must be set on each
 * VideoMedia before writing, because SetVideo reads them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using DICOMIZERInterfaces;
using rzdcxLib;

namespace DICOMCommon
{
    public enum MediaTypes
    {
        Image,
        Pdf,
        Video,
    }

    /// <summary>
    /// The format picks the video transfer syntax: MPEG4 gives MPEG-4 AVC and MPEG gives MPEG-2.
    /// MPEG also triggers an ffmpeg conversion when the file is not .MPG or .MPEG.
    /// </summary>
    public enum VideoFormat
    {
        MPEG,
        MPEG4,
    }

    /// <summary>
    /// Type decides which template, which series and which writer branch a media item gets. Comment
    /// becomes Image Comments only when it is non-empty.
    /// </summary>
    public abstract class BaseMedia
    {
        public MediaTypes Type;
        public string Path = "";
        public string Comment = "";
    }

    /// <summary>A file of the procedure; a PDF is a FileMedia of type Pdf.</summary>
    public class FileMedia : BaseMedia
    {
    }

    /// <summary>
    /// Columns and Rows come from MediaFactory and stay 0 when the file could not be read as an
    /// image. The writer uses them for the Rows and Columns attributes and for the multi-frame size
    /// check.
    /// </summary>
    public class ImageMedia : FileMedia
    {
        public int Columns;
        public int Rows;

        public ImageMedia()
        {
            Type = MediaTypes.Image;
        }
    }

    /// <summary>
    /// A default (all-zero) value writes zero frames and a cine rate of "0".
    /// </summary>
    public struct VideoProperties
    {
        public short width;
        public short Height;
        public int NumberOfFrames;
        public short FrameDurationMiliSec;
        public short PixelAspectRatioX;
        public short PixelAspectRatioY;
        public VideoFormat Format;
    }

    public class VideoMedia : FileMedia
    {
        /// <summary>
        /// This is a field, not a property, so SetVideoProperties changes the stored struct in
        /// place.
        /// </summary>
        public VideoProperties VIDEO_PROPS;

        public VideoMedia()
        {
            Type = MediaTypes.Video;
        }

        /// <summary>
        /// The parameter order (duration, height, width) differs from the field order of the
        /// struct; check it at each call.
        /// </summary>
        public void SetVideoProperties(short frameDuration, short height, short width, int frames, short aspectX, short aspectY, VideoFormat format)
        {
            VIDEO_PROPS.FrameDurationMiliSec = frameDuration;
            VIDEO_PROPS.Height = height;
            VIDEO_PROPS.width = width;
            VIDEO_PROPS.NumberOfFrames = frames;
            VIDEO_PROPS.PixelAspectRatioX = aspectX;
            VIDEO_PROPS.PixelAspectRatioY = aspectY;
            VIDEO_PROPS.Format = format;
        }
    }

    public static class MediaFactory
    {
        /// <summary>
        /// The media for a convertible file, by its extension; other files throw. An image's size
        /// is read from the file; a video's properties are set afterwards by the caller.
        /// </summary>
        public static BaseMedia CreateFromFile(string path, bool unicode)
        {
            // For example "scan.jpg" gives ".JPG", matching the upper-case lists in DCXFunctions.
            // A path with no extension gives "" and throws below.
            string ext = System.IO.Path.GetExtension(path).ToUpper();
            if (!DCXFunctions.IsFileConvertable(ext))
                throw new ArgumentException("Files of type " + ext + " can not be converted");
            // Videos are tested before PDFs and images because IsFileConvertable also accepts
            // every video extension.
            if (DCXFunctions.IsFileVideo(ext))
                return new VideoMedia { Path = path };
            if (ext == ".PDF")
                return new FileMedia { Type = MediaTypes.Pdf, Path = path };

            ImageMedia image = new ImageMedia { Path = path };
            try
            {
                // Only the width and height of the decoded image are kept. A missing or locked
                // file throws an IOException, which the catch below does not handle.
                using (FileStream fs = File.OpenRead(path))
                using (Image im = Image.FromStream(fs, false, false))
                {
                    image.Columns = im.Width;
                    image.Rows = im.Height;
                }
            }
            catch (ArgumentException)
            {
                // Not a readable image: the size stays 0 and the conversion reports the file.
            }
            return image;
        }
    }

    public delegate void UpdateProgressBar(int value);

    /// <summary>
    /// Writes a procedure's media as DICOM files under outputFolder\StudyUID\SeriesUID\SOPUID.dcm,
    /// one series per media type: images as Secondary Capture (JPEG Baseline files kept as they
    /// are, others as uncompressed RGB), PDFs as Encapsulated PDF, videos as Video Photographic
    /// with MPEG-2 or MPEG-4 AVC.
    /// </summary>
    public static class DICOMFileWriter
    {
        const string SecondaryCaptureStorage = "1.2.840.10008.5.1.4.1.1.7";
        const string MultiFrameTrueColorSCStorage = "1.2.840.10008.5.1.4.1.1.7.4";
        const string EncapsulatedPDFStorage = "1.2.840.10008.5.1.4.1.1.104.1";
        const string VideoPhotographicStorage = "1.2.840.10008.5.1.4.1.1.77.1.4.1";
        const string JPEGBaseline = "1.2.840.10008.1.2.4.50";
        const string MPEG2 = "1.2.840.10008.1.2.4.100";
        const string MPEG4AVC = "1.2.840.10008.1.2.4.102";

        /// <summary>
        /// Sets the procedure's OutputPath (the study folder), NumOfSeries and NumOfImages. The
        /// progress callback gets the count of media done after each one, and that count plus one
        /// at the end.
        /// </summary>
        public static void WriteDICOMFiles(ScheduledProcedure procedure, ConversionParameters parameters, UpdateProgressBar progress)
        {
            ProcedureInfo info = procedure.GetProcedureInfo();
            List<ImageMedia> images = new List<ImageMedia>();
            foreach (BaseMedia m in procedure.Media)
                if (m.Type == MediaTypes.Image) images.Add((ImageMedia)m);

            // A single image never takes the multi-frame path, even when isMultiframe is set; it
            // is written by the per-media loop.
            bool multiFrame = parameters.isMultiframe && images.Count > 1;
            if (multiFrame && images.Exists(i => i.Columns != images[0].Columns || i.Rows != images[0].Rows))
                throw new InvalidOperationException("For multi-frame all images must be the same size");

            // The common template is copied first and the type's template second; either may be
            // null when templates are off or a path is empty.
            DCXOBJClass common = LoadTemplate(parameters.useTemplate, parameters.templatePath);
            Dictionary<MediaTypes, DCXOBJClass> templates = new Dictionary<MediaTypes, DCXOBJClass>();
            templates[MediaTypes.Image] = LoadTemplate(parameters.useTemplate, parameters.imageTemplatePath);
            templates[MediaTypes.Pdf] = LoadTemplate(parameters.useTemplate, parameters.PDFTemplatePath);
            templates[MediaTypes.Video] = LoadTemplate(parameters.useTemplate, parameters.videoTemplatePath);

            // Every file goes under outputFolder\StudyInstanceUID, and that folder becomes the
            // procedure's OutputPath.
            string studyFolder = System.IO.Path.Combine(parameters.outputFolder, info.StudyInstanceUID);
            // Series in first-use order; a series' index plus one is its Series Number. For
            // example the media order PDF, Image, PDF gives the PDF series number 1 and the Image
            // series number 2.
            List<KeyValuePair<MediaTypes, string>> series = new List<KeyValuePair<MediaTypes, string>>();
            // done drives the progress callback, counting frames in the multi-frame object and
            // then one per other media; fileCount is the Instance Number of each saved file.
            int done = 0;
            int fileCount = 0;

            if (multiFrame)
            {
                // The whole multi-frame object takes its comment from the first image only.
                DCXOBJClass obj = NewObject(info, parameters.useUnicode, common, templates[MediaTypes.Image], MediaTypes.Image, series, images[0].Comment);
                SetImagePixels(obj, images, () => progress(++done));
                Save(obj, studyFolder, ++fileCount);
            }
            foreach (BaseMedia m in procedure.Media)
            {
                // Images were already written into the multi-frame object above.
                if (multiFrame && m.Type == MediaTypes.Image)
                    continue;
                DCXOBJClass obj = NewObject(info, parameters.useUnicode, common, templates[m.Type], m.Type, series, m.Comment);
                switch (m.Type)
                {
                    case MediaTypes.Image:
                        SetImagePixels(obj, new List<ImageMedia> { (ImageMedia)m }, null);
                        break;
                    case MediaTypes.Pdf:
                        SetPDF(obj, m.Path);
                        break;
                    case MediaTypes.Video:
                        SetVideo(obj, (VideoMedia)m);
                        break;
                }
                Save(obj, studyFolder, ++fileCount);
                progress(++done);
            }
            // For example 3 images in multi-frame plus 1 PDF give the calls 1, 2, 3, 4 and then 5.
            progress(done + 1);

            info.OutputPath = studyFolder;
            info.NumOfSeries = series.Count;
            // A multi-frame object counts as one, so NumOfImages is the number of files written,
            // not the number of images.
            info.NumOfImages = fileCount;
        }

        #region Common attributes

        /// <summary>null unless templates are used and the path is set.</summary>
        static DCXOBJClass LoadTemplate(bool useTemplate, string path)
        {
            if (!useTemplate || string.IsNullOrEmpty(path))
                return null;
            DCXOBJClass template = new DCXOBJClass();
            template.openFile(path);
            return template;
        }

        /// <summary>
        /// A new object: the common template's tags, the type's template over them, then the
        /// procedure's patient, study and request values and the new series and instance UIDs.
        /// </summary>
        static DCXOBJClass NewObject(ProcedureInfo info, bool unicode, DCXOBJClass common, DCXOBJClass typeTemplate,
            MediaTypes type, List<KeyValuePair<MediaTypes, string>> series, string comment)
        {
            DCXOBJClass obj = new DCXOBJClass();
            // Values set below are applied after both templates.
            CopyTemplate(common, obj);
            CopyTemplate(typeTemplate, obj);

            DCXUIDClass uids = new DCXUIDClass();
            // The first object of a type creates that type's series UID; later objects of the same
            // type reuse it.
            int seriesIndex = series.FindIndex(s => s.Key == type);
            if (seriesIndex < 0)
            {
                series.Add(new KeyValuePair<MediaTypes, string>(type, uids.CreateUID(UID_TYPE.UID_TYPE_SERIES)));
                seriesIndex = series.Count - 1;
            }
            // The local clock supplies the content and series dates, and the study date and time
            // when the procedure has none.
            string today = DateTime.Now.ToString("yyyyMMdd");
            string time = DateTime.Now.ToString("HHmmss");

            // Templates never supply the character set (CopyTemplate skips it), so only the
            // unicode flag decides it.
            if (unicode)
                obj.SetString(0x00080005, "ISO_IR 192");
            else
                obj.removeElementByTag(0x00080005);
            obj.SetString(0x00080012, today);
            obj.SetString(0x00080013, time);
            // Each object gets a new SOP Instance UID; Save uses it as the file name.
            obj.SetString(0x00080018, uids.CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
            obj.SetString(0x00080020, info.StudyDate != "" ? info.StudyDate : today);
            obj.SetString(0x00080021, today);
            obj.SetString(0x00080023, today);
            obj.SetString(0x00080030, info.StudyTime != "" ? info.StudyTime : time);
            obj.SetString(0x00080031, time);
            obj.SetString(0x00080033, time);
            obj.SetString(0x00080050, info.AccNo);
            obj.SetString(0x00080090, info.ReferringPhysiciansName);
            // SetIfGiven leaves a template's value in place when the procedure's value is empty.
            SetIfGiven(obj, 0x00080060, info.Modality);
            SetIfGiven(obj, 0x00080080, info.InstitutionName);
            SetIfGiven(obj, 0x00081010, info.StationName);
            SetIfGiven(obj, 0x00081030, info.RequestedProcedureDescription);
            SetIfGiven(obj, 0x00180015, info.BodyPartExamined);
            SetIfGiven(obj, 0x00204000, comment);
            obj.SetString(0x00100010, info.PatientInfo.Patient_Name);
            obj.SetString(0x00100020, info.PatientInfo.Patient_ID);
            obj.SetString(0x00100030, info.PatientInfo.PatientBirthDate);
            obj.SetString(0x00100040, info.PatientInfo.PatientSex);
            obj.SetString(0x0020000D, info.StudyInstanceUID);
            obj.SetString(0x0020000E, series[seriesIndex].Value);
            obj.SetString(0x00200010, info.RequestedProcedureID);
            obj.SetString(0x00200011, (seriesIndex + 1).ToString());

            // The Request Attributes Sequence is added only when there is a requested procedure ID
            // or a step ID.
            if (info.RequestedProcedureID != "" || info.ScheduledProcedureStepID != "")
            {
                DCXOBJClass request = new DCXOBJClass();
                request.SetString(0x00401001, info.RequestedProcedureID);
                request.SetString(0x00321060, info.RequestedProcedureDescription);
                request.SetString(0x00400009, info.ScheduledProcedureStepID);
                request.SetString(0x00400007, info.ScheduledProcedureStepDescription);
                DCXELMClass sequence = new DCXELMClass(0x00400275);
                sequence.Items = new List<DCXOBJClass> { request };
                obj.insertElement(sequence);
            }
            return obj;
        }

        /// <summary>
        /// The template's tags, except file meta, UIDs, character set and pixel description, which
        /// each object gets for itself. Text is copied as text, so it is written in the object's
        /// character set.
        /// </summary>
        static void CopyTemplate(DCXOBJClass template, DCXOBJClass obj)
        {
            if (template == null)
                return;
            foreach (DCXELMClass e in template.Elements)
            {
                // The upper 16 bits of the tag, for example 0x00280010 >> 16 = 0x0028.
                int group = e.Tag >> 16;
                // Skipped: file meta (0002), image pixel description (0028), pixel data (7FE0),
                // and the character set, SOP class, SOP instance, study and series UIDs.
                if (group == 0x0002 || group == 0x0028 || group == 0x7FE0 || e.Tag == 0x00080005
                    || e.Tag == 0x00080016 || e.Tag == 0x00080018 || e.Tag == 0x0020000D || e.Tag == 0x0020000E)
                    continue;
                DCXELMClass copy = new DCXELMClass(e.Tag);
                copy.VR = e.VR;
                if (e.Items != null)
                    copy.Items = e.Items;
                else if (IsText(e.VR))
                    copy.Value = e.Value;
                else
                    copy.RawValue = e.RawValue;
                obj.insertElement(copy);
            }
        }

        static bool IsText(string vr)
        {
            return Array.IndexOf(new[] { "AE", "AS", "CS", "DA", "DS", "DT", "IS", "LO", "LT", "PN", "SH", "ST", "TM", "UC", "UI", "UR", "UT" }, vr) >= 0;
        }

        static void SetIfGiven(DCXOBJClass obj, int tag, string value)
        {
            if (!string.IsNullOrEmpty(value))
                obj.SetString(tag, value);
        }

        /// <summary>
        /// Sets the value only when the element is missing (the COMException caught here) or empty.
        /// A modality already set by a template or the procedure is kept.
        /// </summary>
        static void SetDefault(DCXOBJClass obj, int tag, string value)
        {
            try
            {
                if (obj.getElementByTag(tag).Value != "")
                    return;
            }
            catch (COMException)
            {
            }
            obj.SetString(tag, value);
        }

        static void Save(DCXOBJClass obj, string studyFolder, int instanceNumber)
        {
            // The counter passed in becomes the Instance Number. The path is
            // studyFolder\SeriesUID\SOPInstanceUID.dcm, and the series folder is created on first
            // use.
            obj.SetString(0x00200013, instanceNumber.ToString());
            string folder = System.IO.Path.Combine(studyFolder, obj.getElementByTag(0x0020000E).Value);
            Directory.CreateDirectory(folder);
            obj.saveFile(System.IO.Path.Combine(folder, obj.getElementByTag(0x00080018).Value + ".dcm"));
        }

        #endregion

        #region Images, PDF, video

        /// <summary>
        /// One frame per image: as encapsulated JPEG Baseline when every image is a colour
        /// baseline JPEG, else decoded to uncompressed RGB. More than one image gives a
        /// multi-frame object.
        /// </summary>
        static void SetImagePixels(DCXOBJClass obj, List<ImageMedia> images, Action frameDone)
        {
            // All or nothing: one image that is not a colour baseline JPEG makes jpegs null, and
            // then every image is decoded to RGB.
            List<byte[]> jpegs = new List<byte[]>();
            foreach (ImageMedia im in images)
            {
                byte[] data = File.ReadAllBytes(im.Path);
                if (!IsColourBaselineJPEG(data))
                {
                    jpegs = null;
                    break;
                }
                jpegs.Add(data);
            }

            // More than one image gives Multi-frame True Colour Secondary Capture; one image gives
            // plain Secondary Capture.
            obj.SetString(0x00080016, images.Count > 1 ? MultiFrameTrueColorSCStorage : SecondaryCaptureStorage);
            obj.SetString(0x00080008, "DERIVED\\SECONDARY");
            obj.SetString(0x00080064, "WSD");
            // The Modality becomes OT only when nothing set it earlier.
            SetDefault(obj, 0x00080060, "OT");
            obj.SetString(0x00200020, "");
            obj.SetString(0x00280002, "3");
            obj.SetString(0x00280006, "0");
            // The size comes from the first image; for several images WriteDICOMFiles has already
            // checked that all sizes match.
            obj.SetString(0x00280010, images[0].Rows.ToString());
            obj.SetString(0x00280011, images[0].Columns.ToString());
            obj.SetString(0x00280100, "8");
            obj.SetString(0x00280101, "8");
            obj.SetString(0x00280102, "7");
            obj.SetString(0x00280103, "0");
            if (images.Count > 1)
                obj.SetString(0x00280008, images.Count.ToString());

            DCXELMClass pixels = new DCXELMClass(0x7FE00010);
            if (jpegs != null)
            {
                obj.TransferSyntax = JPEGBaseline;
                // Kept JPEG frames are described as YBR_FULL_422, and "01" marks them as lossy
                // compressed.
                obj.SetString(0x00280004, "YBR_FULL_422");
                obj.SetString(0x00282110, "01");
                // The first, empty fragment is the Basic Offset Table; each JPEG file then follows
                // as one fragment per frame.
                pixels.Fragments = new List<byte[]> { new byte[0] };
                foreach (byte[] jpeg in jpegs)
                {
                    pixels.Fragments.Add(jpeg);
                    // frameDone is set only for the multi-frame object, so progress advances once
                    // per frame there.
                    if (frameDone != null) frameDone();
                }
            }
            else
            {
                obj.TransferSyntax = DCXTransferSyntax.ExplicitLittleEndian;
                obj.SetString(0x00280004, "RGB");
                // Uncompressed frames are joined back to back, each Rows × Columns × 3 bytes.
                MemoryStream all = new MemoryStream();
                foreach (ImageMedia im in images)
                {
                    byte[] rgb = ReadRGB(im.Path);
                    all.Write(rgb, 0, rgb.Length);
                    if (frameDone != null) frameDone();
                }
                pixels.VR = "OB";
                pixels.RawValue = all.ToArray();
            }
            obj.insertElement(pixels);
        }

        /// <summary>True for a JPEG whose frame is baseline (SOF0), 8-bit, with 3 components.</summary>
        static bool IsColourBaselineJPEG(byte[] d)
        {
            // A JPEG must begin with SOI (FF D8).
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
                return false;
            int p = 2;
            while (p + 4 <= d.Length && d[p] == 0xFF)
            {
                // A segment begins with FF followed by a marker byte; a repeated FF is fill and is
                // skipped one byte at a time.
                byte marker = d[p + 1];
                if (marker == 0xFF)
                {
                    p++;
                    continue;
                }
                // The first frame header found decides: C0–CF are SOF markers except C4, C8 and
                // CC. The result is true only for C0 with a precision byte of 8 and a component
                // count of 3, at offsets 4 and 9 from the marker.
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return marker == 0xC0 && p + 9 < d.Length && d[p + 4] == 8 && d[p + 9] == 3;
                // Other segments are skipped by their big-endian length, which includes the length
                // bytes; for example APP0 with length 16 moves p ahead by 18.
                p += 2 + ((d[p + 2] << 8) | d[p + 3]);
            }
            // Running out of data, or reaching a byte that is not FF, before any frame header
            // gives false.
            return false;
        }

        /// <summary>The image's pixels, row by row, as R, G, B bytes.</summary>
        static byte[] ReadRGB(string path)
        {
            // The source is drawn onto a 24-bit bitmap, so palette, grey and alpha images all come
            // out as 3 bytes per pixel.
            using (FileStream fs = File.OpenRead(path))
            using (Image source = ReadImage(fs, path))
            using (Bitmap bmp = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.DrawImage(source, 0, 0, source.Width, source.Height);
                BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                // Bitmap rows are padded to Stride, a multiple of 4 bytes; for example a width of
                // 3 has 9 data bytes and a stride of 12. Only the first Width × 3 bytes of each
                // row are used.
                byte[] row = new byte[bd.Stride];
                byte[] rgb = new byte[bmp.Width * bmp.Height * 3];
                for (int y = 0; y < bmp.Height; y++)
                {
                    Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, bd.Stride);
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        int o = (y * bmp.Width + x) * 3;
                        // Format24bppRgb stores each pixel as B, G, R in memory, so the bytes are
                        // swapped to R, G, B here.
                        rgb[o] = row[x * 3 + 2];
                        rgb[o + 1] = row[x * 3 + 1];
                        rgb[o + 2] = row[x * 3];
                    }
                }
                bmp.UnlockBits(bd);
                return rgb;
            }
        }

        static Image ReadImage(Stream stream, string path)
        {
            try
            {
                return Image.FromStream(stream);
            }
            catch (ArgumentException)
            {
                // GDI+ reports an unreadable image as an ArgumentException; this one names the
                // file instead.
                throw new ArgumentException("The image " + path + " can not be read");
            }
        }

        static void SetPDF(DCXOBJClass obj, string path)
        {
            byte[] pdf = File.ReadAllBytes(path);
            obj.SetString(0x00080016, EncapsulatedPDFStorage);
            // The Modality is always DOC here, not a default, so a template modality is
            // overwritten.
            obj.SetString(0x00080060, "DOC");
            obj.SetString(0x00080064, "WSD");
            obj.SetString(0x00280301, "YES");
            // The Document Title is the file name without its extension, for example "report" for
            // report.pdf.
            obj.SetString(0x00420010, System.IO.Path.GetFileNameWithoutExtension(path));
            obj.SetString(0x00420012, "application/pdf");
            DCXELMClass document = new DCXELMClass(0x00420011);
            document.RawValue = pdf;
            obj.insertElement(document);
            // Encapsulated Document Length: the document is padded to an even length when written.
            DCXELMClass length = new DCXELMClass(0x00420015);
            length.VR = "UL";
            // For example a 1001-byte PDF gets a length of 1001, although 1002 bytes are written.
            length.Value = pdf.Length.ToString();
            obj.insertElement(length);
        }

        /// <summary>
        /// The video file as one fragment. A file of the MPEG format that is not an MPEG program
        /// stream (.MPG, .MPEG), e.g. an AVI, is first converted to MPEG-2 with ffmpeg.
        /// </summary>
        static void SetVideo(DCXOBJClass obj, VideoMedia video)
        {
            VideoProperties vp = video.VIDEO_PROPS;
            byte[] data;
            string ext = System.IO.Path.GetExtension(video.Path).ToUpper();
            // With the MPEG format, for example an .AVI or .MP4 file is converted, while .MPG and
            // .MPEG files are read as they are.
            if (vp.Format == VideoFormat.MPEG && ext != ".MPG" && ext != ".MPEG")
                data = ConvertToMPEG2(video.Path);
            else
                data = File.ReadAllBytes(video.Path);

            obj.TransferSyntax = vp.Format == VideoFormat.MPEG4 ? MPEG4AVC : MPEG2;
            obj.SetString(0x00080016, VideoPhotographicStorage);
            obj.SetString(0x00080008, "ORIGINAL\\PRIMARY");
            SetDefault(obj, 0x00080060, "XC");
            // Cine Rate from the frame duration: 40 ms gives 25 and 33 ms gives round(30.3) = 30.
            // A duration of 0 gives "0" instead of dividing by zero.
            obj.SetString(0x00180040, vp.FrameDurationMiliSec > 0 ? Math.Round(1000.0 / vp.FrameDurationMiliSec).ToString() : "0");
            obj.SetString(0x00181063, vp.FrameDurationMiliSec.ToString());
            obj.SetString(0x00200020, "");
            obj.SetString(0x00280002, "3");
            obj.SetString(0x00280004, "YBR_PARTIAL_420");
            obj.SetString(0x00280006, "0");
            obj.SetString(0x00280008, vp.NumberOfFrames.ToString());
            // The Frame Increment Pointer names Frame Time (0018,1063), set above.
            obj.SetString(0x00280009, "00181063");
            obj.SetString(0x00280010, vp.Height.ToString());
            obj.SetString(0x00280011, vp.width.ToString());
            // The vertical value is written first: Y, then X.
            obj.SetString(0x00280034, vp.PixelAspectRatioY + "\\" + vp.PixelAspectRatioX);
            obj.SetString(0x00280100, "8");
            obj.SetString(0x00280101, "8");
            obj.SetString(0x00280102, "7");
            obj.SetString(0x00280103, "0");
            obj.SetString(0x00282110, "01");
            DCXELMClass pixels = new DCXELMClass(0x7FE00010);
            // An empty offset table, then the whole video stream as a single fragment.
            pixels.Fragments = new List<byte[]> { new byte[0], data };
            obj.insertElement(pixels);
        }

        static byte[] ConvertToMPEG2(string path)
        {
            // On systems whose separator is '/', backslashes in the path are turned into slashes
            // before it is passed to ffmpeg.
            string source = System.IO.Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
            // A GUID name gives each conversion its own temporary file.
            string target = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mpg");
            try
            {
                // Audio is dropped (-an), the video is re-encoded as MPEG-2 at quality 2 into a
                // program stream (-f mpeg), and -y overwrites the target.
                ProcessStartInfo psi = new ProcessStartInfo("ffmpeg",
                    "-v error -y -i \"" + source + "\" -an -c:v mpeg2video -q:v 2 -f mpeg \"" + target + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    // Standard error is read to the end before WaitForExit, so a full pipe cannot
                    // block ffmpeg while this thread waits for it.
                    string error = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    // A non-zero exit code throws an exception carrying ffmpeg's error text.
                    if (p.ExitCode != 0)
                        throw new Exception("Video " + path + " can not be converted to MPEG-2: " + error);
                }
                // The bytes are read before the finally block deletes the file.
                return File.ReadAllBytes(target);
            }
            finally
            {
                // Runs on success and on failure; File.Delete does not throw when ffmpeg created
                // no file.
                File.Delete(target);
            }
        }

        #endregion
    }
}
