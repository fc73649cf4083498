/*
 * Opens a folder in the DICOM viewer from the main window and checks what the viewer shows. It
 * covers the file list, the images drawn for a JPEG file and a 16-bit CT file, and the history
 * record the opening leaves. A second test checks when GlobalObjects.IsFromCD treats a path as
 * lying beside a DICOMDIR in the program's folder. NewImage sets the shared patient and study
 * attributes, and WriteJPEGFile and Write16BitFile add pixel data in two transfer syntaxes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMViewControlLibrary;
using DICOMViewerDAL;
using rzdcxLib;
using Xunit;

namespace MODALIZER.Tests
{
    public class ViewerTests
    {
        [Fact]
        public void OpenViewListsAFoldersFilesShowsTheirImagesAndRecordsThemInTheHistory()
        {
            TestSetup.Start();
            // A new HistoryHandler is installed so that OpenView records its history set through
            // it.
            Program._HistoryHandler = new HistoryHandler();
            string folder = TestSetup.Scratch("ViewerStudy");
            Directory.CreateDirectory(Path.Combine(folder, "series"));
            WriteJPEGFile(Path.Combine(folder, "jpeg.dcm"));
            Write16BitFile(Path.Combine(folder, "series", "ct.dcm"));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not DICOM");

            using (StartForm start = new StartForm())
            {
                start.Show();
                // The viewer opens as a form owned by the start window, and Last picks the one
                // just opened.
                start.OpenView(new string[] { folder }, true, false, null);
                DICOMViewerForm viewer = start.OwnedForms.OfType<DICOMViewerForm>().Last();
                ListView files = (ListView)viewer.Controls.Find("lvFiles", true)[0];
                PictureBox picture = (PictureBox)viewer.Controls.Find("picImage", true)[0];
                Dictionary<string, ListViewItem> rows = files.Items.Cast<ListViewItem>().ToDictionary(r => r.Text);
                Assert.Equal(3, rows.Count);
                // The text file still gets a row, marked Unreadable in its ninth column.
                Assert.Equal(DICOMViewerForm.Unreadable, rows["notes.txt"].SubItems[8].Text);
                // The row columns follow the attributes from NewImage: name, patient ID, study
                // date, study description, modality, series number 1, instance number 2 and the
                // Readable mark.
                Assert.Equal(new[] { "jpeg.dcm", "DOE^JANE", "P1", "20240102", "Head", "XC", "1", "2", DICOMViewerForm.Readable },
                    rows["jpeg.dcm"].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());

                rows["jpeg.dcm"].Selected = true;
                // Selecting the JPEG row decodes its 64 by 48 frame.
                Assert.Equal(new Size(64, 48), picture.Image.Size);
                rows["ct.dcm"].Selected = true;
                // WindowCenter 100 / Width 200 over rescaled values: -1000 is black, 100 mid-grey, 1000 white.
                Bitmap ct = (Bitmap)picture.Image;
                Assert.Equal(new Size(3, 1), ct.Size);
                // The stored values 24, 1124 and 2024, with the -1024 intercept, become -1000, 100
                // and 1000. The window from 0 to 200 then maps them to 0, 127 and 255.
                Assert.Equal(new[] { 0, 127, 255 }, new[] { ct.GetPixel(0, 0).R, ct.GetPixel(1, 0).R, ct.GetPixel(2, 0).R }.Select(v => (int)v).ToArray());
                rows["notes.txt"].Selected = true;
                // An unreadable file clears the picture instead of keeping the last image.
                Assert.Null(picture.Image);

                // A dropped file opens in a viewer of its own.
                start.HandleDragDrop(new string[] { Path.Combine(folder, "notes.txt") });
                // Dropping a file opens a second viewer even though the file is not DICOM.
                Assert.Equal(2, start.OwnedForms.OfType<DICOMViewerForm>().Count());
            }

            // The opening is one set with an item per DICOM file, read back from the database.
            HistorySet set = new HistoryHandler().GetSets(HistoryPeriod.Today).Single(s => s.Path == folder);
            Assert.Equal(HistoryActionType.OpenFolder, set.ActionType);
            Assert.Equal(new[] { "ct.dcm", "jpeg.dcm" }, set.Items.Select(i => Path.GetFileName(i.Path)).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void AStartPathIsViewerOnlyWhenTheProgramsFolderHoldsADICOMDIRAndThePathLiesInIt()
        {
            // The trailing separator is trimmed so that exeDir + "2" names a sibling folder, not a
            // path inside exeDir.
            string exeDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string dicomdir = Path.Combine(exeDir, "DICOMDIR");
            // Before the DICOMDIR exists, even the program's own folder is not treated as coming
            // from a CD.
            Assert.False(GlobalObjects.IsFromCD(exeDir));
            File.WriteAllText(dicomdir, "");
            try
            {
                Assert.True(GlobalObjects.IsFromCD(exeDir));
                Assert.True(GlobalObjects.IsFromCD(Path.Combine(exeDir, "DICOM", "IM1")));
                // A folder whose name only starts with the program folder's name does not count as
                // lying inside it.
                Assert.False(GlobalObjects.IsFromCD(exeDir + "2"));
            }
            finally
            {
                // The DICOMDIR is deleted in finally, so later tests that look at the program
                // folder do not see it.
                File.Delete(dicomdir);
            }
        }

        static DCXOBJClass NewImage(string modality, string instanceNumber)
        {
            DCXOBJClass obj = new DCXOBJClass();
            // Every image is Secondary Capture with a new instance UID, so the two files never
            // share a SOP instance.
            obj.SetString(0x00080016, "1.2.840.10008.5.1.4.1.1.7");
            obj.SetString(0x00080018, new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_INSTANCE));
            obj.SetString(0x00100010, "DOE^JANE");
            obj.SetString(0x00100020, "P1");
            obj.SetString(0x00080020, "20240102");
            obj.SetString(0x00081030, "Head");
            obj.SetString(0x00080060, modality);
            obj.SetString(0x00200011, "1");
            obj.SetString(0x00200013, instanceNumber);
            return obj;
        }

        static void WriteJPEGFile(string path)
        {
            DCXOBJClass obj = NewImage("XC", "2");
            MemoryStream jpeg = new MemoryStream();
            using (Bitmap bitmap = new Bitmap(64, 48))
                bitmap.Save(jpeg, ImageFormat.Jpeg);
            DCXELMClass pixels = new DCXELMClass(0x7FE00010);
            // Encapsulated pixel data starts with an empty offset-table fragment, followed by the
            // whole JPEG stream as one frame.
            pixels.Fragments = new List<byte[]> { new byte[0], jpeg.ToArray() };
            obj.insertElement(pixels);
            obj.SetString(0x00280002, "3");
            obj.SetString(0x00280004, "YBR_FULL_422");
            obj.SetString(0x00280010, "48");
            obj.SetString(0x00280011, "64");
            obj.SetString(0x00280100, "8");
            // The JPEG Baseline transfer syntax tells readers to decode the fragment as a JPEG, so
            // the three samples and YBR_FULL_422 describe that stream.
            obj.TransferSyntax = "1.2.840.10008.1.2.4.50";
            obj.saveFile(path);
        }

        static void Write16BitFile(string path)
        {
            DCXOBJClass obj = NewImage("CT", "1");
            obj.SetString(0x00280002, "1");
            obj.SetString(0x00280004, "MONOCHROME2");
            obj.SetString(0x00280010, "1");
            obj.SetString(0x00280011, "3");
            obj.SetString(0x00280100, "16");
            obj.SetString(0x00280101, "12");
            obj.SetString(0x00280103, "0");
            obj.SetString(0x00281050, "100");
            obj.SetString(0x00281051, "200");
            // The rescale intercept -1024 and slope 1 turn stored values into the signed values
            // the window applies to.
            obj.SetString(0x00281052, "-1024");
            obj.SetString(0x00281053, "1");
            DCXELMClass pixels = new DCXELMClass(0x7FE00010);
            pixels.VR = "OW";
            // Three little-endian 16-bit values make one row of 3 pixels: 24 (0x0018), 1124
            // (0x0464) and 2024 (0x07E8).
            pixels.RawValue = new byte[] { 24, 0, 100, 4, 0xE8, 7 };
            obj.insertElement(pixels);
            // Implicit VR Little Endian stores the raw bytes as they stand, which is the byte
            // order the pixel values above assume.
            obj.TransferSyntax = "1.2.840.10008.1.2";
            obj.saveFile(path);
        }
    }
}
