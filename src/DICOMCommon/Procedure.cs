using System;
using System.Collections.Generic;

namespace DICOMCommon
{
    public enum ProcedureState
    {
        Started,
        Finished,
    }

    public class PatientInfo
    {
        public string Patient_ID = "";
        public string Patient_Name = "";
        public string PatientBirthDate = "";
        public string PatientSex = "";
    }

    /// <summary>The worklist entry a procedure acquires for, and what was written for it.</summary>
    public class ProcedureInfo
    {
        public PatientInfo PatientInfo = new PatientInfo();
        public string AccNo = "";
        public string StudyInstanceUID = "";
        public string StudyDate = "";
        public string StudyTime = "";
        public string Modality = "";
        public string RequestedProcedureID = "";
        public string RequestedProcedureDescription = "";
        public string ScheduledProcedureStepID = "";
        public string ScheduledProcedureStepDescription = "";
        public string StationName = "";
        public string ReferringPhysiciansName = "";
        public string InstitutionName = "";
        public string BodyPartExamined = "";
        public int NumOfSeries;
        public int NumOfImages;
        /// <summary>The study folder written.</summary>
        public string OutputPath = "";
    }

    public class ScheduledProcedure
    {
        public ScheduledProcedure(ProcedureInfo info, bool automaticMPPS, NetConnectionInfo connection, DicomSecurity security, bool unicode)
        {
            throw new NotImplementedException("[acquire-convert]");
        }

        public ProcedureState MyState
        {
            get { throw new NotImplementedException("[acquire-convert]"); }
            set { throw new NotImplementedException("[acquire-convert]"); }
        }

        public int FilesCount
        {
            get { throw new NotImplementedException("[acquire-convert]"); }
        }

        public void AddMedia(BaseMedia media)
        {
            throw new NotImplementedException("[acquire-convert]");
        }

        public BaseMedia GetMediaByFilePath(string path)
        {
            throw new NotImplementedException("[acquire-convert]");
        }

        public ProcedureInfo GetProcedureInfo()
        {
            throw new NotImplementedException("[acquire-convert]");
        }
    }
}
