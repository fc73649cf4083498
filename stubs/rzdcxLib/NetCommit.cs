// Stand-in for rzdcxLib's network side, storage commitment SCU (Storage Commitment Push Model,
// PS3.4 annex J): N-ACTION with a Transaction UID and the Referenced SOP Sequence, then the
// N-EVENT-REPORT that says which instances are committed and which failed. The report is taken on
// the same association when the SCP sends it there, else on a new association the SCP opens to the
// local port (a NetListener). See NetAssociation.cs.
using System.Threading;

namespace rzdcxLib
{
    public static class NetCommitment
    {
        public const string SOPClass = "1.2.840.10008.1.20.1";
        /// <summary>The well-known SOP instance the requests and reports name.</summary>
        public const string SOPInstance = "1.2.840.10008.1.20.1.1";
    }

    /// <summary>One instance of a commitment request or report; FailureReason is set for a failed one.</summary>
    public class NetCommitItem
    {
        public string SOPClassUID;
        public string SOPInstanceUID;
        public ushort FailureReason;

        public NetCommitItem(string sopClassUID, string sopInstanceUID)
        {
            SOPClassUID = sopClassUID;
            SOPInstanceUID = sopInstanceUID;
        }

        /// <summary>The Referenced/Failed SOP Sequence item.</summary>
        public DCXOBJClass ToItem()
        {
            DCXOBJClass item = new DCXOBJClass();
            item.SetString(0x00081150, SOPClassUID);
            item.SetString(0x00081155, SOPInstanceUID);
            if (FailureReason != 0) item.SetString(0x00081197, FailureReason.ToString());
            return item;
        }

        /// <summary>The items of the sequence (tag) in the data set.</summary>
        public static List<NetCommitItem> FromSequence(DCXOBJClass dataset, int tag)
        {
            List<NetCommitItem> items = new List<NetCommitItem>();
            DCXELMClass sq = dataset == null ? null : dataset.Elements.FirstOrDefault(e => e.Tag == tag);
            if (sq == null || sq.Items == null) return items;
            foreach (DCXOBJClass i in sq.Items)
            {
                NetCommitItem item = new NetCommitItem(Text(i, 0x00081150), Text(i, 0x00081155));
                ushort reason;
                if (ushort.TryParse(Text(i, 0x00081197), out reason)) item.FailureReason = reason;
                items.Add(item);
            }
            return items;
        }

        internal static string Text(DCXOBJClass obj, int tag)
        {
            DCXELMClass e = obj.Elements.FirstOrDefault(x => x.Tag == tag);
            return e == null ? "" : e.Value.Trim();
        }
    }

    /// <summary>The outcome the SCP reported for a transaction.</summary>
    public class NetCommitResult
    {
        public string TransactionUID;
        public List<NetCommitItem> Committed = new List<NetCommitItem>();
        public List<NetCommitItem> Failed = new List<NetCommitItem>();

        /// <summary>The result of an N-EVENT-REPORT-RQ of the transaction, or null when it is not one.</summary>
        public static NetCommitResult FromReport(NetMessage m, string transactionUID)
        {
            if (m.CommandField != NetCommand.NEventReportRQ || m.Dataset == null) return null;
            if (NetCommitItem.Text(m.Dataset, 0x00081195) != transactionUID) return null;
            NetCommitResult r = new NetCommitResult();
            r.TransactionUID = transactionUID;
            r.Committed = NetCommitItem.FromSequence(m.Dataset, 0x00081199);
            r.Failed = NetCommitItem.FromSequence(m.Dataset, 0x00081198);
            return r;
        }
    }

    public partial class NetAssociation
    {
        /// <summary>
        /// Requests commitment of the instances (the association has the commitment context) and
        /// waits up to Timeout for the report: on this association, or on a new one from the SCP to
        /// localPort (0: none). Throws when the request fails or no report comes; the association is
        /// closed afterwards.
        /// </summary>
        public NetCommitResult RequestCommitment(IList<NetCommitItem> items, int localPort)
        {
            string transactionUID = new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_INSTANCE);
            NetCommitResult result = null;
            ManualResetEvent reported = new ManualResetEvent(false);
            NetRequestHandler onReport = (a, m) =>
            {
                NetCommitResult r = NetCommitResult.FromReport(m, transactionUID);
                NetMessage rsp = m.CreateResponse((ushort)(r != null ? 0 : m.CommandField == NetCommand.NEventReportRQ ? 0x0110 : 0x0211));
                if (m.CommandField == NetCommand.NEventReportRQ) rsp.SetUS(0x00001002, m.GetUS(0x00001002));
                a.Send(rsp);
                if (r == null) return;
                result = r;
                reported.Set();
            };

            NetListener listener = null;
            if (localPort > 0)
            {
                listener = new NetListener(CallingAETitle, localPort);
                listener.AbstractSyntaxes.Add(NetCommitment.SOPClass);
                listener.RequestHandler = onReport;
                listener.Log = Log;
                listener.Timeout = Timeout;
                try
                {
                    listener.Start();
                }
                catch (Exception ex)
                {
                    WriteLog(LOG_LEVEL.LOG_WARNING, ex.Message + "; the report is only taken on this association");
                    listener = null;
                }
            }
            try
            {
                DCXOBJClass ds = new DCXOBJClass();
                ds.SetString(0x00081195, transactionUID);
                DCXELMClass sq = new DCXELMClass(0x00081199);
                sq.Items = items.Select(i => i.ToItem()).ToList();
                ds.insertElement(sq);
                NetMessage rq = NetMessage.CreateRequest(NetCommand.NActionRQ, NetCommitment.SOPClass, ds);
                rq.RequestedSOPInstanceUID = NetCommitment.SOPInstance;
                rq.SetUS(0x00001008, 1);
                RequestHandler = onReport;
                WriteLog(LOG_LEVEL.LOG_INFO, "Storage commitment request " + transactionUID + " for " + items.Count + " instance(s)");
                NetMessage rsp = SendRequest(rq, null);
                if (rsp.Status != 0)
                    throw Fail("Storage commitment request refused: status 0x" + rsp.Status.ToString("X4") + " (" + NetCommand.StatusText(rsp.Status) + ")" + (rsp.ErrorComment != "" ? ": " + rsp.ErrorComment : ""));

                // The report on this association; a release or a silent wait leaves the listener.
                DateTime end = DateTime.Now.AddSeconds(Timeout);
                try
                {
                    while (result == null && Receive() is NetMessage m)
                        if (!m.IsResponse) onReport(this, m);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    if (listener == null) throw;
                }
                if (result == null && listener != null)
                    reported.WaitOne(Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds));
                if (result == null)
                    throw Fail("No storage commitment report for " + transactionUID + " within " + Timeout + " s");
                WriteLog(LOG_LEVEL.LOG_INFO, "Storage commitment report " + transactionUID + ": " + result.Committed.Count + " committed, " + result.Failed.Count + " failed");
                return result;
            }
            finally
            {
                RequestHandler = null;
                if (listener != null) listener.Stop();
                if (IsOpen)
                {
                    try { Release(); } catch (Exception) { }
                }
            }
        }
    }
}
