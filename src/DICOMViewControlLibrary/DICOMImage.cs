/*
 * Turns the first frame of a DICOM object into a 24-bit bitmap. GetFirstFrame chooses a path by
 * transfer syntax. JPEG frames are joined from their encapsulated fragments and decoded by GDI+.
 * Uncompressed RGB and monochrome pixels are first converted into one packed B,G,R byte array,
 * which ToBitmap copies into the bitmap row by row. Numeric attributes are read as text through
 * GetDouble, so a missing or unparsable value falls back to a default instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using DICOMCommon;
using rzdcxLib;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// The first frame of a DICOM object as a bitmap: JPEG-encapsulated frames through the
    /// system's image decoder, uncompressed 8/16-bit monochrome (windowed) and 8-bit RGB.
    /// </summary>
    public static class DICOMImage
    {
        /// <summary>
        /// Pixel Data (7FE0,0010), with the group in the high 16 bits and the element in the low
        /// 16, the form every tag number here uses.
        /// </summary>
        const int PixelDataTag = 0x7FE00010;

        static readonly string[] JPEGSyntaxes = { "1.2.840.10008.1.2.4.50", "1.2.840.10008.1.2.4.51", "1.2.840.10008.1.2.4.70" };
        static readonly string[] UncompressedSyntaxes = { "1.2.840.10008.1.2", "1.2.840.10008.1.2.1" };

        /// <summary>Throws when the object has no image that can be shown.</summary>
        public static Bitmap GetFirstFrame(DCXOBJ obj)
        {
            string transferSyntax = obj.TransferSyntax;
            DCXELM pixelData = obj.getElementByTag(PixelDataTag);
            if (Array.IndexOf(JPEGSyntaxes, transferSyntax) >= 0)
                return DecodeJPEG(pixelData.Fragments);
            if (Array.IndexOf(UncompressedSyntaxes, transferSyntax) < 0)
                throw new NotSupportedException("Transfer syntax " + transferSyntax + " is not supported");

            int rows = GetInt(obj, 0x00280010);
            int columns = GetInt(obj, 0x00280011);
            int bitsAllocated = GetInt(obj, 0x00280100);
            int samples = GetInt(obj, 0x00280002);
            string photometric = DCXFunctions.GetElementValueAsString(obj, 0x00280004, false).Trim();
            byte[] raw = pixelData.RawValue;
            // GetInt gives 0 for a missing Rows or Columns, so an object without either stops
            // here.
            if (rows <= 0 || columns <= 0 || raw == null)
                throw new InvalidDataException("No image size or pixel data");

            byte[] bgr;
            // Planar Configuration equal to 1 means the frame holds all red bytes, then all green
            // bytes, then all blue bytes.
            if (samples == 3 && bitsAllocated == 8 && photometric == "RGB")
                bgr = RGBToBGR(raw, rows * columns, GetInt(obj, 0x00280006) == 1);
            else if (samples == 1 && (bitsAllocated == 8 || bitsAllocated == 16) && photometric.StartsWith("MONOCHROME"))
                bgr = MonochromeToBGR(obj, raw, rows * columns, bitsAllocated, photometric == "MONOCHROME1");
            else
                throw new NotSupportedException(photometric + " with " + samples + " samples of " + bitsAllocated + " bits is not supported");
            return ToBitmap(bgr, columns, rows);
        }

        /// <summary>The fragments after the offset table up to the first one that ends the JPEG stream.</summary>
        static Bitmap DecodeJPEG(List<byte[]> fragments)
        {
            MemoryStream frame = new MemoryStream();
            // Fragment 0 is the Basic Offset Table, so the loop starts at 1. Stopping at the first
            // fragment that ends the JPEG stream keeps only the first frame when several frames
            // are encapsulated.
            for (int i = 1; i < fragments.Count; i++)
            {
                frame.Write(fragments[i], 0, fragments[i].Length);
                if (EndsWithEOI(fragments[i]))
                    break;
            }
            frame.Position = 0;
            // new Bitmap copies the decoded pixels, so the result stays usable after the Image is
            // disposed.
            using (Image image = Image.FromStream(frame))
                return new Bitmap(image);
        }

        /// <summary>A fragment may carry one padding byte after the end-of-image marker.</summary>
        static bool EndsWithEOI(byte[] fragment)
        {
            int end = fragment.Length;
            // For a fragment ending FF D9 00, the zero pad is skipped and the marker check then
            // sees FF D9.
            if (end > 0 && fragment[end - 1] == 0)
                end--;
            return end >= 2 && fragment[end - 2] == 0xFF && fragment[end - 1] == 0xD9;
        }

        static byte[] RGBToBGR(byte[] raw, int pixels, bool planar)
        {
            if (raw.Length < pixels * 3)
                throw new InvalidDataException("Pixel data is shorter than the image");
            byte[] bgr = new byte[pixels * 3];
            for (int i = 0; i < pixels; i++)
            {
                for (int c = 0; c < 3; c++)
                    bgr[i * 3 + 2 - c] = planar ? raw[c * pixels + i] : raw[i * 3 + c];
            }
            return bgr;
        }

        /// <summary>Rescaled values mapped by WindowCenter/Width, or by the frame's min/max without them.</summary>
        static byte[] MonochromeToBGR(DCXOBJ obj, byte[] raw, int pixels, int bitsAllocated, bool inverted)
        {
            if (raw.Length < pixels * bitsAllocated / 8)
                throw new InvalidDataException("Pixel data is shorter than the image");
            int bitsStored = GetInt(obj, 0x00280101);
            bool signed = GetInt(obj, 0x00280103) == 1;
            double slope = GetDouble(obj, 0x00281053, 1);
            double intercept = GetDouble(obj, 0x00281052, 0);
            // With 12 of 16 bits stored the mask is 0x0FFF and clears the top four bits; it is
            // applied only to unsigned 16-bit samples.
            int mask = bitsStored > 0 && bitsStored < bitsAllocated ? (1 << bitsStored) - 1 : (1 << bitsAllocated) - 1;

            double[] values = new double[pixels];
            double min = double.MaxValue, max = double.MinValue;
            for (int i = 0; i < pixels; i++)
            {
                int v;
                if (bitsAllocated == 8)
                    v = signed ? (sbyte)raw[i] : raw[i];
                else
                    v = signed ? BitConverter.ToInt16(raw, i * 2) : BitConverter.ToUInt16(raw, i * 2) & mask;
                // Rescale maps the stored value to output units; with slope 1 and intercept -1024,
                // a stored 1024 becomes 0.
                values[i] = v * slope + intercept;
                min = Math.Min(min, values[i]);
                max = Math.Max(max, values[i]);
            }

            double width = GetDouble(obj, 0x00281051, 0);
            // A Window Width above 0 replaces the frame's own min and max; center 40 with width
            // 400 gives -160 to 240.
            if (width > 0)
            {
                double center = GetDouble(obj, 0x00281050, 0);
                min = center - width / 2;
                max = center + width / 2;
            }
            // In a flat image min equals max, so range becomes 1 and every pixel maps to 0.
            double range = max > min ? max - min : 1;

            byte[] bgr = new byte[pixels * 3];
            for (int i = 0; i < pixels; i++)
            {
                double gray = (values[i] - min) * 255 / range;
                // The value is clamped to 0..255 before the cast, which truncates. A value of 40
                // in the window above gives 200*255/400 = 127.5, which becomes 127.
                byte g = (byte)Math.Max(0, Math.Min(255, gray));
                if (inverted)
                    g = (byte)(255 - g);
                bgr[i * 3] = bgr[i * 3 + 1] = bgr[i * 3 + 2] = g;
            }
            return bgr;
        }

        static Bitmap ToBitmap(byte[] bgr, int columns, int rows)
        {
            Bitmap bitmap = new Bitmap(columns, rows, PixelFormat.Format24bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, columns, rows), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            // Each row is copied on its own because Stride is padded to a multiple of four bytes;
            // 5 columns hold 15 data bytes in a 16-byte stride.
            for (int y = 0; y < rows; y++)
                Marshal.Copy(bgr, y * columns * 3, data.Scan0 + y * data.Stride, columns * 3);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        /// <summary>The first of a multi-valued number; 0 when missing.</summary>
        static int GetInt(DCXOBJ obj, int tag)
        {
            return (int)GetDouble(obj, tag, 0);
        }

        static double GetDouble(DCXOBJ obj, int tag, double missing)
        {
            // Multi-valued attributes are separated by backslashes, so "40\80" reads as 40; GetInt
            // then truncates, turning "12.7" into 12.
            string text = DCXFunctions.GetElementValueAsString(obj, tag, false).Split('\\')[0].Trim();
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : missing;
        }
    }
}
