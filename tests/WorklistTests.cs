/*
 * Tests the worklist form, the MWQuery class and the echo sender against local DICOM servers, and
 * the date-range builder offline. Each test that talks to a server calls TestSetup.Start first.
 * The form test clicks its buttons and then waits on a private task field through reflection. The
 * failure tests connect to a port from ClosedPort, where nothing listens.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using Xunit;

namespace MODALIZER.Tests
{
    /// <summary>
    /// Worklist query and C-ECHO against the servers .ci/run starts: storescp (STORESCP on 11112)
    /// and wlmscpfs (WLMSCPFS on 11113) serving tests/data/worklist.
    /// </summary>
    public class WorklistTests
    {
        [Fact]
        public void WorklistFormListsTheEntriesAndTheAdvancedFilterNarrows()
        {
            TestSetup.Start();
            // Disposing the form at the end of the using block stops the test from leaving it
            // open.
            using (var form = new ModalityWorkListForm(null))
            {
                // Load runs the query without the advanced filter; a search while it runs lists
                // only its own entries.
                form.Show();
                // Clicking starts the query without waiting for it, so every click is followed by
                // WaitForQuery before the grid is read.
                Find<Button>(form, "btnRunQuery").PerformClick();
                List<MWQueryEntry> rows = WaitForQuery(form);
                Assert.True(rows.Count >= 3);
                MWQueryEntry doe = rows.Single(r => r.PatientID == "PID001");
                Assert.Equal("Doe", doe.LastName);
                Assert.Equal("John", doe.FirstName);
                // Date and time come back in DICOM form, YYYYMMDD and HHMMSS, compared as plain
                // strings.
                Assert.Equal("20240115", doe.OriginalProcedureStartDate);
                Assert.Equal("093000", doe.OriginalProcedureStartTime);
                Assert.Equal("CR", doe.Modality);
                Assert.Equal("RP1001", doe.RequestedProcedureID);

                // Patient name (a prefix) and the from/to dates narrow to one entry each.
                Find<TextBox>(form, "PatNameEdit").Text = "Mil";
                Find<Button>(form, "btnRunQuery").PerformClick();
                Assert.Equal(new[] { "PID003" }, WaitForQuery(form).Select(r => r.PatientID));

                // Clearing removes the "Mil" name filter, so only the date range below narrows the
                // next query.
                Find<Button>(form, "btnClearQuery").PerformClick();
                Find<CheckBox>(form, "checkDateFrom").Checked = true;
                Find<DateTimePicker>(form, "dateStartDate").Value = new DateTime(2024, 2, 1);
                Find<CheckBox>(form, "checkDateTo").Checked = true;
                // With both boxes checked the query covers 1 to 29 February 2024, which only
                // PID002 falls into.
                Find<DateTimePicker>(form, "dateEndDate").Value = new DateTime(2024, 2, 29);
                Find<Button>(form, "btnRunQuery").PerformClick();
                Assert.Equal(new[] { "PID002" }, WaitForQuery(form).Select(r => r.PatientID));
            }
        }

        [Fact]
        public void UnicodeQueryReadsANameTheServerSendsWithoutItsCharacterSet()
        {
            TestSetup.Start();
            var query = new MWQuery("", "", "", true, "", "", false, false, "MODALIZER", "PID004", "", "", "", true);
            var names = new List<string>();
            // A null entry marks an error report, so the list gets either a patient name or the
            // error text.
            query.MWQueryResultUpdatingHookHandler += (entry, cancel, error) => names.Add(entry == null ? error : entry.PatientName);
            query.Run(30, "MODALIZER", "WLMSCPFS", "localhost", 11113, "LastWorklistQuery1.log", false, new DicomSecurity());
            // A single exact name shows there was one callback, with no error and the Cyrillic
            // text decoded correctly.
            Assert.Equal(new[] { "Петров^Пётр" }, names);
        }

        [Fact]
        public void QueryReportsTheReasonOnceWhenTheServerIsDown()
        {
            TestSetup.Start();
            var query = new MWQuery("", "", "", false, "", "", false, false, "MODALIZER", "", "", "", "", false);
            var calls = new List<Tuple<MWQueryEntry, string>>();
            query.MWQueryResultUpdatingHookHandler += (entry, cancel, error) => calls.Add(Tuple.Create(entry, error));
            // The short timeout of 5 keeps the failed connect quick.
            query.Run(5, "MODALIZER", "WLMSCPFS", "127.0.0.1", ClosedPort(), "LastWorklistQuery1.log", false, new DicomSecurity());
            // The failure comes back as one callback with a null entry, and it does not count as a
            // cancel.
            Assert.Single(calls);
            Assert.Null(calls[0].Item1);
            Assert.Contains("Can not connect", calls[0].Item2);
            Assert.False(query.WasCanceled());
        }

        [Fact]
        public void EchoSucceedsAgainstStorescpAndGivesTheReasonAgainstAClosedPort()
        {
            TestSetup.Start();
            var c = Program.config;
            // An empty string means success; the AE titles, host and port come from the program's
            // saved configuration.
            Assert.Equal("", Echo.SendEcho("LastEchoToStorageServer.log", c.GetStringValue("LocalAEEdit"), c.GetStringValue("TargetAEEdit"),
                c.GetStringValue("HostEdit"), c.GetUshortValue("PortEdit"), 10, false, Program._DicomSecurity, SecurityType.STORAGE));
            // The outcome is also written to the named log under GlobalObjects.PathToLogs.
            Assert.Contains("C-ECHO succeeded", File.ReadAllText(Path.Combine(GlobalObjects.PathToLogs, "LastEchoToStorageServer.log")));

            string error = Echo.SendEcho("LastEchoToStorageServer.log", "MODALIZER", "STORESCP", "127.0.0.1", ClosedPort(), 5, false,
                Program._DicomSecurity, SecurityType.STORAGE);
            Assert.StartsWith("Can not connect to 127.0.0.1:", error);
        }

        [Fact]
        public void DateRangeHasOpenEndsAndAnExactForm()
        {
            var from = new DateTime(2024, 2, 1, 10, 20, 30);
            var to = new DateTime(2024, 2, 29);
            // A false first flag builds a range, and the last flag true keeps only dates, so
            // from's 10:20:30 is dropped. Each side appears only if its own flag is set, and with
            // neither set the result is empty.
            Assert.Equal("20240201-20240229", DCXFunctions.BuildDateTimeRange(false, to, true, from, true, to, true));
            Assert.Equal("20240201-", DCXFunctions.BuildDateTimeRange(false, to, true, from, false, to, true));
            Assert.Equal("-20240229", DCXFunctions.BuildDateTimeRange(false, to, false, from, true, to, true));
            Assert.Equal("", DCXFunctions.BuildDateTimeRange(false, to, false, from, false, to, true));
            // A true first flag gives one value, not a range, and the last flag false keeps the
            // time: 2024-02-01 10:20:30 becomes 20240201102030.
            Assert.Equal("20240201102030", DCXFunctions.BuildDateTimeRange(true, from, true, from, true, to, false));
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; a name with no match throws on the [0] index.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Pumps messages until the form's query has ended; the grid's entries.</summary>
        static List<MWQueryEntry> WaitForQuery(ModalityWorkListForm form)
        {
            // When this private field is null, the form's query is taken to have ended.
            FieldInfo task = typeof(ModalityWorkListForm).GetField("_queryTask", BindingFlags.NonPublic | BindingFlags.Instance);
            TestSetup.WaitFor(() => task.GetValue(form) == null, 20);
            // If the wait runs out, this assert fails the test.
            Assert.Null(task.GetValue(form));
            // A null DataSource, or one that is not this list type, yields an empty list.
            return (Find<DataGridView>(form, "dgvRP").DataSource as List<MWQueryEntry>) ?? new List<MWQueryEntry>();
        }

        static ushort ClosedPort()
        {
            // Port 0 lets the OS pick a free loopback port; stopping right after leaves it with no
            // listener.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            ushort port = (ushort)((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
