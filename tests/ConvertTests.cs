/*
 * Tests that turn pictures, a PDF and a video into DICOM files and check the files that come out.
 * Most tests fill a ScheduledProcedure from NewProcedure or NewInfo, add media through
 * MediaFactory and run DICOMFileWriter.WriteDICOMFiles into a scratch folder. They then reopen
 * each written file with Open and read single elements through Value. The first and third tests go
 * through the forms and call TestSetup.Start first; the others call the writer directly. Global
 * state (Program.config, GlobalObjects.CurrentProcedure) is set by each test before it is used.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMIZERInterfaces;
using rzdcxLib;
using Xunit;

namespace MODALIZER.Tests
{
    public class ConvertTests
    {
        /// <summary>
        /// Runs the convert page end to end with multi-frame, templates and sending to PACS
        /// switched off and the EXAP application setting emptied, so the output must be one JPEG
        /// baseline file (1.2.840.10008.1.2.4.50) in the local archive under the study UID.
        /// </summary>
        [Fact]
        public void ConvertFormRunsTheBuiltInEXAPAndCompletesTheProcedure()
        {
            TestSetup.Start();
            Program.config.ResetOneSettingValue("EXAPApplication", "");
            Program.config.ResetOneSettingValue("SharedFolder", TestSetup.Scratch("EXAPShared"));
            Program.config.ResetOneBooleanSettingValue("multiFrame", false);
            Program.config.ResetOneBooleanSettingValue("UseTemplate", false);
            Program.config.ResetOneBooleanSettingValue("SendToPACS", false);
            ProcedureInfo pi = NewInfo("DOE^JANE");
            GlobalObjects.CurrentProcedure = new ScheduledProcedure(pi, false, new NetConnectionInfo(), new DicomSecurity(), false);

            using (StartForm start = new StartForm())
            {
                start.Show();
                start.OpenConvertForm();
                Control completed = start.Controls.Find("btnSelectFiles", true)[0];
                // btnSelectFiles becoming visible is what marks the conversion as done; 60 is the
                // limit handed to WaitFor.
                TestSetup.WaitFor(() => completed.Visible, 60);
                Assert.True(completed.Visible);

                string dcm = Assert.Single(Directory.GetFiles(pi.OutputPath, "*.dcm", SearchOption.AllDirectories));
                Assert.Equal(Path.Combine(Program.GetLocalArchivePath(), pi.StudyInstanceUID), pi.OutputPath);
                DCXOBJClass obj = Open(dcm);
                Assert.Equal("DOE^JANE", Value(obj, 0x00100010));
                Assert.Equal("P-1", Value(obj, 0x00100020));
                Assert.Equal("ACC-1", Value(obj, 0x00080050));
                Assert.Equal("1.2.840.10008.1.2.4.50", obj.TransferSyntax);

                // The folder is read before the click, because completing the procedure is what
                // deletes it.
                string taken = GlobalObjects.TakenImageFolders[GlobalObjects.TakenImageFolders.Count - 1];
                ((Button)completed).PerformClick();
                Assert.False(Directory.Exists(taken));
                Assert.Equal(ProcedureState.Finished, GlobalObjects.CurrentProcedure.MyState);
                Assert.Contains(new DAL().GetAllStudies(), s => s.Study_Instance_UID == pi.StudyInstanceUID && s.AccessionNumber == "ACC-1");
            }
        }

        /// <summary>
        /// Two 64x48 frames, then a third of another size, through the writer with no form.
        /// </summary>
        [Fact]
        public void MultiFrameNeedsImagesOfOneSize()
        {
            string input = TestSetup.Scratch("MultiFrameIn");
            ScheduledProcedure sp = NewProcedure("DOE^JOHN", false);
            sp.AddMedia(MediaFactory.CreateFromFile(MakeImage(input, "a.jpg", 64, 48, ImageFormat.Jpeg), false));
            sp.AddMedia(MediaFactory.CreateFromFile(MakeImage(input, "b.png", 64, 48, ImageFormat.Png), false));
            ConversionParameters p = Parameters(TestSetup.Scratch("MultiFrameOut"));
            p.isMultiframe = true;
            List<int> progress = new List<int>();

            DICOMFileWriter.WriteDICOMFiles(sp, p, v => progress.Add(v));

            // A PNG among the frames makes every frame uncompressed RGB.
            DCXOBJClass obj = Open(Assert.Single(Directory.GetFiles(p.outputFolder, "*.dcm", SearchOption.AllDirectories)));
            Assert.Equal("2", Value(obj, 0x00280008));
            Assert.Equal("RGB", Value(obj, 0x00280004));
            // Two frames of 64 by 48 pixels at 3 bytes each give 64 * 48 * 3 * 2 = 18432 bytes of
            // pixel data.
            Assert.Equal(64 * 48 * 3 * 2, obj.getElementByTag(0x7FE00010).RawValue.Length);
            // Two images yield the three progress values 1, 2 and 3.
            Assert.Equal(new[] { 1, 2, 3 }, progress);

            // The same procedure and parameters are reused, so the failing run holds a 32x48 BMP
            // beside the two 64x48 images.
            sp.AddMedia(MediaFactory.CreateFromFile(MakeImage(input, "c.bmp", 32, 48, ImageFormat.Bmp), false));
            Exception ex = Assert.ThrowsAny<Exception>(() => DICOMFileWriter.WriteDICOMFiles(sp, p, v => { }));
            Assert.Contains("For multi-frame all images must be the same size", ex.Message);
        }

        /// <summary>
        /// Writes one image, one PDF and one video with a shared template, an image template and
        /// UTF-8 text, then checks each object by its SOP class.
        /// </summary>
        [Fact]
        public void PdfAndVideoGetTheirObjectsWithTemplatesAndUnicode()
        {
            TestSetup.Start();
            string input = TestSetup.Scratch("MixedIn");
            string pdf = Path.Combine(input, "report.pdf");
            // This text is 15 bytes long, an odd count, which the padding assert below depends on.
            File.WriteAllText(pdf, "%PDF-1.1\n%%EOF\n");
            // 23 minutes and 20 seconds at 25 fps: 35000 frames, more than a short holds.
            string video = Path.Combine(input, "clip.mp4");
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                "-v error -f lavfi -i color=c=steelblue:size=64x48:rate=25 -t 1400 -pix_fmt yuv420p -c:v libx264 -preset ultrafast \"" + video + "\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            Assert.Equal(0, ffmpeg.ExitCode);

            ScheduledProcedure sp = NewProcedure("ИВАНОВ^ИВАН", true);
            sp.AddMedia(MediaFactory.CreateFromFile(MakeImage(input, "a.jpg", 64, 48, ImageFormat.Jpeg), true));
            sp.AddMedia(MediaFactory.CreateFromFile(pdf, true));
            // The convert page reads the video's properties with the media player.
            GlobalObjects.CurrentProcedure = sp;
            using (ConvertForm convert = new ConvertForm(null))
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // The private CreateMediaPlayer is invoked before AddFileToList, which reads the
                // video's properties with the player.
                typeof(ConvertForm).GetMethod("CreateMediaPlayer", flags).Invoke(convert, null);
                typeof(ConvertForm).GetMethod("AddFileToList", flags).Invoke(convert, new object[] { video });
            }

            ConversionParameters p = Parameters(TestSetup.Scratch("MixedOut"));
            p.useUnicode = true;
            p.useTemplate = true;
            p.templatePath = MakeTemplate(input, "common.dcm", "COMMON STATION");
            p.imageTemplatePath = MakeTemplate(input, "image.dcm", "IMAGE STATION");
            DICOMFileWriter.WriteDICOMFiles(sp, p, v => { });

            Assert.Equal(3, sp.GetProcedureInfo().NumOfSeries);
            Dictionary<string, DCXOBJClass> bySOPClass = new Dictionary<string, DCXOBJClass>();
            foreach (string f in Directory.GetFiles(p.outputFolder, "*.dcm", SearchOption.AllDirectories))
            {
                DCXOBJClass o = Open(f);
                bySOPClass[Value(o, 0x00080016)] = o;
                // ISO_IR 192 is UTF-8, which the Cyrillic patient name needs to survive unchanged.
                Assert.Equal("ISO_IR 192", Value(o, 0x00080005));
                Assert.Equal("ИВАНОВ^ИВАН", Value(o, 0x00100010));
                Assert.Equal("Template Hospital", Value(o, 0x00080080));
                // The template stores (0018,0060) as the text "80"; each object must keep it with
                // the DS value representation.
                Assert.Equal("DS", o.getElementByTag(0x00180060).VR);
            }
            // Only the secondary capture image takes the station name from the image template; the
            // PDF below keeps the one from the common template.
            Assert.Equal("IMAGE STATION", Value(bySOPClass["1.2.840.10008.5.1.4.1.1.7"], 0x00081010));

            DCXOBJClass pdfObj = bySOPClass["1.2.840.10008.5.1.4.1.1.104.1"];
            Assert.Equal("COMMON STATION", Value(pdfObj, 0x00081010));
            // The odd-length document is padded; its length is kept in (0042,0015).
            Assert.Equal("%PDF-1.1\n%%EOF\n\0", System.Text.Encoding.ASCII.GetString(pdfObj.getElementByTag(0x00420011).RawValue));
            Assert.Equal("15", Value(pdfObj, 0x00420015));

            DCXOBJClass videoObj = bySOPClass["1.2.840.10008.5.1.4.1.1.77.1.4.1"];
            // 1.2.840.10008.1.2.4.102 is MPEG-4 AVC/H.264 High Profile, so the video stream goes
            // in encapsulated as it is.
            Assert.Equal("1.2.840.10008.1.2.4.102", videoObj.TransferSyntax);
            Assert.Equal("35000", Value(videoObj, 0x00280008));
            // 40 ms per frame follows from 25 fps: 1000 / 25 = 40.
            Assert.Equal("40", Value(videoObj, 0x00181063));
            // The stream is the second fragment of the pixel data, its length rounded up to even:
            // a 1001-byte file gives (1001 + 1) & ~1 = 1002.
            Assert.Equal((File.ReadAllBytes(video).Length + 1) & ~1, videoObj.getElementByTag(0x7FE00010).Fragments[1].Length);
        }

        [Fact]
        public void MediaFactoryRefusesAFileItCannotConvert()
        {
            // MediaFactory rejects the .txt file with an ArgumentException; the file does not need
            // to exist for this.
            Assert.Throws<ArgumentException>(() => MediaFactory.CreateFromFile("x.txt", false));
        }

        /// <summary>FileThumbnailControl, which no screen creates: an image tile keeps the aspect ratio.</summary>
        [Fact]
        public void FileThumbnailControlShowsAnImageOrThePdfLogo()
        {
            string input = TestSetup.Scratch("ThumbIn");
            ImageMedia im = (ImageMedia)MediaFactory.CreateFromFile(MakeImage(input, "wide.png", 512, 256, ImageFormat.Png), false);
            using (FileThumbnailControl tile = new FileThumbnailControl(im, null, null, null))
                Assert.Equal(new Size(112, 56), tile.GetThumbnailImage().Size);

            // The PDF path is never written, so the tile has to draw its picture without reading
            // the file.
            FileMedia pdf = new FileMedia { Type = MediaTypes.Pdf, Path = Path.Combine(input, "x.pdf") };
            using (FileThumbnailControl tile = new FileThumbnailControl(pdf, null, null, null))
                Assert.NotNull(tile.GetThumbnailImage());
        }

        /// <summary>
        /// Fixed patient ID P-1 and accession ACC-1 with modality XC; only the study UID is new on
        /// each call, so tests can find their own study.
        /// </summary>
        static ProcedureInfo NewInfo(string name)
        {
            ProcedureInfo pi = new ProcedureInfo();
            pi.PatientInfo.Patient_Name = name;
            pi.PatientInfo.Patient_ID = "P-1";
            pi.AccNo = "ACC-1";
            pi.StudyInstanceUID = new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_STUDY);
            pi.Modality = "XC";
            return pi;
        }

        /// <summary>
        /// The last argument decides whether the procedure uses Unicode; the third test passes true
        /// for its Cyrillic name.
        /// </summary>
        static ScheduledProcedure NewProcedure(string name, bool unicode)
        {
            return new ScheduledProcedure(NewInfo(name), false, new NetConnectionInfo(), new DicomSecurity(), unicode);
        }

        static ConversionParameters Parameters(string output)
        {
            ConversionParameters p = new ConversionParameters();
            p.outputFolder = output;
            return p;
        }

        /// <summary>
        /// Draws a plain SteelBlue bitmap of the given size and saves it in the given format, so
        /// the tests can set the size and type of each input image.
        /// </summary>
        static string MakeImage(string folder, string name, int width, int height, ImageFormat format)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.SteelBlue);
                bmp.Save(path, format);
            }
            return path;
        }

        /// <summary>
        /// The template's SOP class is secondary capture, the class the third test's image object
        /// gets; the hospital, station and (0018,0060) values are what that test looks for in the
        /// output.
        /// </summary>
        static string MakeTemplate(string folder, string name, string station)
        {
            DCXOBJClass t = new DCXOBJClass();
            t.SetString(0x00080016, "1.2.840.10008.5.1.4.1.1.7");
            t.SetString(0x00080018, new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
            t.SetString(0x00080080, "Template Hospital");
            t.SetString(0x00081010, station);
            t.SetString(0x00180060, "80");
            string path = Path.Combine(folder, name);
            t.saveFile(path);
            return path;
        }

        static DCXOBJClass Open(string path)
        {
            DCXOBJClass obj = new DCXOBJClass();
            obj.openFile(path);
            return obj;
        }

        static string Value(DCXOBJClass obj, int tag)
        {
            return obj.getElementByTag(tag).Value;
        }
    }
}
