/*
 * Sends the result of a procedure to the DICOM servers. StudySender.Send reads every file under a
 * study folder and stores the readable ones on one association. It sorts the outcome into
 * SendStudyResult, whose Stored list holds NetCommitItem values, the type Commit takes for a
 * storage commitment request. Between calls of Report, PerformedProcedureStep remembers whether a
 * step is in progress and its instance UID, so one N-CREATE is followed by at most one N-SET.
 * CreateAttributes builds the create dataset from the procedure's patient and schedule data.
 * SetAttributes builds the set dataset from the files under the output folder, grouped into one
 * item per series.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>The instances of a study the storage server took, and the files it did not, each with the reason.</summary>
    public class SendStudyResult
    {
        /// <summary>
        /// Filled during Send with the SOP class and instance UID of each file whose C-STORE status
        /// was success or a warning.
        /// </summary>
        public List<NetCommitItem> Stored = new List<NetCommitItem>();
        /// <summary>
        /// One text per file: its path, then the reason, which is a read error, a refusal status or
        /// a per-file exception.
        /// </summary>
        public List<string> NotStored = new List<string>();
    }

    /// <summary>Sends a study to the storage server (C-STORE) and asks it to commit them (storage commitment).</summary>
    public static class StudySender
    {
        /// <summary>
        /// C-STORE of every DICOM file under the study folder on one association. Throws with the
        /// reason when there is nothing to send or the association can not be had or is lost; a
        /// file the server refuses goes to NotStored.
        /// </summary>
        public static SendStudyResult Send(string logName, string studyFolder, string localAE, string targetAE, string host, ushort port,
            int timeout, bool useTLS, DicomSecurity security, SecurityType type)
        {
            SendStudyResult result = new SendStudyResult();
            DCXAPP log = NetLog.Start(logName);
            try
            {
                List<NetStoreFile> files = new List<NetStoreFile>();
                // A missing folder reads as empty and ends in the no-files exception below. Files
                // are sorted by path, so they go out in a repeatable order.
                if (Directory.Exists(studyFolder))
                    foreach (string path in Directory.GetFiles(studyFolder, "*", SearchOption.AllDirectories).OrderBy(p => p))
                    {
                        try
                        {
                            // A file that can not be read as DICOM throws COMException; it is
                            // recorded and skipped, so one bad file does not stop the study.
                            files.Add(NetStoreFile.Read(path));
                        }
                        catch (COMException ex)
                        {
                            result.NotStored.Add(path + ": " + ex.Message);
                        }
                    }
                // This exception leaves through the outer catch, so the NotStored reasons gathered
                // so far are not returned to the caller.
                if (files.Count == 0)
                    throw new COMException("No DICOM files to send in " + studyFolder);

                using (NetAssociation a = new NetAssociation(localAE, targetAE))
                {
                    a.Log = log;
                    // Presentation contexts are proposed in the association request, so they must
                    // be built from the files before Connect.
                    a.AddStorageContexts(files);
                    a.Connect(host, port, timeout, useTLS ? security.GetClientSecurity(type) : null);
                    foreach (NetStoreFile f in files)
                    {
                        try
                        {
                            // Example: status 0xB007 masked with 0xF000 gives 0xB000, so the file
                            // counts as stored. Status 0xA700 is neither 0 nor a warning, so the
                            // file goes to NotStored as "status 0xA700 (...)" plus any error
                            // comment.
                            NetMessage rsp = a.Store(f);
                            // Success, or a warning (coercion, elements discarded): stored.
                            if (rsp.Status == 0 || (rsp.Status & 0xF000) == 0xB000)
                                result.Stored.Add(new NetCommitItem(f.SOPClassUID, f.SOPInstanceUID));
                            else
                                result.NotStored.Add(f.Path + ": status 0x" + rsp.Status.ToString("X4") + " (" + NetCommand.StatusText(rsp.Status) + ")"
                                    + (rsp.ErrorComment != "" ? " " + rsp.ErrorComment : ""));
                        }
                        catch (COMException ex)
                        {
                            // A lost association would make every later file fail too, so the
                            // whole send is aborted and the exception rethrown. While the
                            // association is still open, the error counts against this file only.
                            if (!a.IsOpen) throw;
                            result.NotStored.Add(f.Path + ": " + ex.Message);
                        }
                    }
                    a.Release();
                }
                log.WriteToLog(LOG_LEVEL.LOG_INFO, result.Stored.Count + " file(s) stored, " + result.NotStored.Count + " not stored");
                return result;
            }
            catch (Exception ex)
            {
                log.WriteToLog(LOG_LEVEL.LOG_ERROR, "Sending failed: " + ex.Message);
                // Logged, then rethrown unchanged, so the caller sees the original exception.
                throw;
            }
        }

        /// <summary>
        /// Storage commitment of the instances by the storage server; the report comes on the same
        /// association or to localPort. Throws with the reason when the request fails or no report
        /// comes within the timeout.
        /// </summary>
        public static NetCommitResult Commit(string logName, IList<NetCommitItem> instances, string localAE, string targetAE, string host, ushort port,
            int localPort, int timeout, bool useTLS, DicomSecurity security, SecurityType type)
        {
            DCXAPP log = NetLog.Start(logName);
            try
            {
                using (NetAssociation a = new NetAssociation(localAE, targetAE))
                {
                    a.Log = log;
                    // Both little-endian transfer syntaxes are offered for the commitment context.
                    a.AddPresentationContext(NetCommitment.SOPClass, DCXTransferSyntax.ExplicitLittleEndian, DCXTransferSyntax.ImplicitLittleEndian);
                    a.Connect(host, port, timeout, useTLS ? security.GetClientSecurity(type) : null);
                    // The result is returned from inside the using block, so the association is
                    // disposed on this path just as on a failure.
                    return a.RequestCommitment(instances, localPort);
                }
            }
            catch (Exception ex)
            {
                log.WriteToLog(LOG_LEVEL.LOG_ERROR, "Storage commitment failed: " + ex.Message);
                throw;
            }
        }
    }

    /// <summary>
    /// The Modality Performed Procedure Step of a procedure, sent to the worklist server: N-CREATE
    /// IN PROGRESS when the procedure starts, N-SET COMPLETED with the performed series when it
    /// finishes, N-SET DISCONTINUED when a started procedure is set back to Started (cancelled).
    /// </summary>
    internal class PerformedProcedureStep
    {
        const string LogName = "LastMPPS.log";
        /// <summary>
        /// True from a Started report until the next report, even when the N-CREATE failed.
        /// </summary>
        bool _InProgress;
        /// <summary>
        /// UID returned by the N-CREATE. It is null when no step is open or the create failed, and
        /// it is cleared whenever _InProgress goes false.
        /// </summary>
        string _InstanceUID;

        /// <summary>
        /// Reports the procedure's new state. A failure is logged and shown, and the procedure goes
        /// on; a step that could not be created is not set later.
        /// </summary>
        public void Report(ProcedureState state, ProcedureInfo info, NetConnectionInfo connection, DicomSecurity security, bool unicode)
        {
            // Taken before the fields are reset, because the N-SET lambda still needs the UID
            // after _InstanceUID is cleared.
            string uid = _InstanceUID;
            string what = "";
            DCXAPP log = NetLog.Start(LogName);
            try
            {
                // Started while idle creates the step. Any report while in progress ends it:
                // COMPLETED for Finished, DISCONTINUED for every other state, Started included.
                // Any other report while idle does nothing.
                if (state == ProcedureState.Started && !_InProgress)
                {
                    // Set before the N-CREATE, so a failed create still leaves the step counted as
                    // in progress, with _InstanceUID still null.
                    _InProgress = true;
                    what = "MPPS N-CREATE (IN PROGRESS)";
                    _InstanceUID = Send(log, connection, security, a => a.CreateInstance(NetMpps.SOPClass, "", CreateAttributes(info, connection, unicode)));
                }
                else if (_InProgress)
                {
                    _InProgress = false;
                    _InstanceUID = null;
                    // A step whose create failed has no UID, so the flags are cleared and nothing
                    // is sent.
                    if (uid == null)
                        return;
                    string status = state == ProcedureState.Finished ? "COMPLETED" : "DISCONTINUED";
                    what = "MPPS N-SET (" + status + ")";
                    Send(log, connection, security, a =>
                    {
                        a.SetInstance(NetMpps.SOPClass, uid, SetAttributes(status, info, unicode));
                        return uid;
                    });
                }
            }
            catch (Exception ex)
            {
                log.WriteToLog(LOG_LEVEL.LOG_ERROR, what + " failed: " + ex.Message);
                // Not rethrown: the user is told, and the procedure is not stopped.
                MessageBox.Show(what + " to " + (connection != null ? connection.CalledETitle : "") + " failed:\r\n" + ex.Message + "\r\nThe procedure goes on.", "MPPS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>One operation on an association to the worklist server; TLS as the worklist query takes it ("MWUseTLS").</summary>
        static string Send(DCXAPP log, NetConnectionInfo c, DicomSecurity security, Func<NetAssociation, string> operation)
        {
            NetTlsSettings tls = null;
            try
            {
                // TLS is used only when a DicomSecurity is given and the MWUseTLS setting is on.
                // If the worklist link's settings were never set, the COMException is swallowed
                // and the association goes out without TLS.
                if (security != null && DICOMIZER.Program.config.GetBooleanValue("MWUseTLS")) tls = security.GetClientSecurity(SecurityType.MWL);
            }
            catch (COMException) { }
            using (NetAssociation a = new NetAssociation(c.CallingAETitle, c.CalledETitle))
            {
                a.Log = log;
                a.AddPresentationContext(NetMpps.SOPClass, DCXTransferSyntax.ExplicitLittleEndian, DCXTransferSyntax.ImplicitLittleEndian);
                a.Connect(c.Host, c.Port, c.Timeout, tls);
                // The operation returns the UID to log and hand back: what CreateInstance returns
                // for N-CREATE, and the existing UID for N-SET.
                string uid = operation(a);
                // An exception from the operation skips the release and the log line and reaches
                // Report's catch.
                a.Release();
                log.WriteToLog(LOG_LEVEL.LOG_INFO, "MPPS " + uid + " done");
                return uid;
            }
        }

        /// <summary>
        /// Builds the N-CREATE dataset for a step IN PROGRESS. Attributes given an empty string or
        /// an empty sequence are put into the dataset without a value rather than left out.
        /// </summary>
        static DCXOBJClass CreateAttributes(ProcedureInfo info, NetConnectionInfo c, bool unicode)
        {
            DCXOBJClass ds = new DCXOBJClass();
            // With unicode, the specific character set is UTF-8 (ISO_IR 192), so names can carry
            // any text.
            if (unicode) ds.SetString(0x00080005, "ISO_IR 192");
            // An empty modality becomes "OT".
            ds.SetString(0x00080060, info.Modality != "" ? info.Modality : "OT");
            ds.insertElement(Sequence(0x00081032));
            ds.insertElement(Sequence(0x00081120));
            ds.SetString(0x00100010, info.PatientInfo.Patient_Name);
            ds.SetString(0x00100020, info.PatientInfo.Patient_ID);
            ds.SetString(0x00100030, info.PatientInfo.PatientBirthDate);
            ds.SetString(0x00100040, info.PatientInfo.PatientSex);
            ds.SetString(0x00200010, "");
            ds.SetString(0x00400241, c.CallingAETitle);
            ds.SetString(0x00400242, info.StationName);
            ds.SetString(0x00400243, "");
            // Dates and times use DICOM's yyyyMMdd and HHmmss forms, read from the local clock.
            ds.SetString(0x00400244, DateTime.Now.ToString("yyyyMMdd"));
            ds.SetString(0x00400245, DateTime.Now.ToString("HHmmss"));
            ds.SetString(0x00400250, "");
            ds.SetString(0x00400251, "");
            // The status that the later N-SET changes to COMPLETED or DISCONTINUED.
            ds.SetString(0x00400252, "IN PROGRESS");
            ds.SetString(0x00400253, DateTime.Now.ToString("yyyyMMddHHmmss"));
            ds.SetString(0x00400254, info.ScheduledProcedureStepDescription);
            ds.SetString(0x00400255, "");
            ds.insertElement(Sequence(0x00400260));
            ds.insertElement(Sequence(0x00400340));

            // The single item of the scheduled step sequence, which ties the step to info's study,
            // accession number and scheduled and requested procedure.
            DCXOBJClass step = new DCXOBJClass();
            step.SetString(0x00080050, info.AccNo);
            step.insertElement(Sequence(0x00081110));
            step.SetString(0x0020000D, info.StudyInstanceUID);
            step.SetString(0x00321060, info.RequestedProcedureDescription);
            step.SetString(0x00400007, info.ScheduledProcedureStepDescription);
            step.insertElement(Sequence(0x00400008));
            step.SetString(0x00400009, info.ScheduledProcedureStepID);
            step.SetString(0x00401001, info.RequestedProcedureID);
            ds.insertElement(Sequence(0x00400270, step));
            return ds;
        }

        /// <summary>The final status with the end date and time, and the series written under the study folder.</summary>
        static DCXOBJClass SetAttributes(string status, ProcedureInfo info, bool unicode)
        {
            // Only the end date and time, the status and the series are sent; nothing set at
            // create time is repeated.
            DCXOBJClass ds = new DCXOBJClass();
            if (unicode) ds.SetString(0x00080005, "ISO_IR 192");
            ds.SetString(0x00400250, DateTime.Now.ToString("yyyyMMdd"));
            ds.SetString(0x00400251, DateTime.Now.ToString("HHmmss"));
            ds.SetString(0x00400252, status);

            // Series items are keyed by series UID, so all files of one series share one item. The
            // first file read of a series supplies its description and protocol.
            Dictionary<string, DCXOBJClass> series = new Dictionary<string, DCXOBJClass>();
            // Files are read in path order; a file that does not open as DICOM is skipped without
            // notice.
            if (info.OutputPath != "" && Directory.Exists(info.OutputPath))
                foreach (string path in Directory.GetFiles(info.OutputPath, "*", SearchOption.AllDirectories).OrderBy(p => p))
                {
                    DCXOBJClass file = new DCXOBJClass();
                    try
                    {
                        file.openFile(path);
                    }
                    catch (COMException)
                    {
                        continue;
                    }
                    string seriesUID = DCXFunctions.GetElementValueAsString(file, 0x0020000E, unicode);
                    DCXOBJClass item;
                    if (!series.TryGetValue(seriesUID, out item))
                    {
                        item = new DCXOBJClass();
                        if (unicode) item.SetString(0x00080005, "ISO_IR 192");
                        string description = DCXFunctions.GetElementValueAsString(file, 0x0008103E, unicode);
                        string protocol = DCXFunctions.GetElementValueAsString(file, 0x00181030, unicode);
                        item.SetString(0x00080054, "");
                        item.SetString(0x0008103E, description);
                        item.SetString(0x00081050, "");
                        item.SetString(0x00081070, "");
                        item.insertElement(Sequence(0x00081140));
                        // Protocol is the first non-empty of protocol, description, scheduled step
                        // description, modality and "OT". For example, an empty protocol with
                        // description "CHEST" gives "CHEST", and all empty gives "OT", so First
                        // always finds one.
                        item.SetString(0x00181030, new[] { protocol, description, info.ScheduledProcedureStepDescription, info.Modality, "OT" }.First(s => s != ""));
                        item.SetString(0x0020000E, seriesUID);
                        item.insertElement(Sequence(0x00400220));
                        series.Add(seriesUID, item);
                    }
                    string sopClass = DCXFunctions.GetElementValueAsString(file, 0x00080016, unicode);
                    DCXOBJClass reference = new DCXOBJClass();
                    reference.SetString(0x00081150, sopClass);
                    reference.SetString(0x00081155, DCXFunctions.GetElementValueAsString(file, 0x00080018, unicode));
                    // Encapsulated documents and structured reports are the non-image instances.
                    bool nonImage = sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.104.") || sopClass.StartsWith("1.2.840.10008.5.1.4.1.1.88.");
                    // Non-image references go to 0x00400220 and image references to 0x00081140;
                    // e.g. a class starting 1.2.840.10008.5.1.4.1.1.88. goes to the first.
                    item.getElementByTag(nonImage ? 0x00400220 : 0x00081140).Items.Add(reference);
                }
            // With no readable files, the series sequence is sent without items.
            ds.insertElement(Sequence(0x00400340, series.Values.ToArray()));
            return ds;
        }

        /// <summary>
        /// Makes a sequence element holding the given items in order. With no items it is an empty
        /// sequence, which is how the empty sequences above are made.
        /// </summary>
        static DCXELMClass Sequence(int tag, params DCXOBJClass[] items)
        {
            DCXELMClass sq = new DCXELMClass(tag);
            sq.Items = new List<DCXOBJClass>(items);
            return sq;
        }
    }
}
