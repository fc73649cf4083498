using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMViewerDAL;
using Xunit;

namespace MODALIZER.Tests
{
    /// <summary>
    /// Runs the local archive page, DAL clean-up and HistoryHandler against the test database that
    /// TestSetup.Start sets up.
    /// </summary>
    public class ArchiveTests
    {
        static DAL EmptyArchive()
        {
            TestSetup.Start();
            DAL dal = new DAL();
            dal.ClearAll();
            return dal;
        }

        /// <summary>
        /// The study UID is built from id, so "PID2" gives "2.25.9.PID2". Ids must differ within a
        /// test, or the second insert is a duplicate. The date argument is the study date that the
        /// date filters compare.
        /// </summary>
        static ArchiveItem Study(string id, string name, string accession, string date)
        {
            return new ArchiveItem(-1, id, name, "F", "19700101", "2.25.9." + id,
                date, "", DateTime.Now, accession, "AE", "host", 104, "Hospital", 1, 3, "Chest", "CR", "CHEST");
        }

        /// <summary>The Local Archive page, short: a few studies take more than one page.</summary>
        static LocalArchive Open()
        {
            LocalArchive page = new LocalArchive("", null) { Height = 300 };
            page.Show();
            return page;
        }

        static T Find<T>(Control page, string name) where T : Control
        {
            // Searches nested controls too. A missing name throws on [0] instead of returning
            // null.
            return (T)page.Controls.Find(name, true)[0];
        }

        static string Shown(LocalArchive page)
        {
            // Comma-joined in grid order. An empty grid gives "".
            return string.Join(",", Find<DataGridView>(page, "dgv").Rows.Cast<DataGridViewRow>().Select(r => ((ArchiveItem)r.DataBoundItem).Patient_ID));
        }

        /// <summary>The Patient IDs of each page, through the pager's Next.</summary>
        static List<string> Pages(LocalArchive page)
        {
            // The count is the label's last word, so a label ending in " 3" gives 3.
            int count = int.Parse(Find<Label>(page, "lblPages").Text.Split(' ').Last());
            List<string> pages = new List<string> { Shown(page) };
            // Assumes the first page is showing, then presses Next count − 1 times.
            while (pages.Count < count)
            {
                Find<Button>(page, "btnNextPage").PerformClick();
                pages.Add(Shown(page));
            }
            return pages;
        }

        /// <summary>Clears the filter, sets the named text boxes ("txtPatientID=pid2") and check boxes, applies it.</summary>
        static string Filtered(LocalArchive page, params string[] fields)
        {
            Find<Button>(page, "btnClearFilter").PerformClick();
            // "name=value" fills a text box and a bare name checks a check box. Only the text
            // between the first and second '=' is used.
            foreach (string[] field in fields.Select(f => f.Split('=')))
            {
                if (field.Length > 1) Find<TextBox>(page, field[0]).Text = field[1];
                else Find<CheckBox>(page, field[0]).Checked = true;
            }
            Find<Button>(page, "btnQuery").PerformClick();
            return string.Join(",", Pages(page));
        }

        static string Folder(ArchiveItem study)
        {
            string folder = Path.Combine(Program.GetLocalArchivePath(), study.Study_Instance_UID);
            Directory.CreateDirectory(folder);
            // The empty file gives the folder content, so deleting or cleaning up the study must
            // remove a non-empty folder.
            File.WriteAllText(Path.Combine(folder, "1.dcm"), "");
            return folder;
        }

        // Values go in as @p0, @p1, ...
        static void Execute(string sql, params object[] values)
        {
            using (var conn = new SQLiteConnection("Data Source=" + GlobalObjects.DBPath))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        static string SqlDate(DateTime date)
        {
            // Sortable text, e.g. 20 Feb 2024 15:30 gives "2024-02-20 15:30:00.000".
            return date.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        static void ClearHistory()
        {
            TestSetup.Start();
            new DAL(); // creates the tables of a new scratch database
            Execute("DELETE FROM HISTORY");
            Execute("DELETE FROM HISTORY_SET");
        }

        static HistoryItem Item(int setId, string path)
        {
            return new HistoryItem(0, HistoryActionType.OpenFolder, DateTime.Now, path, setId, "PID", "DOE^JOHN", "M", "19700101",
                "2.25.1", "1", "20240101", "ACC", "CR", "1", "2.25.2", "1.2.840.10008.5.1.4.1.1.1", "2.25.3", "1");
        }

        [Fact]
        public void LocalArchiveListsFiltersPagesAndDeletesStudiesInsertedThroughDal()
        {
            DAL dal = EmptyArchive();
            for (int i = 0; i < 4; i++)
                dal.InsertNewStudy(Study("PID" + i, "PATIENT^" + i, "ACC" + i, "2024010" + (i + 1)));
            var procedure = new ProcedureInfo { AccNo = "X-77", StudyInstanceUID = "2.25.77", StudyDate = "20240220", Modality = "US" };
            procedure.PatientInfo.Patient_ID = "ID-77";
            procedure.PatientInfo.Patient_Name = "Smith^Anna";
            Assert.True(dal.InsertNewStudy(procedure));
            // Inserting the same procedure again is refused.
            Assert.False(dal.InsertNewStudy(procedure));

            using (LocalArchive page = Open())
            {
                // Matching ignores case and needs only part of the value: "anna" finds
                // "Smith^Anna".
                Assert.Equal("ID-77", Filtered(page, "txtPatientName=anna"));
                Assert.Equal("PID2", Filtered(page, "txtPatientID=pid2"));
                Assert.Equal("PID3", Filtered(page, "txtAccessionNumber=acc3"));

                // Without a filter the studies take more than one page; Prev goes back.
                Find<Button>(page, "btnClearFilter").PerformClick();
                List<string> pages = Pages(page);
                Assert.True(pages.Count > 1);
                // Latest study date first. Here that is also the reverse of the insertion order.
                Assert.Equal("ID-77,PID3,PID2,PID1,PID0", string.Join(",", pages));
                Find<Button>(page, "btnPrevPage").PerformClick();
                // From the last page, Prev shows the one before it.
                Assert.Equal(pages[pages.Count - 2], Shown(page));

                // Delete asks first; then the whole archive is listed again.
                Filtered(page, "txtPatientName=anna");
                DataGridViewRow row = Find<DataGridView>(page, "dgv").Rows[0];
                ArchiveItem anna = (ArchiveItem)row.DataBoundItem;
                // A study inserted from a ProcedureInfo takes its Modality, Port −1 and status
                // "New".
                Assert.Equal(new object[] { "US", -1, "New" }, new object[] { anna.Modalities_In_Study, anna.Port, anna.Status });
                string folder = Folder(anna);
                row.Selected = true;
                // "Yes" answers the confirmation, so the delete goes ahead.
                Assert.Equal("Delete study", TestSetup.ShownMessage(() => Find<Button>(page, "btnDelete").PerformClick(), "Yes"));
                Assert.False(Directory.Exists(folder));
                Assert.Equal("PID3,PID2,PID1,PID0", string.Join(",", Pages(page)));
            }
        }

        [Fact]
        public void FilterDatesCountOnlyWhenCheckedAndCompareWithTheStudyDate()
        {
            DAL dal = EmptyArchive();
            // The study with no date ("D") appears only while no date box is checked.
            foreach (string date in new[] { "20240115", "20240220", "20240512", "" })
                dal.InsertNewStudy(Study("D" + date, "N", "A", date));
            // The pickers carry 15:30, yet the exact filter still matches 20240220, so only the
            // date part is compared.
            DateTime feb20 = new DateTime(2024, 2, 20, 15, 30, 0);
            using (LocalArchive page = Open())
            {
                foreach (string picker in new[] { "dateExact", "dateStartDate", "dateEndDate" })
                    Find<DateTimePicker>(page, picker).Value = feb20;
                Assert.Equal("D20240512,D20240220,D20240115,D", Filtered(page));
                Assert.Equal("D20240220", Filtered(page, "checkDateExact"));
                // Both bounds include the picked day.
                Assert.Equal("D20240512,D20240220", Filtered(page, "checkDateFrom"));
                Assert.Equal("D20240220,D20240115", Filtered(page, "checkDateTo"));
                Find<DateTimePicker>(page, "dateStartDate").Value = feb20.AddDays(-1);
                Assert.Equal("D20240220", Filtered(page, "checkDateFrom", "checkDateTo"));
            }
        }

        [Fact]
        public void CleanUpDeletesOnlyStudiesOlderThanDeleteAfterWithTheDeleteIfStatus()
        {
            DAL dal = EmptyArchive();
            var committed = Study("C", "OLD^COMMITTED", "", "20240101");
            var stored = Study("S", "OLD^STORED", "", "20240101");
            var fresh = Study("N", "OLD^NEW", "", "20240101");
            var young = Study("Y", "YOUNG^COMMITTED", "", "20240101");
            foreach (var study in new[] { committed, stored, fresh, young })
            {
                dal.InsertNewStudy(study);
                Folder(study);
                // Backdates every study except young by 10 days. Young keeps today's CreationDate.
                if (study != young)
                    Execute("UPDATE STUDIES SET CreationDate = @p0 WHERE StudyUID = @p1", SqlDate(DateTime.Now.AddDays(-10)), study.Study_Instance_UID);
            }
            dal.UpdateStatus(committed, StudyStatus.Committed);
            dal.UpdateStatus(young, StudyStatus.Committed);
            dal.UpdateStatus(stored, StudyStatus.Stored_Remotely);
            // A patient/study pair with no row changes nothing.
            dal.UpdateStatus("NO-SUCH-PATIENT", committed.Study_Instance_UID, StudyStatus.Stored_Remotely);

            // DeleteAfter: Never, One Day, One Week, One Month; DeleteIf: Committed Successfully,
            // Stored Successfully, Always (the Settings lists' indexes).
            Func<string, string, string> cleanUp = (after, ifStatus) =>
            {
                Program.config.ResetOneSettingValue("DeleteAfter", after);
                Program.config.ResetOneSettingValue("DeleteIf", ifStatus);
                new DAL().CleanUp();
                return string.Join(",", dal.GetAllStudies().Select(s => s.Patient_ID).OrderBy(s => s));
            };
            // Never keeps everything. One Month keeps all, since 10 days is less than a month.
            Assert.Equal("C,N,S,Y", cleanUp("0", "2"));
            Assert.Equal("C,N,S,Y", cleanUp("3", "2"));
            // One Week with Committed removes C, along with its folder. Y is committed but too
            // young.
            Assert.Equal("N,S,Y", cleanUp("2", "0"));
            Assert.False(Directory.Exists(Path.Combine(Program.GetLocalArchivePath(), committed.Study_Instance_UID)));
            // Then Stored removes S.
            Assert.Equal("N,Y", cleanUp("2", "1"));
            // One Day with Always removes N. Y survives because it was created today.
            Assert.Equal("Y", cleanUp("1", "2"));
            Assert.True(Directory.Exists(Path.Combine(Program.GetLocalArchivePath(), young.Study_Instance_UID)));
        }

        [Fact]
        public void HistoryHandlerBucketsStoredSetsByAgeWithTheirItemsAndFindsStudies()
        {
            ClearHistory();
            // As the viewer records what it opened.
            var handler = new HistoryHandler();
            foreach (int days in new[] { 0, 3, 10, 40 })
            {
                int setId = handler.AddSet(new HistorySet(0, HistoryActionType.OpenFolder, DateTime.Now.AddDays(-days), "/days" + days));
                // Before a reload, each added set comes first under Today, whatever its date. Only
                // reading back buckets it by date.
                Assert.Same(handler.GetTodaySetByID(setId), handler.GetSets(HistoryPeriod.Today)[0]);
                handler.AddItems(new List<HistoryItem> { Item(setId, "/days" + days + "/a.dcm"), Item(setId, "/days" + days + "/b.dcm") });
            }
            // Emptying the archive leaves the history tables alone. The sets are still read back
            // below.
            DAL dal = EmptyArchive();
            ArchiveItem study = Study("PID", "DOE^JOHN", "ACC", "20240101");
            dal.InsertNewStudy(study);

            // The next start reads them back.
            handler = new HistoryHandler();
            Func<HistoryPeriod, string> paths = period => string.Join(";", handler.GetSets(period)
                .Select(set => set.Path + ":" + string.Join(",", set.Items.Select(item => Path.GetFileName(item.Path)).OrderBy(name => name))));
            Assert.Equal("/days0:a.dcm,b.dcm", paths(HistoryPeriod.Today));
            // 3 days old is LastWeek, 10 is LastMonth and 40 is Older.
            Assert.Equal("/days3:a.dcm,b.dcm", paths(HistoryPeriod.LastWeek));
            Assert.Equal("/days10:a.dcm,b.dcm", paths(HistoryPeriod.LastMonth));
            Assert.Equal("/days40:a.dcm,b.dcm", paths(HistoryPeriod.Older));
            Assert.Equal(4, handler.GetSets(HistoryPeriod.All).Count);
            Assert.Equal("DOE^JOHN", handler.FindStudy(study.Study_Instance_UID).Patient_Name);
            // An unknown study UID gives null.
            Assert.Null(handler.FindStudy("2.25.404"));
        }

        [Fact]
        public void HistoryHandlerPrunesTheOldestSetPast20000Items()
        {
            ClearHistory();
            var handler = new HistoryHandler();
            int oldest = handler.AddSet(new HistorySet(0, HistoryActionType.OpenFiles, DateTime.Now.AddDays(-50), "/oldest"));
            int newer = handler.AddSet(new HistorySet(0, HistoryActionType.OpenFiles, DateTime.Now, "/newer"));
            handler.AddItems(new List<HistoryItem> { Item(oldest, "/oldest/a.dcm"), Item(newer, "/newer/a.dcm") });
            // The recursive query yields rows 1 to @p0. The 19998 rows for the newer set plus the
            // two items make exactly 20000, which is not past the limit.
            Execute("INSERT INTO HISTORY (action_type, creation_time, set_id) " +
                "WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < @p0) SELECT 0, @p1, @p2 FROM n",
                19998, SqlDate(DateTime.Now), newer);
            try
            {
                handler = new HistoryHandler();
                Assert.Equal(2, handler.GetSets(HistoryPeriod.All).Count);

                // Item 20001 goes past the limit. On the next read the oldest set is gone with its
                // items.
                handler.AddItems(new List<HistoryItem> { Item(newer, "/newer/b.dcm") });
                handler = new HistoryHandler();
                Assert.Equal("/newer", handler.GetSets(HistoryPeriod.All).Single().Path);
            }
            finally
            {
                // Removes the 20000 rows so later tests do not start near the limit.
                ClearHistory();
            }
        }

        [Fact]
        public void WithoutADatabaseTheStartGoesOnAndTheLocalArchiveOpensEmpty()
        {
            TestSetup.Start();
            string dbPath = GlobalObjects.DBPath;
            GlobalObjects.DBPath = Path.Combine(TestSetup.Scratch("BrokenDB"), "MODALIZER.db");
            // 4096 bytes of 'x' are not an SQLite file, so opening it fails with "not a database".
            File.WriteAllText(GlobalObjects.DBPath, new string('x', 4096));
            try
            {
                // InitialCheckings is private static and is called through reflection. It must not
                // throw, so the start can go on.
                typeof(Program).GetMethod("InitialCheckings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.False(GlobalObjects.DataBaseAvailable);
                Assert.Contains("not a database", Program.CompactFailMessage);

                using (var page = new LocalArchive("", null))
                {
                    page.Show();
                    Assert.Equal(0, page.Controls.OfType<DataGridView>().Single().Rows.Count);
                }
            }
            finally
            {
                // Restores the static globals that later tests rely on.
                GlobalObjects.DBPath = dbPath;
                GlobalObjects.DataBaseAvailable = true;
                Program.CompactFailMessage = "";
            }
        }
    }
}
