/*
 * Wraps one SQLite file given by its path. The constructor creates the folder and runs the schema.
 * After that, each query method opens its own connection, runs one SQL string and closes the
 * connection before returning. No connection stays open between calls, and BuildDateToSQL gives
 * the text form used for dates.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace DICOMViewerDAL
{
    /// <summary>
    /// The local SQLite database of the archive (STUDIES) and the viewing history (HISTORY,
    /// HISTORY_SET). The file and its tables are created when missing.
    /// </summary>
    public class SQLiteDBService
    {
        /// <summary>
        /// Milliseconds are kept so that openings within the same second still sort in order.
        /// </summary>
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        readonly string _ConnectionString;

        /// <summary>
        /// Every statement is CREATE TABLE IF NOT EXISTS, so running the schema on an existing file
        /// leaves its tables and rows as they are and does not change the columns of an older
        /// table.
        /// </summary>
        static readonly string[] Schema =
        {
            "CREATE TABLE IF NOT EXISTS HISTORY_SET (set_id INTEGER PRIMARY KEY AUTOINCREMENT, action_type INTEGER, creation_time DATETIME, path TEXT)",
            "CREATE TABLE IF NOT EXISTS HISTORY (action_id INTEGER PRIMARY KEY AUTOINCREMENT, action_type INTEGER, creation_time DATETIME, " +
                "patient_name TEXT, patient_id TEXT, patient_sex TEXT, patient_birth_date TEXT, study_instance_uid TEXT, study_id TEXT, " +
                "study_date_time TEXT, accession_number TEXT, modality TEXT, series_number TEXT, series_instance_uid TEXT, " +
                "instance_number TEXT, sop_class_uid TEXT, sop_instance_uid TEXT, path TEXT, set_id INTEGER)",
            "CREATE TABLE IF NOT EXISTS STUDIES (Id INTEGER PRIMARY KEY AUTOINCREMENT, PatientName TEXT, PatientId TEXT, PatientSex TEXT, " +
                "PatientBirthDate TEXT, StudyUID TEXT, StudyDate TEXT, Status INTEGER, CreationDate DATETIME, AccessionNumber TEXT, " +
                "AETitle TEXT, Port INTEGER, Host TEXT, InstitutionName TEXT, SeriesNum INTEGER, ImagesNum INTEGER, " +
                "StudyDescription TEXT, ModalitiesInStudy TEXT, BodyPartExamined TEXT)",
        };

        public SQLiteDBService(string path)
        {
            // GetFullPath gives a bare file name a folder, which CreateDirectory needs;
            // CreateDirectory does nothing when the folder already exists.
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            _ConnectionString = "Data Source=" + path;
            // Each statement runs on its own connection, and a failure throws out of the
            // constructor.
            foreach (string sql in Schema)
                ExecuteQuery(sql);
        }

        public void ExecuteQuery(string sql)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string sql)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                return cmd.ExecuteScalar();
            }
        }

        public DataTable GetTable(string table, string sql)
        {
            DataTable dt = new DataTable(table);
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                // Load reads every row while the reader and the connection are still open, so the
                // returned table needs neither of them.
                dt.Load(reader);
            }
            return dt;
        }

        /// <summary>
        /// A fixed-width, most-significant-first form: it sorts as text in date order and
        /// Convert.ToDateTime reads it back.
        /// </summary>
        public string BuildDateToSQL(DateTime date)
        {
            return date.ToString(DateFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        SQLiteConnection Open()
        {
            // The caller owns the opened connection and must dispose it, as every method here does
            // with using.
            SQLiteConnection conn = new SQLiteConnection(_ConnectionString);
            conn.Open();
            return conn;
        }
    }
}
