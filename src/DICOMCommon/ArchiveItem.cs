/*
 * Holds one archive study as plain, settable properties. The constructor copies each of its
 * nineteen arguments into the matching property, in declaration order, without checking or
 * converting anything, so null strings are stored as given.
 */
using System;

namespace DICOMCommon
{
    /// <summary>One study of the local archive, as a row of the STUDIES table.</summary>
    public class ArchiveItem
    {
        public int Id { get; set; }
        public string Patient_ID { get; set; }
        public string Patient_Name { get; set; }
        public string Patient_Sex { get; set; }
        public string Patient_Birth_Date { get; set; }
        public string Study_Instance_UID { get; set; }
        public string Study_Date { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// CreationDate is the one real DateTime; the study and birth dates stay as the strings
        /// they were given and are never parsed here.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public string AccessionNumber { get; set; }
        public string AETitle { get; set; }
        public string Host { get; set; }
        /// <summary>
        /// Port, Series_Num and Images_Num are plain ints, so zero is a stored value like any
        /// other.
        /// </summary>
        public int Port { get; set; }
        public string Institution_Name { get; set; }
        public int Series_Num { get; set; }
        public int Images_Num { get; set; }
        public string Study_Description { get; set; }
        public string Modalities_In_Study { get; set; }
        public string Body_Part_Examined { get; set; }

        /// <summary>
        /// Arguments are positional and many share the string type, so swapping two of them
        /// compiles silently; callers must follow this exact order.
        /// </summary>
        public ArchiveItem(int id, string patientId, string patientName, string patientSex, string patientBirthDate,
            string studyInstanceUID, string studyDate, string status, DateTime creationDate, string accessionNumber,
            string aeTitle, string host, int port, string institutionName, int seriesNum, int imagesNum,
            string studyDescription, string modalitiesInStudy, string bodyPartExamined)
        {
            Id = id;
            Patient_ID = patientId;
            Patient_Name = patientName;
            Patient_Sex = patientSex;
            Patient_Birth_Date = patientBirthDate;
            Study_Instance_UID = studyInstanceUID;
            Study_Date = studyDate;
            Status = status;
            CreationDate = creationDate;
            AccessionNumber = accessionNumber;
            AETitle = aeTitle;
            Host = host;
            Port = port;
            Institution_Name = institutionName;
            Series_Num = seriesNum;
            Images_Num = imagesNum;
            Study_Description = studyDescription;
            Modalities_In_Study = modalitiesInStudy;
            Body_Part_Examined = bodyPartExamined;
        }
    }
}
