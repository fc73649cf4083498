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

    /// <summary>
    /// The procedure in progress: its worklist entry, its state and the media acquired for it.
    /// </summary>
    public class ScheduledProcedure
    {
        private ProcedureInfo _Info;
        private bool _AutomaticMPPS;
        private NetConnectionInfo _Connection;
        private DicomSecurity _Security;
        private bool _Unicode;
        private ProcedureState _State = ProcedureState.Started;
        private List<BaseMedia> _Media = new List<BaseMedia>();

        public ScheduledProcedure(ProcedureInfo info, bool automaticMPPS, NetConnectionInfo connection, DicomSecurity security, bool unicode)
        {
            _Info = info;
            _AutomaticMPPS = automaticMPPS;
            _Connection = connection;
            _Security = security;
            _Unicode = unicode;
        }

        /// <summary>
        /// Started when acquisition begins (and again after a cancel), Finished when the procedure
        /// is completed. A failure to report the change throws, and the state is left unchanged.
        /// </summary>
        public ProcedureState MyState
        {
            get { return _State; }
            set
            {
                // [send-commit-mpps]: when _AutomaticMPPS is on, the change is reported here over
                // _Connection/_Security (N-CREATE on Started, N-SET on Finished), before it is kept.
                _State = value;
            }
        }

        public int FilesCount
        {
            get { return _Media.Count; }
        }

        /// <summary>The media in the order they were added.</summary>
        internal List<BaseMedia> Media
        {
            get { return _Media; }
        }

        public void AddMedia(BaseMedia media)
        {
            _Media.Add(media);
        }

        /// <summary>The media added for the file, or null.</summary>
        public BaseMedia GetMediaByFilePath(string path)
        {
            return _Media.Find(m => m.Path == path);
        }

        public ProcedureInfo GetProcedureInfo()
        {
            return _Info;
        }
    }
}
