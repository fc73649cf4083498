/*
 * Sends studies to the storage server, asks for storage commitment and reports MPPS, against the
 * servers the class summary names. Each test configures the program's shared settings before it
 * runs. The constructor calls TestSetup.Start, and Dispose puts the changed settings back.
 * WriteStudy converts a blank JPEG into a study in the archive and the database, the state the
 * main window's AfterConvert expects. ShownMessage runs a job on a fresh StartForm and reports the
 * first modal dialog. Status and MppsLog read the outcome back from the database and from the MPPS
 * log file.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMIZERInterfaces;
using rzdcxLib;
using Xunit;

namespace MODALIZER.Tests
{
    /// <summary>
    /// Sending to the PACS, storage commitment and MPPS against the servers .ci/run starts: storescp,
    /// and in front of it the MppsScp stand-in on 11130, which serves MPPS and storage commitment
    /// (for the files storescp holds) and passes storage on to storescp.
    /// </summary>
    public class SendTests : IDisposable
    {
        /// <summary>
        /// One port serves MPPS and storage commitment and passes storage on to storescp, so
        /// storage, commitment and the worklist can all point here.
        /// </summary>
        const ushort MppsScpPort = 11130;

        public SendTests()
        {
            TestSetup.Start();
        }

        /// <summary>Back to the defaults the other tests expect.</summary>
        public void Dispose()
        {
            // xUnit calls Dispose after each test, so a test that changed ports or switches still
            // leaves the defaults for the next one.
            Program.config.ResetOneSettingValue("PortEdit", "11112");
            Program.config.ResetOneBooleanSettingValue("SendToPACS", false);
            Program.config.ResetOneBooleanSettingValue("Commit", false);
            Program.config.ResetOneSettingValue("MWPortEdit", "11113");
            Program.config.ResetOneBooleanSettingValue("AutomaticMPPS", false);
        }

        /// <summary>
        /// The whole procedure is driven through the GUI, from the worklist button to the
        /// completion button. It checks three places: the stored and committed status, the MPPS
        /// N-CREATE and N-SET responses in the MPPS log, and the StudyStored and StudyCommited
        /// events in MODALIZER.log.
        /// </summary>
        [Fact]
        public void ProcedureStartedByDoubleClickOnAWorklistRowIsStoredCommittedAndReportedByPlainMpps()
        {
            Configure(MppsScpPort, true);
            // The EXAP application is looked up beside the test assembly. CodeBase is a URI, so
            // its LocalPath gives the file path.
            Program.config.ResetOneSettingValue("EXAPApplication", Path.Combine(Path.GetDirectoryName(new Uri(typeof(SendTests).Assembly.CodeBase).LocalPath), "BuiltInEXAP.exe"));
            Program.config.ResetOneSettingValue("SharedFolder", TestSetup.Scratch("SendShared"));
            // Worklist and MPPS through MppsScp, "Secure network" off; the worklist Echo in Settings
            // has kept the worklist link's TLS settings all the same.
            Program.config.ResetOneSettingValue("MWPortEdit", MppsScpPort.ToString());
            Program.config.ResetOneBooleanSettingValue("AutomaticMPPS", true);
            // The worklist security goes to the MppsScp port with no TLS settings. The later check
            // that "TLS" is absent from the MPPS log shows MPPS did not use TLS.
            Program._DicomSecurity.SetClientSecurity(SecurityType.MWL, "WLMSCPFS", "localhost", MppsScpPort.ToString(), "", 0, "", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

            string message = ShownMessage(start =>
            {
                start.Show();
                ((Button)start.Controls.Find("btnWorklist", true)[0]).PerformClick();
                DataGridView grid = (DataGridView)start.Controls.Find("dgvRP", true)[0];
                // The worklist fills in the background, so the row is looked up again on every
                // poll until patient PID001 appears.
                Func<DataGridViewRow> doe = () => grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => ((MWQueryEntry)r.DataBoundItem).PatientID == "PID001");
                TestSetup.WaitFor(() => doe() != null, 60);
                grid.CurrentCell = doe().Cells[0];
                // The grid goes on after its double-click opened the convert page.
                typeof(DataGridView).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
                Assert.Contains("Received N-CREATE-RSP (to 1, status 0x0000)", MppsLog());
                // "Procedure completed" is the designer's btnSelectFiles.
                Control done = start.Controls.Find("btnSelectFiles", true)[0];
                // The completion button shows only after the conversion, so the test waits up to
                // 60 seconds for it.
                TestSetup.WaitFor(() => done.Visible, 60);
                ((Button)done).PerformClick();
            });

            // No modal dialog appeared during the whole run, so no error was reported to the user.
            Assert.Null(message);
            ProcedureInfo pi = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            Assert.Equal("PID001", pi.PatientInfo.Patient_ID);
            Assert.Equal("Committed", Status(pi));
            Assert.Contains("Received N-SET-RSP (to 1, status 0x0000)", MppsLog());
            Assert.DoesNotContain("TLS", MppsLog());
            // Only log lines naming this study's UID are kept, so events from other tests' studies
            // cannot match.
            string[] events = File.ReadAllLines(Path.Combine(GlobalObjects.PathToLogs, "MODALIZER.log")).Where(l => l.Contains(pi.StudyInstanceUID)).ToArray();
            Assert.Contains(events, l => l.Contains("[6 StudyStored]"));
            Assert.Contains(events, l => l.Contains("[7 StudyCommited]"));
        }

        [Fact]
        public void StudyStaysNewAndTheUserSeesWhyWhenTheStorageServerIsDown()
        {
            // ClosedPort gives a port nothing listens on, so the send fails to connect while
            // commitment is still switched on.
            Configure(ClosedPort(), true);
            ProcedureInfo pi = WriteStudy();

            string message = ShownMessage(start => start.AfterConvert());

            // The message names the storage AE title and the connection failure. The study stays
            // New because nothing was stored.
            Assert.Contains("could not be sent to STORESCP", message);
            Assert.Contains("Can not connect to localhost:", message);
            Assert.Equal("New", Status(pi));
        }

        [Fact]
        public void InstanceThePacsDoesNotHoldIsNotCommitted()
        {
            ProcedureInfo pi = WriteStudy();
            // The study is sent straight through StudySender to the MppsScp port, which passes
            // storage on to storescp.
            SendStudyResult sent = StudySender.Send("LastSendToPACS.log", pi.OutputPath, "MODALIZER", "STORESCP", "localhost", MppsScpPort, 10, false, null, SecurityType.STORAGE);
            // A fresh instance UID under the Secondary Capture class is one the server has never
            // received.
            NetCommitItem notHeld = new NetCommitItem("1.2.840.10008.5.1.4.1.1.7", new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_INSTANCE));

            // The commitment request lists the stored instances plus the one the server does not
            // hold.
            NetCommitResult result = StudySender.Commit("LastCommit.log", sent.Stored.Concat(new[] { notHeld }).ToList(), "MODALIZER", "STORESCP", "localhost",
                MppsScpPort, 0, 10, false, null, SecurityType.STORAGE);

            // Committed keeps the order of the stored instances, and only the extra UID fails.
            Assert.Equal(sent.Stored.Select(i => i.SOPInstanceUID), result.Committed.Select(i => i.SOPInstanceUID));
            NetCommitItem failed = Assert.Single(result.Failed);
            Assert.Equal(notHeld.SOPInstanceUID, failed.SOPInstanceUID);
            // The failed instance comes back with failure reason 0x0112.
            Assert.Equal(0x0112, failed.FailureReason);
        }

        /// <summary>
        /// Template use and multi-frame output are turned off, so WriteStudy's conversion depends
        /// only on the media and the procedure info.
        /// </summary>
        static void Configure(ushort port, bool commit)
        {
            Program.config.ResetOneSettingValue("PortEdit", port.ToString());
            Program.config.ResetOneSettingValue("StorageTimeout", "10");
            Program.config.ResetOneBooleanSettingValue("SendToPACS", true);
            Program.config.ResetOneBooleanSettingValue("Commit", commit);
            Program.config.ResetOneBooleanSettingValue("multiFrame", false);
            Program.config.ResetOneBooleanSettingValue("UseTemplate", false);
        }

        static ProcedureInfo NewInfo()
        {
            ProcedureInfo pi = new ProcedureInfo();
            pi.PatientInfo.Patient_Name = "SEND^TEST";
            pi.PatientInfo.Patient_ID = "P-SEND";
            pi.AccNo = "ACC-SEND";
            // Each call gets a new study UID, so studies from separate tests never share a
            // database row.
            pi.StudyInstanceUID = new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_STUDY);
            pi.Modality = "XC";
            return pi;
        }

        /// <summary>A converted study in the archive and the database, as ConvertForm leaves it before AfterConvert.</summary>
        static ProcedureInfo WriteStudy()
        {
            // A blank 32 by 24 JPEG is enough media for the conversion.
            string image = Path.Combine(TestSetup.Scratch("SendIn"), "a.jpg");
            using (Bitmap bmp = new Bitmap(32, 24))
                bmp.Save(image, ImageFormat.Jpeg);
            ProcedureInfo pi = NewInfo();
            // The procedure is made current globally because AfterConvert and the writer work from
            // GlobalObjects.CurrentProcedure.
            GlobalObjects.CurrentProcedure = new ScheduledProcedure(pi, false, new NetConnectionInfo(), new DicomSecurity(), false);
            GlobalObjects.CurrentProcedure.AddMedia(MediaFactory.CreateFromFile(image, false));
            ConversionParameters p = new ConversionParameters();
            p.outputFolder = Program.GetLocalArchivePath();
            // The files go into the local archive folder, from which AfterConvert sends them. The
            // progress callback ignores its value.
            DICOMFileWriter.WriteDICOMFiles(GlobalObjects.CurrentProcedure, p, v => { });
            new DAL().InsertNewStudy(pi);
            return pi;
        }

        /// <summary>Runs the job on a main window; the first message it shows, or null.</summary>
        static string ShownMessage(Action<StartForm> job)
        {
            // The StartForm is disposed once the job returns, so each test gets a window of its
            // own.
            using (StartForm start = new StartForm())
                return TestSetup.ShownMessage(() => job(start));
        }

        static string Status(ProcedureInfo pi)
        {
            // Single fails unless exactly one row has this study UID.
            return new DAL().GetAllStudies().Single(s => s.Study_Instance_UID == pi.StudyInstanceUID).Status;
        }

        static string MppsLog()
        {
            return File.ReadAllText(Path.Combine(GlobalObjects.PathToLogs, "LastMPPS.log"));
        }

        /// <summary>
        /// Binding to port 0 lets the system choose a free loopback port. Stopping the listener
        /// leaves that port with nothing listening, so connections to it are refused.
        /// </summary>
        static ushort ClosedPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            ushort port = (ushort)((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
