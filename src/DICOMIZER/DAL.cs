/*
 * Keeps two kinds of records in a SQLite database: history sets with their history items, and one
 * row per archived study. It also maintains the local archive folder tree, where each study is
 * stored as a study UID folder holding series UID folders and SOP instance UID .dcm files.
 * ImportFiles copies DICOM files into that tree and then calls RebuildFromFiles, which reads each
 * study folder back and recreates its STUDIES row. CleanUp and ClearAll remove studies through
 * DeleteStudy, which deletes the folder first and the row second. Every query is built as a
 * string, with text values passed through SqlEscape, over the single service object created in the
 * constructor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using Microsoft.Win32;

using DICOMCommon;
using rzdcxLib;
using DICOMViewerDAL;

namespace DICOMIZER
{
    public class DAL
    {
        /// <summary>
        /// Stays null when the database was unavailable at start-up. Only GetAllStudies guards
        /// against this with ?.; every other method needs the service to exist.
        /// </summary>
        SQLiteDBService _SQLDataBase = null;

        public DAL()
        {
            // Once the start-up found the database unavailable, pages still open: the DAL has no
            // service, and GetAllStudies gives an empty list.
            if (GlobalObjects.DataBaseAvailable)
                _SQLDataBase = new SQLiteDBService(GlobalObjects.DBPath);
        }

        #region History Insert Functions

        /// <summary>
        /// SetId is not set until after the insert, so callers must call this before inserting any
        /// HistoryItem that belongs to the set.
        /// </summary>
        public void InsertNewHistorySet(HistorySet newSet)
        {
            // The action type is stored as its enum integer, and the path is quote-escaped so that
            // it stays inside its literal.
            _SQLDataBase.ExecuteQuery("INSERT INTO HISTORY_SET (action_type, creation_time, path) VALUES " +
                 "(" + ((int)newSet.ActionType).ToString() + ",'" + _SQLDataBase.BuildDateToSQL(newSet.OpenDate) + "','" + SqlEscape(newSet.Path) + "')");
            // The new set id is read back as the largest set_id, not from the insert itself. This
            // holds only if no other writer inserts into HISTORY_SET between the two statements.
            newSet.SetId = Convert.ToInt32(_SQLDataBase.ExecuteScalar("SELECT  MAX(set_id) FROM HISTORY_SET"));
        }

        /// <summary>
        /// SetId is written exactly as given, so the owning set must already have been inserted
        /// with InsertNewHistorySet to obtain a real id.
        /// </summary>
        public int InsertNewHistoryItem(HistoryItem newItem)
        {
            // Any OpenDate set by the caller is overwritten, so creation_time always records the
            // moment of insertion.
            newItem.OpenDate = DateTime.Now;
            // Every text field goes through SqlEscape, so a null property becomes an empty string
            // ('') in the row rather than SQL NULL.
            _SQLDataBase.ExecuteQuery("INSERT INTO HISTORY " +
              "(action_type," +
              "creation_time," +
              "patient_name, " +
              "patient_id, " +
              "patient_sex, " +
              "patient_birth_date, " +
              "study_instance_uid, " +
              "study_id, " +
              "study_date_time, " +
              "accession_number, " +
              "modality," +
              "series_number, " +
              "series_instance_uid, " +
              "instance_number, " +
              "sop_class_uid, " +
              "sop_instance_uid," +
              "path," +
              "set_id)" +
              "VALUES(" +
              ((int)newItem.ActionType).ToString() + "," +
              "'" + _SQLDataBase.BuildDateToSQL(newItem.OpenDate) + "'," +
              "'" + SqlEscape(newItem.Patient_Name) + "'," +
              "'" + SqlEscape(newItem.Patient_ID) + "'," +
              "'" + SqlEscape(newItem.Patient_Sex) + "'," +
              "'" + SqlEscape(newItem.Patient_Birth_Date) + "'," +
              "'" + SqlEscape(newItem.Study_Instance_UID) + "'," +
              "'" + SqlEscape(newItem.StudyID) + "'," +
              "'" + SqlEscape(newItem.Study_Date) + "'," +
              "'" + SqlEscape(newItem.AccessionNumber) + "'," +
              "'" + SqlEscape(newItem.Modality) + "'," +
              "'" + SqlEscape(newItem.SeriesNumber) + "'," +
              "'" + SqlEscape(newItem.SeriesInstanceUID) + "'," +
              "'" + SqlEscape(newItem.InstanceNumber) + "'," +
              "'" + SqlEscape(newItem.SOPClassUID) + "'," +
              "'" + SqlEscape(newItem.SOPInstanceUID) + "'," +
              "'" + SqlEscape(newItem.Path) + "'," +
              "" + newItem.SetId.ToString() + ")");
            // The new action id is read back as the largest action_id, with the same single-writer
            // assumption as for history sets. The method returns -1, not this id;
            // callers must read ActionId from the item.
            newItem.ActionId = Convert.ToInt32(_SQLDataBase.ExecuteScalar("SELECT MAX(action_id) FROM HISTORY"));

            return -1;
        }

        /// <summary>
        /// Returns every history action id in ascending order. Through the ref argument it also
        /// gives the set_id of the row with the smallest action_id, which is taken as the oldest
        /// set.
        /// </summary>
        public List<int> GetByIds(ref int OldestSetId)
        {
            List<int> ids = new List<int>();
            DataTable dt = _SQLDataBase.GetTable("HISTORY", "SELECT * FROM HISTORY ORDER BY action_id");
            // With no history rows, OldestSetId keeps the value the caller passed in, and the list
            // comes back empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Rows are ordered by action_id, so row 0 is the earliest inserted item. For
                // example, rows with action ids 5, 6 and 9 give the set_id of action 5.
                OldestSetId = Convert.ToInt32(dt.Rows[0]["set_id"]);
                foreach (DataRow row in dt.Rows)
                {
                    ids.Add(Convert.ToInt32(row["action_id"]));
                }
            }
            return ids;
        }

        /// <summary>
        /// Items are removed before their set row, so no HISTORY row is left pointing at a deleted
        /// set. A set id with no rows simply deletes nothing.
        /// </summary>
        public void DeleteOldestSet(int OldestSetId)
        {
            _SQLDataBase.ExecuteQuery("DELETE FROM HISTORY WHERE set_id = " + OldestSetId);
            _SQLDataBase.ExecuteQuery("DELETE FROM HISTORY_SET WHERE set_id = " + OldestSetId);
        }

        /// <summary>
        /// Sets come back newest first. Convert.ToDateTime throws if a stored creation_time cannot
        /// be parsed, and that aborts the whole list.
        /// </summary>
        public List<HistorySet> GetHistorySets()
        {
            List<HistorySet> allSets = new List<HistorySet>();
            DataTable dt = _SQLDataBase.GetTable("HISTORY_SET", "SELECT * FROM HISTORY_SET ORDER BY creation_time DESC");
            if (dt != null && dt.Rows.Count > 0)
            {
                HistorySet newSet;
                foreach (DataRow row in dt.Rows)
                {
                    newSet = new HistorySet(Convert.ToInt32(row["set_id"]), (HistoryActionType)Convert.ToInt32(row["action_type"]), Convert.ToDateTime(row["creation_time"]), row["path"].ToString());
                    allSets.Add(newSet);
                }
            }
            return allSets;
        }

        /// <summary>
        /// Items are grouped by ascending set_id and, within each set, ordered newest first.
        /// </summary>
        public List<HistoryItem> GetHistory()
        {
            List<HistoryItem> allRows = new List<HistoryItem>();
            DataTable dt = _SQLDataBase.GetTable("HISTORY", "SELECT * FROM HISTORY ORDER BY set_id, creation_time DESC");
            if (dt != null && dt.Rows.Count > 0)
            {
                HistoryItem newItem;
                foreach (DataRow row in dt.Rows)
                {
                    // The arguments follow the HistoryItem constructor's order, with patient_id
                    // before patient_name and instance_number last. This is not the column order
                    // used in InsertNewHistoryItem, so match any change against the constructor.
                    newItem = new HistoryItem(Convert.ToInt32(row["action_id"]),
                        (HistoryActionType)Convert.ToInt32(row["action_type"]),
                        Convert.ToDateTime(row["creation_time"]),
                        row["path"].ToString(),
                        Convert.ToInt32(row["set_id"]),
                        row["patient_id"].ToString(),
                        row["patient_name"].ToString(),
                        row["patient_sex"].ToString(),
                        row["patient_birth_date"].ToString(),
                        row["study_instance_uid"].ToString(),
                        row["study_id"].ToString(),
                        row["study_date_time"].ToString(),
                        row["accession_number"].ToString(),
                        row["modality"].ToString(),
                        row["series_number"].ToString(),
                        row["series_instance_uid"].ToString(),
                        row["sop_class_uid"].ToString(),
                        row["sop_instance_uid"].ToString(),
                        row["instance_number"].ToString());
                    allRows.Add(newItem);
                }
            }
            return allRows;
        }

        #endregion History Insert Functions

        #region Study DB functions

        /// <summary>
        /// Returns an empty list both when the database is unavailable and when the table has no
        /// rows. ClearAll and CleanUp therefore do nothing in either case.
        /// </summary>
        public BindingList<ArchiveItem> GetAllStudies()
        {
            BindingList<ArchiveItem> allRows = new BindingList<ArchiveItem>();
            DataTable dt = _SQLDataBase?.GetTable("STUDIES", "SELECT * FROM STUDIES ORDER BY StudyDate DESC");
            if (dt != null && dt.Rows.Count > 0)
            {
                ArchiveItem newStudy;
                foreach (DataRow row in dt.Rows)
                {
                    // Status is stored as an integer and turned into the StudyStatus name. An
                    // integer the enum does not define becomes its digits, for example "7", which
                    // CleanUp then never matches.
                    newStudy = new ArchiveItem(Convert.ToInt32(row["Id"]),
                                                                row["PatientId"].ToString(),
                                                                row["PatientName"].ToString(),
                                                                row["PatientSex"].ToString(),
                                                                row["PatientBirthDate"].ToString(),
                                                                row["StudyUID"].ToString(),
                                                                row["StudyDate"].ToString(),
                                                                ((StudyStatus)Convert.ToInt32(row["Status"])).ToString(),
                                                                Convert.ToDateTime(row["CreationDate"]),
                                                                row["AccessionNumber"].ToString(),
                                                                row["AETitle"].ToString(),
                                                                row["Host"].ToString(),
                                                                Convert.ToInt32(row["Port"]),
                                                                row["InstitutionName"].ToString(),
                                                                Convert.ToInt32(row["SeriesNum"]),
                                                                Convert.ToInt32(row["ImagesNum"]), 
                                                                row["StudyDescription"].ToString(),
                                                                row["ModalitiesInStudy"].ToString(),
                                                                row["BodyPartExamined"].ToString());
                    allRows.Add(newStudy);
                }
            }
            return allRows;
        }

        /// <summary>
        /// Returns null when no row matches. When several rows share the UID, only the first row
        /// returned by the query is used.
        /// </summary>
        public ArchiveItem FindStudyByUID(string studyInstanceUID)
        {
            DataTable dt = _SQLDataBase.GetTable("STUDIES", "SELECT * FROM STUDIES WHERE " +
                "(StudyUID = '" + SqlEscape(studyInstanceUID) + "')");
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                return new ArchiveItem(Convert.ToInt32(row["Id"]),
                                                            row["PatientId"].ToString(),
                                                            row["PatientName"].ToString(),
                                                            row["PatientSex"].ToString(),
                                                            row["PatientBirthDate"].ToString(),
                                                            row["StudyUID"].ToString(),
                                                            row["StudyDate"].ToString(),
                                                            ((StudyStatus)Convert.ToInt32(row["Status"])).ToString(),
                                                            Convert.ToDateTime(row["CreationDate"]),
                                                            row["AccessionNumber"].ToString(),
                                                            row["AETitle"].ToString(),
                                                            row["Host"].ToString(),
                                                            Convert.ToInt32(row["Port"]),
                                                            row["InstitutionName"].ToString(),
                                                            Convert.ToInt32(row["SeriesNum"]),
                                                            Convert.ToInt32(row["ImagesNum"]),
                                                            row["StudyDescription"].ToString(),
                                                            row["ModalitiesInStudy"].ToString(),
                                                            row["BodyPartExamined"].ToString());
            }
            else
                return null;
        }

        /// <summary>
        /// A row is added only when no study exists yet for this patient ID and study UID pair;
        /// otherwise nothing happens and nothing is reported. Status is always written as 0, and
        /// CreationDate is always the current time, whatever rowInfo holds. rowInfo.Id is not
        /// updated after the insert.
        /// </summary>
        public void InsertNewStudy(ArchiveItem rowInfo)
        {
            object res = _SQLDataBase.ExecuteScalar("SELECT  MAX(Id) AS StudyId FROM STUDIES WHERE " +
                "(PatientId = '" + SqlEscape(rowInfo.Patient_ID) + "') AND (StudyUID = '" + SqlEscape(rowInfo.Study_Instance_UID) + "')");
            // When no row matches, MAX returns DBNull, whose string is empty, so the first two
            // tests send that case to the insert. An existing Id of 1 or more skips it.
            if (res == null || res.ToString() == "" || Convert.ToInt32(res) <= 0)
                _SQLDataBase.ExecuteQuery("INSERT INTO STUDIES " +
                "(PatientName, " +
                "PatientId, " +
                "PatientSex, " +
                "PatientBirthDate, " +
                "StudyUID, " +
                "StudyDate, " +
                "Status, " +
                "CreationDate, " +
                "AccessionNumber, " +
                "AETitle, " +
                "Port, " +
                "Host, " +
                "InstitutionName, " +
                "SeriesNum," +
                "ImagesNum," +
                "StudyDescription," +
                "ModalitiesInStudy," +
                "BodyPartExamined) " +
                "VALUES " +
                "('" + SqlEscape(rowInfo.Patient_Name) + "','" +
                SqlEscape(rowInfo.Patient_ID) + "'," +
                "'" + SqlEscape(rowInfo.Patient_Sex) + "','" +
                SqlEscape(rowInfo.Patient_Birth_Date) + "','" +
                SqlEscape(rowInfo.Study_Instance_UID) + "','" +
                SqlEscape(rowInfo.Study_Date) + "'," +
                "0" + ",'" +
                _SQLDataBase.BuildDateToSQL(DateTime.Now) + "','" +
                SqlEscape(rowInfo.AccessionNumber) + "','" +
                SqlEscape(rowInfo.AETitle) + "'," +
                rowInfo.Port.ToString() + ",'" +
                SqlEscape(rowInfo.Host) + "','" +
                SqlEscape(rowInfo.Institution_Name) + "'," +
                rowInfo.Series_Num.ToString() + "," +
                rowInfo.Images_Num.ToString() + ",'" +
                SqlEscape(rowInfo.Study_Description) + "','" +
                SqlEscape(rowInfo.Modalities_In_Study) + "','" +
                SqlEscape(rowInfo.Body_Part_Examined) + "')");

        }

        /// <summary>
        /// Same duplicate rule as the ArchiveItem overload, but this one returns false when the
        /// study already exists and true after inserting.
        /// </summary>
        public bool InsertNewStudy(ProcedureInfo procInfo)
        {
            object res = _SQLDataBase.ExecuteScalar("SELECT  MAX(Id) AS StudyId FROM STUDIES WHERE " +
               "(PatientId = '" + SqlEscape(procInfo.PatientInfo.Patient_ID) + "') " +
               "AND (StudyUID = '" + SqlEscape(procInfo.StudyInstanceUID) + "')");

            if (res != null && res.ToString() != "" && Convert.ToInt32(res) > 0)
                return false;
            else
            {
                // A procedure row has no network origin, so AETitle and Host are written empty and
                // Port as -1. The single Modality fills ModalitiesInStudy, and
                // RequestedProcedureDescription fills StudyDescription.
                _SQLDataBase.ExecuteQuery("INSERT INTO STUDIES " +
                "(PatientName, " +
                "PatientId, " +
                "PatientSex, " +
                "PatientBirthDate, " +
                "StudyUID, " +
                "StudyDate, " +
                "Status, " +
                "CreationDate, " +
                "AccessionNumber, " +
                "AETitle, " +
                "Port, " +
                "Host, " +
                "InstitutionName, " +
                "SeriesNum," +
                "ImagesNum," +
                "StudyDescription," +
                "ModalitiesInStudy," +
                "BodyPartExamined) " +
                "VALUES " +
                "('" + SqlEscape(procInfo.PatientInfo.Patient_Name) + "','" +
                SqlEscape(procInfo.PatientInfo.Patient_ID) + "'," +
                "'" + SqlEscape(procInfo.PatientInfo.PatientSex) + "','" +
                SqlEscape(procInfo.PatientInfo.PatientBirthDate) + "','" +
                SqlEscape(procInfo.StudyInstanceUID) + "','" +
                SqlEscape(procInfo.StudyDate) + "'," +
                "0" + ",'" +
                _SQLDataBase.BuildDateToSQL(DateTime.Now) + "','" +
                 SqlEscape(procInfo.AccNo) + "','" +
                 "" + "'," +
                "-1" + ",'" +
                "" + "','" +
                SqlEscape(procInfo.InstitutionName) + "'," +
                procInfo.NumOfSeries.ToString() + "," +
                procInfo.NumOfImages.ToString() + ",'" +
                SqlEscape(procInfo.RequestedProcedureDescription) + "','" +
                SqlEscape(procInfo.Modality) + "','" +
                SqlEscape(procInfo.BodyPartExamined) + "')");

                return true;
            }
        }

        /// <summary>
        /// Matches the row by patient ID and study UID, not by rowInfo.Id.
        /// </summary>
        public void UpdateStatus(ArchiveItem rowInfo, StudyStatus newStatus)
        {
            UpdateStatus(rowInfo.Patient_ID, rowInfo.Study_Instance_UID, newStatus);
        }

        /// <summary>
        /// Only the row with the highest Id for the patient and study is updated. If no row
        /// matches, MAX gives DBNull, which is taken as 0, so the UPDATE targets Id 0 and changes
        /// nothing.
        /// </summary>
        public void UpdateStatus(string patId, string StudyUID, StudyStatus newStatus)
        {
            object res = _SQLDataBase.ExecuteScalar("SELECT  MAX(Id) AS StudyId FROM STUDIES WHERE " +
                "(PatientId = '" + SqlEscape(patId) + "') " +
                "AND (StudyUID = '" + SqlEscape(StudyUID) + "')");
            int lastInsertId = res == null || res.ToString() == "" ? 0 : Convert.ToInt32(res);

            _SQLDataBase.ExecuteQuery("UPDATE STUDIES SET Status = " + ((int)newStatus).ToString() + " WHERE " +
                "(Id = " + lastInsertId.ToString() + ")");
        }

        /// <summary>
        /// The study UID is used directly as the folder name under the archive. IsPathInside
        /// refuses UIDs that resolve outside the archive, such as ".." or a rooted path. For an
        /// empty UID with an archive path that has no trailing separator, folderPath equals the
        /// archive root, which also fails the check, so the root is never removed that way.
        /// </summary>
        public void DeleteStudyFolder(string Study_Instance_UID)
        {
            string archivePath = Program.GetLocalArchivePath();
            string folderPath = Path.Combine(archivePath, Study_Instance_UID);
            if (Directory.Exists(folderPath) && IsPathInside(archivePath, folderPath))
            {
                // Deletion errors are swallowed, so DeleteStudy still removes the database row
                // even when files stay on disk.
                try
                {
                    Directory.Delete(folderPath, true);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// The folder is deleted before the row. If a folder error occurs, it is swallowed and the
        /// row is still deleted, which leaves files with no row; RebuildFromFiles can recreate that
        /// row later.
        /// </summary>
        public void DeleteStudy(ArchiveItem ai)
        {
            DeleteStudyFolder(ai.Study_Instance_UID);
            _SQLDataBase.ExecuteQuery("DELETE FROM STUDIES WHERE " +
                "(Id = " + ai.Id.ToString() + ")");
        }

        /// <summary>
        /// Works from the study rows, so archive folders without a row are not touched.
        /// </summary>
        public void ClearAll()
        {
            BindingList<ArchiveItem> allRows = GetAllStudies();
            foreach (ArchiveItem ai in allRows)
            {
                DeleteStudy(ai);
            }
        }

        /// <summary>
        /// When the folder holds a DICOMDIR file at its top level, only the files it lists are
        /// imported. Otherwise every file in every subfolder is taken, including files that are not
        /// DICOM; these later fail to open and are skipped.
        /// </summary>
        string[] GetFilesList(string FromFolder)
        {
            string[] allFiles = null;
            string DICOMDIRPath = Path.Combine(FromFolder, "DICOMDIR");
            if (File.Exists(DICOMDIRPath))
            {
                DICOMFilesCollection dfc = new DICOMFilesCollection();
                List<string> fileList = dfc.LoadDICOMDIR(DICOMDIRPath, FromFolder);
                allFiles = fileList.ToArray();
            }
            else
                allFiles = Directory.GetFiles(FromFolder, "*.*", SearchOption.AllDirectories);
            return allFiles;
        }

        /// <summary>
        /// Invoke this method to rebuild the local archive by importing DICOM
        /// files from provided folder. The method will also detect presense of DICOMDIR
        /// file and will use the information inside this file to re-create the file structure 
        /// into DICOMizer's local archive.
        /// </summary>
        /// <param name="FromFolder">Path to folder that contains DICOM files / DICOMDIR</param>
        /// <param name="DeleteSource">True to delete source files after rebuild.</param>
        /// <param name="updateGui">Callback for updating GUI</param>
        /// <returns>Number of successfully imported files.</returns>
        public int ImportFiles(string FromFolder, bool DeleteSource, RebuildUpdatingHook updateGui, bool RebuildLAOnly = false)
        {
            // Each import writes to its own debug-level log through a new DCXAPP instance.
            DCXAPP tmpDCXAPP = StartLocalArchiveOperationLogging("ImportFromFiles.log");

            int numOfInserted = 0;
            int numOfProcessFiles = 0;
            string LocalArchivePath = Program.GetLocalArchivePath();
            // Collects every study folder touched by this import, so that only those studies' rows
            // are rebuilt at the end.
            List<string> PathToRebuild = new List<string>();
            try
            {
                string[] allFiles = GetFilesList(FromFolder);
                List<string> UIDList = new List<string>();

                // One DICOM object is reused for all files. Each openFile replaces its content, so
                // values never carry over from a file that opened successfully.
                DCXOBJ obj = new DCXOBJClass();
                string Study_Instance_UID = "";
                string StudyFolderPath = "";
                string SerFolderPath = "";
                string SerUID = "";
                string SopInstUID = "";

                // Gather the tags from each file and get its study UID.
                // Create folder under local archive named as the study UID
                foreach (string fileToRead in allFiles)
                {
                    try
                    {
                        obj.openFile(fileToRead);
                        tmpDCXAPP.WriteToLog(LOG_LEVEL.LOG_DEBUG, fileToRead + " file was opened.");
                        // The study UID is trimmed before use, since it becomes a folder name.
                        // Files without a UID are skipped without a progress report.
                        Study_Instance_UID = DCXFunctions.GetElementValueAsString(obj, 0x0020000D, false).Trim();
                        if (Study_Instance_UID == string.Empty)// no Study UID - cant insert
                            continue;
                        StudyFolderPath = Path.Combine(LocalArchivePath, Study_Instance_UID);
                        if (!IsPathInside(LocalArchivePath, StudyFolderPath))
                            continue;

                        // In this mode, the first file with a usable study UID triggers a rebuild
                        // of that one study folder, and the method returns 0. No file is copied,
                        // and the remaining files are not read.
                        if (RebuildLAOnly)
                        {
                            PathToRebuild.Add(StudyFolderPath);
                            RebuildFromFiles(updateGui, PathToRebuild);
                            return 0;
                        }

                        FileInfo fi = new FileInfo(fileToRead);


                        // Insert study info to DB
                        if (!UIDList.Contains(Study_Instance_UID))
                        {
                            if (!Directory.Exists(StudyFolderPath)) //Create sub folder
                                Directory.CreateDirectory(StudyFolderPath);
                            // The folder is queued for rebuild even if it already existed, so the
                            // rebuild replaces its old row with one that counts both old and new
                            // files.
                            PathToRebuild.Add(StudyFolderPath);
                            UIDList.Add(Study_Instance_UID);
                            numOfInserted++;
                            tmpDCXAPP.WriteToLog(LOG_LEVEL.LOG_DEBUG, "Study " + Study_Instance_UID + " was inserted to DB");
                        }

                        // Create Series folder
                        SerUID = DCXFunctions.GetElementValueAsString(obj, 0x0020000E, false).Trim();
                        SopInstUID = DCXFunctions.GetElementValueAsString(obj, 0x00080018, false).Trim();
                        if (SerUID != string.Empty)
                        {
                            SerFolderPath = Path.Combine(StudyFolderPath, SerUID);
                            if (!IsPathInside(StudyFolderPath, SerFolderPath))
                                continue;
                            if (!Directory.Exists(SerFolderPath)) //Create sub folder
                                Directory.CreateDirectory(SerFolderPath);
                        }
                        else
                            SerFolderPath = StudyFolderPath;

                        // Copy instance
                        if (SopInstUID != string.Empty)
                            SerFolderPath = Path.Combine(SerFolderPath, SopInstUID + ".dcm");
                        else
                            SerFolderPath = Path.Combine(SerFolderPath, fi.Name);

                        if (!IsPathInside(StudyFolderPath, SerFolderPath))
                            continue;

                        // File.Copy does not overwrite, so an instance already present in the
                        // archive throws. The catch then skips the file, its source is not
                        // deleted, and no progress is reported for it.
                        File.Copy(fileToRead, SerFolderPath);

                        // The source is deleted only after a successful copy.
                        if (DeleteSource) File.Delete(fileToRead);
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    // Progress is reported as (total files, files processed). Skipped and failed
                    // files are not counted, so the count can end below the total.
                    numOfProcessFiles++;
                    if (updateGui != null) updateGui(allFiles.Length, numOfProcessFiles);
                }
            }
            catch (Exception)
            {
                // A failure outside the per-file handling, such as an unreadable folder during
                // listing, returns at once without rebuilding the folders gathered so far.
                return numOfInserted;
            }

            RebuildFromFiles(updateGui, PathToRebuild);

            return numOfInserted;
        }


        /// <summary>
        /// Rebuild the local database from the local archive path
        /// </summary>
        /// <returns>Number of folders that were successfully added to the DB</returns>
        public int RebuildFromFiles(RebuildUpdatingHook updateGui, List<string> foldersToRebuild = null)
        {
            DCXAPP tmpDCXAPP = StartLocalArchiveOperationLogging("RebuildFromFiles.log");

            string LocalArchivePath = Program.GetLocalArchivePath();

            //Clean current list in local archive
            if (foldersToRebuild != null)
            {
                foreach (string foldToDel in foldersToRebuild)
                {
                    // The study UID is recovered from the folder path by removing the archive path
                    // and all separators. For example, with archive "C:\LA", "C:\LA\1.2.3" becomes
                    // "1.2.3". The row is then deleted so that it can be re-inserted below.
                    _SQLDataBase.ExecuteQuery("DELETE FROM STUDIES WHERE " +
                   "(StudyUID = '" + SqlEscape(foldToDel.Replace(LocalArchivePath, "").Replace("\\", "").Replace("/", "")) + "')");
                }
            }
            else
            {
                // A full rebuild starts from an empty STUDIES table, so studies whose folders are
                // gone disappear.
                _SQLDataBase.ExecuteQuery("DELETE FROM STUDIES");
            }

            int numOfInserted = 0;

            string[] allRootFolders;
            if (foldersToRebuild != null)
                allRootFolders = foldersToRebuild.ToArray();
            else
                allRootFolders = Directory.GetDirectories(LocalArchivePath);

            ArchiveItem newItem = null;
            DCXOBJ obj = new DCXOBJClass();

            string Modalities = "";
            string BodyParts = "";
            foreach (string rootDir in allRootFolders)
            {
                // Reset for each folder so that one study's modalities are not appended to the
                // next.
                Modalities = "";
                BodyParts = "";

                // Instances are counted across all nesting levels, while series are only the
                // direct subfolders. These two counts become ImagesNum and SeriesNum.
                string[] allInstances = Directory.GetFiles(rootDir, "*.*", SearchOption.AllDirectories);
                string[] allSeries = Directory.GetDirectories(rootDir, "*.*", SearchOption.TopDirectoryOnly);
                tmpDCXAPP.WriteToLog(LOG_LEVEL.LOG_DEBUG, rootDir + " folder was scanned.");
                if (allInstances.Length == 0) continue; // No instances in folder --> check next folder

                // Open first file in root folder and insert this file data to DB
                try
                {
                    try
                    {
                        // If the first file cannot be opened, the object is emptied, so that no
                        // earlier folder's data is taken. The lookup of 0x00080016 then throws
                        // for the empty object and the outer catch skips the folder.
                        obj.openFile(allInstances[0]);
                    }
                    catch (Exception)
                    {
                        obj = new DCXOBJClass();
                        obj.getElementByTag(0x00080016);
                    }

                    tmpDCXAPP.WriteToLog(LOG_LEVEL.LOG_DEBUG, allInstances[0] + " file was opened.");


                    // With exactly one series folder, the first file's modality and body part are
                    // taken as the study's values. With no series folder (files stored directly in
                    // the study folder), the else loop runs over nothing and both strings stay
                    // empty.
                    if (allSeries.Length == 1)// only one series in the study [perform faster]
                    {
                        Modalities = DCXFunctions.GetElementValueAsString(obj, 0x00080060, false);
                        BodyParts = DCXFunctions.GetElementValueAsString(obj, 0x00180015, false);
                    }
                    else
                    {
                        // Build Modalities from all the series in the Study folder
                        foreach (string serFolder in allSeries)
                        {
                            foreach (string serFolderFile in allInstances)
                            {
                                // A file belongs to a series when its path contains the series
                                // folder path and a separator, so that folder "1.2.3" does not
                                // take a file of folder "1.2.34".
                                if (serFolderFile.Contains(serFolder + Path.DirectorySeparatorChar))
                                {
                                    try
                                    {
                                        DCXOBJ tmpObj = new DCXOBJClass();
                                        tmpObj.openFile(serFolderFile);

                                        Modalities += (DCXFunctions.GetElementValueAsString(tmpObj, 0x00080060, false) + "\\");
                                        if (DCXFunctions.GetElementValueAsString(tmpObj, 0x00180015, false) != "")
                                            BodyParts += (DCXFunctions.GetElementValueAsString(tmpObj, 0x00180015, false) + "\\");
                                    }
                                    catch
                                    {
                                    }
                                    // The break also runs after a file fails to open, so a series
                                    // whose first matching file is unreadable adds nothing.
                                    break; // Only one file in each serie is needed
                                }
                            }
                        }
                    }

                    // Patient and study fields come from the first file found, not from the folder
                    // name, so the row's UID is the one inside that file.
                    newItem = InsertStudyFromDICOM(obj, Modalities, BodyParts, allSeries.Length, allInstances.Length);
                    tmpDCXAPP.WriteToLog(LOG_LEVEL.LOG_DEBUG, "Study " + newItem.Study_Instance_UID + " was inserted to DB.");
                    numOfInserted++;

                    // Progress here is reported as (folders to rebuild, folders inserted so far).
                    if (updateGui != null) updateGui(allRootFolders.Length, numOfInserted);
                }
                catch (Exception)
                {
                }
            }

            return numOfInserted;
        }

        /// <summary>
        /// Removes studies that are older than the configured age and whose status matches the
        /// configured rule. Without settings, the defaults are one month and stored successfully.
        /// The mode Never stops before any study is read.
        /// </summary>
        public void CleanUp()
        {
            DeleteAfterMode mode = DeleteAfterMode.OneMonth;
            if (Program.config.IsKeyExists("DeleteAfter"))
                mode = (DeleteAfterMode)Program.config.GetIntegerValue("DeleteAfter");

            if (mode == DeleteAfterMode.Never) return;

            DeleteIfModes deleteIfMode = DeleteIfModes.StoredSuccessfully;

            if (Program.config.IsKeyExists("DeleteIf"))
                deleteIfMode = (DeleteIfModes)Program.config.GetIntegerValue("DeleteIf");

            BindingList<ArchiveItem> allRows = GetAllStudies();

            //Continue DeleteAfter pocessing
            foreach (ArchiveItem ai in allRows)
            {
                // Age is counted in whole days and compared strictly. With OneMonth, a study
                // created 30 days and 20 hours ago has Days = 30 and is kept; at 31 days it is
                // removed. Any mode value not listed leaves actByAge false, so nothing is deleted.
                int ageInDays = (DateTime.Now - ai.CreationDate).Days;
                bool actByAge = false;
                switch (mode)
                {
                    case DeleteAfterMode.OneDay: actByAge = ageInDays > 1;
                        break;
                    case DeleteAfterMode.OneWeek: actByAge = ageInDays > 7;
                        break;
                    case DeleteAfterMode.OneMonth: actByAge = ageInDays > 30;
                        break;
                    default:
                        break;
                }

                // check by status:
                if (!actByAge) continue;
                else
                {
                    bool actByStatus = false;
                    switch (deleteIfMode)
                    {
                        case DeleteIfModes.Always:
                            actByStatus = true;
                            break;
                        case DeleteIfModes.CommittedSuccessfully:
                            // ArchiveItem.Status holds the enum name produced by GetAllStudies, so
                            // the comparison is made against the name string.
                            actByStatus = ai.Status == StudyStatus.Committed.ToString();
                            break;
                        case DeleteIfModes.StoredSuccessfully:
                            actByStatus = ai.Status == StudyStatus.Stored_Remotely.ToString();
                            break;
                        // Any other DeleteIf value deletes nothing.
                        default:
                            break;
                    }

                    if (actByStatus)
                    {
                        DeleteStudy(ai);
                    }

                }


            }


        }

        #region Private methods
        /// <summary>
        /// Each call makes a new DCXAPP that logs at debug level to the named file in the logs
        /// folder. Callers write to it through WriteToLog.
        /// </summary>
        DCXAPP StartLocalArchiveOperationLogging(string LogFileName)
        {
            string logPath = Path.Combine(GlobalObjects.PathToLogs, LogFileName);

            DCXAPP tmpDCXAPP = new DCXAPPClass();

            tmpDCXAPP.LogLevel = LOG_LEVEL.LOG_DEBUG;
            tmpDCXAPP.StartLogging(logPath);

            return tmpDCXAPP;

        }




        /// <summary>
        /// Builds an ArchiveItem from the opened DICOM object and inserts it. Id -1, empty status,
        /// AE title and host, and port -1 are placeholders. InsertNewStudy writes status 0 and the
        /// current time regardless, and the returned item keeps Id -1.
        /// </summary>
        ArchiveItem InsertStudyFromDICOM(DCXOBJ obj, string Modalities, string BodyParts, int SerNum, int InstNum)
        {
            // The flag is true when the character-set element contains "192". It is passed only to
            // the free-text reads (patient ID and name, institution, study description); coded
            // values are read with false.
            bool utf8 = DCXFunctions.GetElementValueAsString(obj, 0x00080005, false).Contains("192");
            ArchiveItem newItem = new ArchiveItem(-1,                                                    // id
            DCXFunctions.GetElementValueAsString(obj, 0x00100020, utf8),// Patient_ID
            DCXFunctions.GetElementValueAsString(obj, 0x00100010, utf8),// Patient_Name
            DCXFunctions.GetElementValueAsString(obj, 0x00100040, false),    // Patient_Sex
            DCXFunctions.GetElementValueAsString(obj, 0x00100030, false),    // Patient_Birth_Date
            DCXFunctions.GetElementValueAsString(obj, 0x0020000D, false),    // Study_Instance_UID
            DCXFunctions.GetElementValueAsString(obj, 0x00080020, false),    // Study_Date
            "",                                         // Study_Status
            DateTime.Now,                                                   // Creation_Date
            DCXFunctions.GetElementValueAsString(obj, 0x00080050, false),    // AccessionNumber            
            "",                                         //AETitle
            "",                                         //Host
            -1,                                        // Port
            DCXFunctions.GetElementValueAsString(obj, 0x00080080, utf8),// Institution_Name
            SerNum,                                    // Series_Num
            InstNum,                                    // Images_Num,
            DCXFunctions.GetElementValueAsString(obj, 0x00081030, utf8),// StudyDescription
            Modalities,                                 // ModalitiesInStudy
            BodyParts);                                 // BodyPartExamined

            InsertNewStudy(newItem);
            return newItem;

        }

        /// <summary>
        /// Both paths are resolved to full paths, so ".." segments are applied before comparing. A
        /// separator is appended to the base so that "C:\LA" does not accept "C:\LA2\x". The
        /// comparison ignores case, and an empty base means the current folder. A path equal to the
        /// base itself, with no trailing separator, is not inside.
        /// </summary>
        private static bool IsPathInside(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Doubles each single quote so that the value stays inside a '...' literal. For example,
        /// "it's" becomes "it''s". A null value gives an empty string, and other objects are
        /// escaped through their ToString.
        /// </summary>
        static string SqlEscape(object value)
        {
            if (value == null) return "";
            return value.ToString().Replace("'", "''");
        }

        #endregion Private methods

        #endregion Study DB functions

    }
}
