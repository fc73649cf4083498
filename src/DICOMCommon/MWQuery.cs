using System;
using System.Globalization;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>Raised per result, and once with a null entry and the reason on error.</summary>
    public delegate void MWQueryResultUpdatingHook(MWQueryEntry entry, bool cancel, string error);

    /// <summary>One scheduled procedure step of the worklist; Original* hold the DICOM values, the others what the grid shows.</summary>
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

        /// <summary>The entry of one C-FIND result.</summary>
        public MWQueryEntry(DCXOBJClass result)
        {
            DCXOBJClass sps = MWQuery.Item(result, 0x00400100) ?? new DCXOBJClass();
            PatientID = MWQuery.Text(result, 0x00100020);
            PatientName = MWQuery.Text(result, 0x00100010);
            string[] names = PatientName.Split('^');
            LastName = names[0];
            FirstName = names.Length > 1 ? names[1] : "";
            OriginalPatientBirthDate = MWQuery.Text(result, 0x00100030);
            PatientBirthDate = DisplayDate(OriginalPatientBirthDate);
            PatientSex = MWQuery.Text(result, 0x00100040);
            AccessionNumber = MWQuery.Text(result, 0x00080050);
            StudyUID = MWQuery.Text(result, 0x0020000D);
            OriginalProcedureStartDate = MWQuery.Text(sps, 0x00400002);
            ProcedureStartDate = DisplayDate(OriginalProcedureStartDate);
            OriginalProcedureStartTime = MWQuery.Text(sps, 0x00400003);
            ProcedureStartTime = DisplayTime(OriginalProcedureStartTime);
            Modality = MWQuery.Text(sps, 0x00080060);
            RequestedProcedureID = MWQuery.Text(result, 0x00401001);
            RequestedProcedureDescription = MWQuery.Text(result, 0x00321060);
            ScheduledProcedureStepID = MWQuery.Text(sps, 0x00400009);
            ScheduledProcedureStepDescription = MWQuery.Text(sps, 0x00400007);
            StationName = MWQuery.Text(sps, 0x00400010);
            if (StationName == "") StationName = MWQuery.Text(sps, 0x00400001);
            ReferringPhysiciansName = MWQuery.Text(result, 0x00080090);
        }

        /// <summary>A DA value in the culture's short date form; the value itself when it is no date.</summary>
        static string DisplayDate(string da)
        {
            DateTime d;
            if (DateTime.TryParseExact(da.Replace(".", ""), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d.ToShortDateString();
            return da;
        }

        /// <summary>A TM value (HH, HHmm, HHmmss[.ffffff]) as the culture's short time; the value itself when it is no time.</summary>
        static string DisplayTime(string tm)
        {
            string t = tm.Replace(":", "");
            int dot = t.IndexOf('.');
            if (dot >= 0) t = t.Substring(0, dot);
            DateTime d;
            if (t.Length >= 2 && t.Length <= 6 && t.Length % 2 == 0
                && DateTime.TryParseExact(t.PadRight(6, '0'), "HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d.ToShortTimeString();
            return tm;
        }
    }

    /// <summary>A Modality Worklist C-FIND.</summary>
    public class MWQuery
    {
        public event MWQueryResultUpdatingHook MWQueryResultUpdatingHookHandler;

        readonly DCXOBJClass _Identifier;
        bool _Canceled;

        /// <summary>
        /// Builds the identifier: the Scheduled Procedure Step's station AE title (this AE's with
        /// forThisAE, else stationName), start date (dateRange, today with forToday), start time and
        /// modality; patient name (a trailing '*' added), patient ID, accession number and requested
        /// procedure ID; empty keys for every other value an entry shows. storageAE and advancedFilter
        /// are not used (the caller leaves the filter values empty without the advanced filter).
        /// </summary>
        public MWQuery(string stationName, string dateRange, string startTime, bool advancedFilter, string storageAE,
            string modality, bool forToday, bool forThisAE, string localAE, string patientID, string patientName,
            string accessionNumber, string requestedProcedureID, bool unicode)
        {
            string name = (patientName ?? "").Trim();
            if (name != "" && !name.EndsWith("*")) name += "*";
            string date = dateRange ?? "";
            if (date == "" && forToday) date = DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

            DCXOBJClass sps = new DCXOBJClass();
            sps.SetString(0x00080060, modality ?? "");
            sps.SetString(0x00400001, forThisAE ? localAE ?? "" : (stationName ?? "").Trim());
            sps.SetString(0x00400002, date);
            sps.SetString(0x00400003, startTime ?? "");
            sps.SetString(0x00400007, "");
            sps.SetString(0x00400009, "");
            sps.SetString(0x00400010, "");

            _Identifier = new DCXOBJClass();
            if (unicode) _Identifier.SetString(0x00080005, "ISO_IR 192");
            _Identifier.SetString(0x00080050, (accessionNumber ?? "").Trim());
            _Identifier.SetString(0x00080090, "");
            _Identifier.SetString(0x00100010, name);
            _Identifier.SetString(0x00100020, (patientID ?? "").Trim());
            _Identifier.SetString(0x00100030, "");
            _Identifier.SetString(0x00100040, "");
            _Identifier.SetString(0x0020000D, "");
            _Identifier.SetString(0x00321060, "");
            DCXELMClass sequence = new DCXELMClass(0x00400100);
            sequence.Items = new List<DCXOBJClass> { sps };
            _Identifier.insertElement(sequence);
            _Identifier.SetString(0x00401001, (requestedProcedureID ?? "").Trim());
        }

        /// <summary>Runs the query; results and errors come through MWQueryResultUpdatingHookHandler.</summary>
        public void Run(int timeout, string localAE, string targetAE, string host, ushort port, string logName, bool useTLS, DicomSecurity security)
        {
            _Canceled = false;
            DCXAPP log = NetLog.Start(logName);
            try
            {
                using (NetAssociation a = new NetAssociation(localAE, targetAE))
                {
                    a.Log = log;
                    a.AddPresentationContext(NetSOPClass.ModalityWorklistFind, DCXTransferSyntax.ExplicitLittleEndian, DCXTransferSyntax.ImplicitLittleEndian);
                    a.Connect(host, port, timeout, useTLS ? security.GetClientSecurity(SecurityType.MWL) : null);
                    ushort status = a.Find(NetSOPClass.ModalityWorklistFind, _Identifier, result =>
                    {
                        // A server that leaves out the character set asked for (wlmscpfs does)
                        // answers in it: the unicode query's text is UTF-8.
                        if (Text(result, 0x00080005) == "" && Text(_Identifier, 0x00080005) != "")
                            result.SetString(0x00080005, Text(_Identifier, 0x00080005));
                        MWQueryResultUpdatingHookHandler?.Invoke(new MWQueryEntry(result), false, "");
                        return true;
                    });
                    // 0xFE00: the server ended the matching on a C-CANCEL.
                    _Canceled = status == 0xFE00;
                    a.Release();
                }
            }
            catch (Exception ex)
            {
                log.WriteToLog(LOG_LEVEL.LOG_ERROR, "Worklist query failed: " + ex.Message);
                MWQueryResultUpdatingHookHandler?.Invoke(null, false, ex.Message);
            }
        }

        public bool WasCanceled()
        {
            return _Canceled;
        }

        /// <summary>An element's text, padding removed; "" when missing.</summary>
        internal static string Text(DCXOBJClass obj, int tag)
        {
            DCXELMClass e = obj.Elements.FirstOrDefault(x => x.Tag == tag);
            return e == null ? "" : e.Value.Trim();
        }

        /// <summary>The first item of a sequence, or null.</summary>
        internal static DCXOBJClass Item(DCXOBJClass obj, int tag)
        {
            DCXELMClass e = obj.Elements.FirstOrDefault(x => x.Tag == tag);
            return e != null && e.Items != null && e.Items.Count > 0 ? e.Items[0] : null;
        }
    }
}
