using System;

namespace DICOMCommon
{
    /// <summary>Raised per result, and once with a null entry and the reason on error.</summary>
    public delegate void MWQueryResultUpdatingHook(MWQueryEntry entry, bool cancel, string error);

    public class MWQueryEntry
    {
        public string PatientID { get; set; }
        public string PatientName { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string PatientBirthDate { get; set; }
        public string OriginalPatientBirthDate { get; set; }
        public string PatientSex { get; set; }
        public string AccessionNumber { get; set; }
        public string StudyUID { get; set; }
        public string ProcedureStartDate { get; set; }
        public string OriginalProcedureStartDate { get; set; }
        public string ProcedureStartTime { get; set; }
        public string OriginalProcedureStartTime { get; set; }
        public string Modality { get; set; }
        public string RequestedProcedureID { get; set; }
        public string RequestedProcedureDescription { get; set; }
        public string ScheduledProcedureStepID { get; set; }
        public string ScheduledProcedureStepDescription { get; set; }
        public string StationName { get; set; }
        public string ReferringPhysiciansName { get; set; }
    }

    /// <summary>A Modality Worklist C-FIND.</summary>
    public class MWQuery
    {
        public event MWQueryResultUpdatingHook MWQueryResultUpdatingHookHandler;

        public MWQuery(string stationName, string dateRange, string startTime, bool advancedFilter, string storageAE,
            string modality, bool forToday, bool forThisAE, string localAE, string patientID, string patientName,
            string accessionNumber, string requestedProcedureID, bool unicode)
        {
            throw new NotImplementedException("[worklist]");
        }

        public void Run(int timeout, string localAE, string targetAE, string host, ushort port, string logName, bool useTLS, DicomSecurity security)
        {
            throw new NotImplementedException("[worklist]");
        }

        public bool WasCanceled()
        {
            throw new NotImplementedException("[worklist]");
        }
    }
}
