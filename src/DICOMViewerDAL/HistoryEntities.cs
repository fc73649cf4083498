/*
 * Plain data types for the viewing history: a HistorySet is one opening and holds the HistoryItems
 * of the DICOM files it read. The two enums tag how the files were opened and which time range is
 * listed. The viewer builds sets and items with -1 ids and fills SetId once the set has been
 * stored.
 */
using System;
using System.Collections.Generic;

namespace DICOMViewerDAL
{
    /// <summary>
    /// The viewer's period list maps its four choices to the first four values by index; All is not
    /// among them.
    /// </summary>
    public enum HistoryPeriod
    {
        Today,
        LastWeek,
        LastMonth,
        Older,
        All,
    }

    /// <summary>
    /// The viewer picks the value from the first opened path only.
    /// </summary>
    public enum HistoryActionType
    {
        OpenFiles,
        OpenFolder,
        OpenDICOMDIR,
    }

    /// <summary>One opening of files in the viewer, with the items it opened.</summary>
    public class HistorySet
    {
        public int SetId { get; set; }
        public HistoryActionType ActionType { get; set; }
        public DateTime OpenDate { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// The list is created with the set and never replaced; AddItem appends to it without
        /// checking for duplicates.
        /// </summary>
        public List<HistoryItem> Items { get; } = new List<HistoryItem>();

        public HistorySet(int setId, HistoryActionType actionType, DateTime openDate, string path)
        {
            SetId = setId;
            ActionType = actionType;
            OpenDate = openDate;
            Path = path;
        }

        public void AddItem(HistoryItem item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// Today is the same calendar day as now; the other periods take OpenDate's day between
        /// the days of from and to, both included; All takes every set.
        /// </summary>
        public bool SuitForPeriod(HistoryPeriod period, DateTime from, DateTime to)
        {
            // Today ignores from and to and compares with the current date. The other ranged
            // periods compare calendar days only: with from at 10:00 on one day and to at 08:00
            // six days later, a set opened at 23:00 on that last day still matches.
            switch (period)
            {
                case HistoryPeriod.Today:
                    return OpenDate.Date == DateTime.Today;
                case HistoryPeriod.All:
                    return true;
                default:
                    return OpenDate.Date >= from.Date && OpenDate.Date <= to.Date;
            }
        }
    }

    /// <summary>One opened DICOM instance.</summary>
    public class HistoryItem
    {
        public int ActionId { get; set; }
        public HistoryActionType ActionType { get; set; }
        public DateTime OpenDate { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// This stays -1 until RecordHistory copies in the id returned for the stored set.
        /// </summary>
        public int SetId { get; set; }
        public string Patient_ID { get; set; }
        public string Patient_Name { get; set; }
        public string Patient_Sex { get; set; }
        public string Patient_Birth_Date { get; set; }
        public string Study_Instance_UID { get; set; }
        public string StudyID { get; set; }
        public string Study_Date { get; set; }
        public string AccessionNumber { get; set; }
        public string Modality { get; set; }
        public string SeriesNumber { get; set; }
        public string SeriesInstanceUID { get; set; }
        public string SOPClassUID { get; set; }
        public string SOPInstanceUID { get; set; }
        /// <summary>
        /// DICOM values are kept as the text read from the file; nothing here parses or checks
        /// dates or numbers.
        /// </summary>
        public string InstanceNumber { get; set; }

        public HistoryItem(int actionId, HistoryActionType actionType, DateTime openDate, string path, int setId,
            string patientId, string patientName, string patientSex, string patientBirthDate, string studyInstanceUID,
            string studyId, string studyDate, string accessionNumber, string modality, string seriesNumber,
            string seriesInstanceUID, string sopClassUID, string sopInstanceUID, string instanceNumber)
        {
            ActionId = actionId;
            ActionType = actionType;
            OpenDate = openDate;
            Path = path;
            SetId = setId;
            Patient_ID = patientId;
            Patient_Name = patientName;
            Patient_Sex = patientSex;
            Patient_Birth_Date = patientBirthDate;
            Study_Instance_UID = studyInstanceUID;
            StudyID = studyId;
            Study_Date = studyDate;
            AccessionNumber = accessionNumber;
            Modality = modality;
            SeriesNumber = seriesNumber;
            SeriesInstanceUID = seriesInstanceUID;
            SOPClassUID = sopClassUID;
            SOPInstanceUID = sopInstanceUID;
            InstanceNumber = instanceNumber;
        }
    }
}
