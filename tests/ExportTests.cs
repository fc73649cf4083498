/*
 * Exports an archived study to a DICOMDIR folder, burns that folder and sends a study from the
 * main window's export choice. MakeImage writes images under study 9.1 in the archive layout, and
 * Export builds two series of it with the viewer setting on. The burn test drives EndOperationForm
 * through its private controls, read by reflection. It points the recorder at a scratch folder
 * through an environment variable. Message boxes and burn progress are captured by replacing
 * BurnWorker's message delegate and hooking its worker's ProgressChanged event.
 */
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DataBurning;
using DICOMIZER;
using Xunit;

namespace MODALIZER.Tests
{
    /// <summary>[export-burn]: export of an archived study to a DICOMDIR folder, and burning it.</summary>
    public class ExportTests
    {
        /// <summary>
        /// While this environment variable names a folder, the burn writes there as if it were the
        /// disc. When the variable is cleared, no recorder is offered.
        /// </summary>
        const string DiscVariable = "MODALIZER_DISC_FOLDER";

        /// <summary>An archived image made by dump2dcm, laid out as the archive keeps it.</summary>
        static void MakeImage(string archive, string series, string sop)
        {
            // Study 9.1 is fixed, so all of a test's images land in one study folder.
            string path = Path.Combine(archive, "9.1", series, sop + ".dcm");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path + ".txt", "(0008,0016) UI =SecondaryCaptureImageStorage\n(0008,0018) UI [" + sop + "]\n" +
                "(0008,0060) CS [OT]\n(0010,0010) PN [Doe^Jane]\n(0010,0020) LO [P9]\n(0020,000d) UI [9.1]\n" +
                "(0020,000e) UI [" + series + "]\n(0028,0002) US 1\n(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 1\n" +
                "(0028,0011) US 2\n(0028,0100) US 8\n(0028,0101) US 8\n(0028,0102) US 7\n(0028,0103) US 0\n(7fe0,0010) OB 00\\ff\n");
            // dump2dcm prints nothing on success, so empty standard output is asserted along with
            // the zero exit code.
            Assert.Equal("", TestSetup.Run("dump2dcm", "\"" + path + ".txt\" \"" + path + "\""));
            File.Delete(path + ".txt");
        }

        /// <summary>A study of two series exported with the viewer setting on.</summary>
        static string Export(string name)
        {
            TestSetup.Start();
            string archive = TestSetup.Scratch("Archive");
            MakeImage(archive, "9.1.1", "9.1.1.1");
            MakeImage(archive, "9.1.1", "9.1.1.2");
            MakeImage(archive, "9.1.2", "9.1.2.1");
            // CopyViewer is set before the export because ExportStudy decides from it whether the
            // viewer files are copied.
            Program.config.ResetOneBooleanSettingValue("CopyViewer", true);
            string folder = TestSetup.Scratch(name);
            // ExportStudy returns an empty string on success; any other text is its error.
            Assert.Equal("", DICOMDIRExport.ExportStudy("9.1", folder));
            return folder;
        }

        /// <summary>
        /// The DICOMDIR numbers studies, series and images from zero in order. Series 9.1.2 becomes
        /// SE000001, and the second image of 9.1.1 becomes IM000001.
        /// </summary>
        [Fact]
        public void ExportStudy_WritesDicomdirListingTheFilesAndCopiesTheViewer()
        {
            string folder = Export("Export");

            string dump = TestSetup.Run("dcmdump", "\"" + Path.Combine(folder, "DICOMDIR") + "\"");
            Assert.Contains(@"[DICOM\ST000000\SE000000\IM000000]", dump);
            Assert.Contains(@"[DICOM\ST000000\SE000000\IM000001]", dump);
            Assert.Contains(@"[DICOM\ST000000\SE000001\IM000000]", dump);
            foreach (string file in DICOMDIRExport.ViewerFiles)
                Assert.True(File.Exists(Path.Combine(folder, file)), file);
        }

        /// <summary>
        /// Reads a private instance field of a form by name. A wrong name makes GetField return
        /// null, and the read then throws.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Clicks Burn on the end screen of the export and waits for the burn to end; the status text.</summary>
        static string Burn(EndOperationForm form, bool cancel)
        {
            // Burn starts the burn. When cancel is set, a second click on the same button right
            // after the first stops it.
            Button btnBurn = Field<Button>(form, "btnBurn");
            btnBurn.PerformClick();
            // The same button cancels while burning.
            if (cancel)
                btnBurn.PerformClick();
            // WaitFor pumps messages so the worker's completion can reach the form. The assertion
            // below catches a burn still running after 30 seconds.
            TestSetup.WaitFor(() => !BurnWorker.IsBurning, 30);
            Assert.False(BurnWorker.IsBurning);
            return Field<Label>(form, "labelStatusText").Text;
        }

        [Fact]
        public void Burn_WritesTheDiscWithAutorun_CancelsAndFailsOnAWrittenDisc()
        {
            string folder = Export("BurnExport");
            string disc = TestSetup.Scratch("Disc");
            // The variable must be set before the form is created, since the form's constructor
            // decides whether the burn controls are usable.
            Environment.SetEnvironmentVariable(DiscVariable, disc);
            try
            {
                using (EndOperationForm form = new EndOperationForm(folder, null, true, false, ""))
                {
                    form.Show();
                    List<string> messages = new List<string>();
                    // Message boxes go into a list instead of on screen, so the later assertions
                    // can count them.
                    BurnWorker.ShowMessageDel = (text, caption) => messages.Add(text);
                    List<string> progress = new List<string>();
                    // Each progress event is turned into its status text the way the form would
                    // show it, so the final steps can be checked.
                    BurnWorker.backgroundBurnWorker.ProgressChanged += (s, e) => { int p; progress.Add(BurnWorker.OnProgressChanged(e, out p)); };

                    Assert.Equal("Finished Burning Disc!", Burn(form, false));
                    Assert.Contains("Writing ... 100%", progress);
                    // The last progress text is the finalizing step, which comes after writing
                    // reached 100%.
                    Assert.Equal("Finalizing ... 100%", progress.Last());
                    Assert.True(File.Exists(Path.Combine(disc, "Autorun.inf")));
                    Assert.True(File.Exists(Path.Combine(disc, "DICOMViewer.exe")));
                    Assert.True(File.Exists(Path.Combine(disc, "DICOM", "ST000000", "SE000001", "IM000000")));

                    // The disc is written now: a second burn fails and says why.
                    Assert.Equal("Error Burning Disc!", Burn(form, false));
                    Assert.Contains("No blank disc", Assert.Single(messages));

                    // Cancelled at its first progress step, a burn of a blank disc ends unburned.
                    Directory.Delete(disc, true);
                    Directory.CreateDirectory(disc);
                    Assert.Equal("Not burned", Burn(form, true));
                    Assert.Single(messages);
                }
                // Without a recorder the burn controls are off.
                Environment.SetEnvironmentVariable(DiscVariable, null);
                using (EndOperationForm form = new EndOperationForm(folder, null, true, false, ""))
                {
                    form.Show();
                    Assert.False(Field<Button>(form, "btnBurn").Enabled);
                    Assert.False(Field<ComboBox>(form, "devicesComboBox").Visible);
                }
            }
            finally
            {
                // Clearing the variable in finally keeps later tests from seeing a recorder even
                // if an assertion failed.
                Environment.SetEnvironmentVariable(DiscVariable, null);
            }
        }

        [Fact]
        public void OpenExport_SendChoiceStoresTheStudyOnTheStorageServer()
        {
            TestSetup.Start();
            string archive = TestSetup.Scratch("Archive");
            MakeImage(archive, "9.1.1", "9.1.1.1");
            // Storage goes to localhost:11112 without commitment, so a successful send alone sets
            // the status.
            Program.config.ResetOneSettingValue("HostEdit", "localhost");
            Program.config.ResetOneSettingValue("PortEdit", "11112");
            Program.config.ResetOneBooleanSettingValue("Commit", false);
            DAL dal = new DAL();
            // The study row is inserted directly, so OpenExport finds study 9.1 in the database.
            dal.InsertNewStudy(new DICOMCommon.ArchiveItem(-1, "P9", "Doe^Jane", "", "", "9.1", "", "", DateTime.Now, "", "", "", -1, "", 1, 1, "", "OT", ""));
            DICOMCommon.ArchiveItem item = dal.FindStudyByUID("9.1");

            // The choice is answered "No": send.
            using (StartForm start = new StartForm())
                TestSetup.ShownMessage(() => start.OpenExport(item), "No");

            // The status is read back from the database, so the send must have updated the stored
            // row.
            Assert.Equal(StudyStatus.Stored_Remotely.ToString(), dal.FindStudyByUID("9.1").Status);
        }
    }
}
