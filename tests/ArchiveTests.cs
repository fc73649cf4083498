using System.ComponentModel;
using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;
using DICOMCommon;
using DICOMIZER;
using DICOMViewerDAL;
using Xunit;

namespace MODALIZER.Tests
{
    public class ArchiveTests
    {
        static DAL EmptyArchive()
        {
            TestSetup.Start();
            DAL dal = new DAL();
            dal.ClearAll();
            return dal;
        }

        static ArchiveItem Study(string id, string name, string accession, string date)
        {
            return new ArchiveItem(-1, id, name, "F", "19700101", "2.25.9." + id,
                date, "", DateTime.Now, accession, "AE", "host", 104, "Hospital", 1, 3, "Chest", "CR", "CHEST");
        }

        static List<ArchiveItem> All(LocalArchiveDataHandler handler)
        {
            handler.SetPaging(int.MaxValue);
            handler.LoadCurrentPage();
            return handler.CurrentPageStudies.ToList();
        }

        static string Folder(ArchiveItem study)
        {
            string folder = Path.Combine(Program.GetLocalArchivePath(), study.Study_Instance_UID);
            Directory.CreateDirectory(folder);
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
            Assert.False(dal.InsertNewStudy(procedure));

            // As LocalArchive joins them.
            var handler = new LocalArchiveDataHandler(dal.GetAllStudies);
            Func<ArchiveFilter, string> ids = filter =>
            {
                handler.ReloadAllStudies(filter);
                return string.Join(",", All(handler).Select(s => s.Patient_ID));
            };
            Assert.Equal("ID-77", ids(new ArchiveFilter { Patient_Name = "anna" }));
            Assert.Equal("PID2", ids(new ArchiveFilter { Patient_ID = "pid2" }));
            Assert.Equal("PID3", ids(new ArchiveFilter { AccessionNumber = "acc3" }));
            Assert.Equal("ID-77,PID3,PID2,PID1,PID0", ids(null));

            handler.SetPaging(40 + 2 * 22);
            Assert.Equal(3, handler.TotalPageCount);
            handler.PreviousPage();
            handler.LoadCurrentPage();
            Assert.Equal(1, handler.CurrentPageNumber);
            ArchiveItem anna = handler.CurrentPageStudies[0];
            Assert.Equal(new object[] { "US", -1, "New" }, new object[] { anna.Modalities_In_Study, anna.Port, anna.Status });
            handler.NextPage(); handler.NextPage(); handler.NextPage();
            handler.LoadCurrentPage();
            Assert.Equal(3, handler.CurrentPageNumber);
            Assert.Equal("PID0", handler.CurrentPageStudies.Single().Patient_ID);

            string folder = Folder(anna);
            dal.DeleteStudy(anna);
            Assert.False(Directory.Exists(folder));
            Assert.Equal("PID3,PID2,PID1,PID0", ids(null));
        }

        [Fact]
        public void FilterDatesCountOnlyWhenCheckedAndCompareWithTheStudyDate()
        {
            var studies = new BindingList<ArchiveItem>(new[] { "20240115", "20240220", "20240512", "" }.Select(d => Study("P", "N", "A", d)).ToList());
            var handler = new LocalArchiveDataHandler(() => studies);
            DateTime feb20 = new DateTime(2024, 2, 20, 15, 30, 0);
            Func<ArchiveFilter, string> dates = filter =>
            {
                handler.ReloadAllStudies(filter);
                return string.Join(",", All(handler).Select(s => s.Study_Date));
            };

            Assert.Equal("20240115,20240220,20240512,", dates(new ArchiveFilter { dateExact = feb20, dateStartDate = feb20, dateEndDate = feb20 }));
            Assert.Equal("20240220", dates(new ArchiveFilter { checkDateExact = true, dateExact = feb20 }));
            Assert.Equal("20240220,20240512", dates(new ArchiveFilter { checkDateFrom = true, dateStartDate = feb20 }));
            Assert.Equal("20240115,20240220", dates(new ArchiveFilter { checkDateTo = true, dateEndDate = feb20 }));
            Assert.Equal("20240220", dates(new ArchiveFilter { checkDateFrom = true, dateStartDate = feb20.AddDays(-1), checkDateTo = true, dateEndDate = feb20 }));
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
                if (study != young)
                    Execute("UPDATE STUDIES SET CreationDate = @p0 WHERE StudyUID = @p1", SqlDate(DateTime.Now.AddDays(-10)), study.Study_Instance_UID);
            }
            dal.UpdateStatus(committed, StudyStatus.Committed);
            dal.UpdateStatus(young, StudyStatus.Committed);
            dal.UpdateStatus(stored, StudyStatus.Stored_Remotely);

            // DeleteAfter: Never, One Day, One Week, One Month; DeleteIf: Committed Successfully,
            // Stored Successfully, Always (the Settings lists' indexes).
            Func<string, string, string> cleanUp = (after, ifStatus) =>
            {
                Program.config.ResetOneSettingValue("DeleteAfter", after);
                Program.config.ResetOneSettingValue("DeleteIf", ifStatus);
                new DAL().CleanUp();
                return string.Join(",", dal.GetAllStudies().Select(s => s.Patient_ID).OrderBy(s => s));
            };
            Assert.Equal("C,N,S,Y", cleanUp("0", "2"));
            Assert.Equal("C,N,S,Y", cleanUp("3", "2"));
            Assert.Equal("N,S,Y", cleanUp("2", "0"));
            Assert.False(Directory.Exists(Path.Combine(Program.GetLocalArchivePath(), committed.Study_Instance_UID)));
            Assert.Equal("N,Y", cleanUp("2", "1"));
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
                Assert.Same(handler.GetTodaySetByID(setId), handler.GetSets(HistoryPeriod.Today)[0]);
                handler.AddItems(new List<HistoryItem> { Item(setId, "/days" + days + "/a.dcm"), Item(setId, "/days" + days + "/b.dcm") });
            }
            DAL dal = EmptyArchive();
            ArchiveItem study = Study("PID", "DOE^JOHN", "ACC", "20240101");
            dal.InsertNewStudy(study);

            // The next start reads them back.
            handler = new HistoryHandler();
            Func<HistoryPeriod, string> paths = period => string.Join(";", handler.GetSets(period)
                .Select(set => set.Path + ":" + string.Join(",", set.Items.Select(item => Path.GetFileName(item.Path)).OrderBy(name => name))));
            Assert.Equal("/days0:a.dcm,b.dcm", paths(HistoryPeriod.Today));
            Assert.Equal("/days3:a.dcm,b.dcm", paths(HistoryPeriod.LastWeek));
            Assert.Equal("/days10:a.dcm,b.dcm", paths(HistoryPeriod.LastMonth));
            Assert.Equal("/days40:a.dcm,b.dcm", paths(HistoryPeriod.Older));
            Assert.Equal(4, handler.GetSets(HistoryPeriod.All).Count);
            Assert.Equal("DOE^JOHN", handler.FindStudy(study.Study_Instance_UID).Patient_Name);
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
            Execute("INSERT INTO HISTORY (action_type, creation_time, set_id) " +
                "WITH RECURSIVE n(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM n WHERE x < @p0) SELECT 0, @p1, @p2 FROM n",
                19998, SqlDate(DateTime.Now), newer);
            try
            {
                handler = new HistoryHandler();
                Assert.Equal(2, handler.GetSets(HistoryPeriod.All).Count);

                handler.AddItems(new List<HistoryItem> { Item(newer, "/newer/b.dcm") });
                handler = new HistoryHandler();
                Assert.Equal("/newer", handler.GetSets(HistoryPeriod.All).Single().Path);
            }
            finally
            {
                ClearHistory();
            }
        }

        [Fact]
        public void WithoutADatabaseTheStartGoesOnAndTheLocalArchiveOpensEmpty()
        {
            TestSetup.Start();
            string dbPath = GlobalObjects.DBPath;
            GlobalObjects.DBPath = Path.Combine(TestSetup.Scratch("BrokenDB"), "MODALIZER.db");
            File.WriteAllText(GlobalObjects.DBPath, new string('x', 4096));
            try
            {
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
                GlobalObjects.DBPath = dbPath;
                GlobalObjects.DataBaseAvailable = true;
                Program.CompactFailMessage = "";
            }
        }
    }
}
