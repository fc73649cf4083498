// Stand-in for rzdcxLib's network side: DIMSE messages (PS3.7) over a NetAssociation, the command
// set always in implicit VR little endian, the data set in the context's transfer syntax, and the
// C-ECHO and C-FIND operations. See Application.cs and NetAssociation.cs.
using System.IO;
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    /// <summary>Well-known SOP class UIDs of the network side.</summary>
    public static class NetSOPClass
    {
        public const string Verification = "1.2.840.10008.1.1";
        public const string ModalityWorklistFind = "1.2.840.10008.5.1.4.31";
    }

    /// <summary>Command Field values and the "no data set" Command Data Set Type.</summary>
    public static class NetCommand
    {
        public const ushort CStoreRQ = 0x0001, CStoreRSP = 0x8001, CFindRQ = 0x0020, CFindRSP = 0x8020,
            CEchoRQ = 0x0030, CEchoRSP = 0x8030, CCancelRQ = 0x0FFF,
            NEventReportRQ = 0x0100, NEventReportRSP = 0x8100, NSetRQ = 0x0120, NSetRSP = 0x8120,
            NActionRQ = 0x0130, NActionRSP = 0x8130, NCreateRQ = 0x0140, NCreateRSP = 0x8140;
        public const ushort NoDataSet = 0x0101;

        public static string Name(ushort commandField)
        {
            string[] names = { "C-STORE", "C-GET", "C-FIND", "C-MOVE", "C-ECHO", "N-EVENT-REPORT", "N-GET", "N-SET", "N-ACTION", "N-CREATE", "N-DELETE" };
            ushort[] fields = { 0x0001, 0x0010, 0x0020, 0x0021, 0x0030, 0x0100, 0x0110, 0x0120, 0x0130, 0x0140, 0x0150 };
            if (commandField == CCancelRQ) return "C-CANCEL-RQ";
            int i = Array.IndexOf(fields, (ushort)(commandField & 0x7FFF));
            return (i < 0 ? "command 0x" + commandField.ToString("X4") : names[i]) + ((commandField & 0x8000) != 0 ? "-RSP" : "-RQ");
        }

        /// <summary>A readable text for a DIMSE status.</summary>
        public static string StatusText(ushort status)
        {
            switch (status)
            {
                case 0x0000: return "success";
                case 0xFF00: case 0xFF01: return "pending";
                case 0xFE00: return "canceled";
                case 0x0105: return "no such attribute";
                case 0x0106: return "invalid attribute value";
                case 0x0110: return "processing failure";
                case 0x0112: return "no such SOP instance";
                case 0x0117: return "invalid object instance";
                case 0x0118: return "no such SOP class";
                case 0x0119: return "class-instance conflict";
                case 0x0120: return "missing attribute";
                case 0x0121: return "missing attribute value";
                case 0x0122: return "SOP class not supported";
                case 0x0124: return "not authorized";
                case 0x0210: return "duplicate invocation";
                case 0x0211: return "unrecognized operation";
                case 0x0212: return "mistyped argument";
                case 0x0213: return "resource limitation";
            }
            if ((status & 0xFF00) == 0xA700) return "refused: out of resources";
            if ((status & 0xFF00) == 0xA900) return "identifier does not match SOP class";
            if ((status & 0xF000) == 0xC000) return "unable to process";
            if ((status & 0xF000) == 0xB000) return "warning";
            return "failure";
        }
    }

    /// <summary>A DIMSE message: the command set and an optional data set.</summary>
    public class NetMessage
    {
        /// <summary>The context it travels on; 0 lets Send pick the accepted one of its SOP class.</summary>
        public byte PresentationContextID;
        public DCXOBJClass Command = new DCXOBJClass();
        public DCXOBJClass Dataset;

        public ushort CommandField { get { return GetUS(0x00000100); } set { SetUS(0x00000100, value); } }
        public ushort MessageID { get { return GetUS(0x00000110); } set { SetUS(0x00000110, value); } }
        public ushort MessageIDBeingRespondedTo { get { return GetUS(0x00000120); } set { SetUS(0x00000120, value); } }
        public ushort Status { get { return GetUS(0x00000900); } set { SetUS(0x00000900, value); } }
        public string AffectedSOPClassUID { get { return GetString(0x00000002); } set { SetString(0x00000002, value); } }
        public string RequestedSOPClassUID { get { return GetString(0x00000003); } set { SetString(0x00000003, value); } }
        public string AffectedSOPInstanceUID { get { return GetString(0x00001000); } set { SetString(0x00001000, value); } }
        public string RequestedSOPInstanceUID { get { return GetString(0x00001001); } set { SetString(0x00001001, value); } }
        public string ErrorComment { get { return GetString(0x00000902); } set { SetString(0x00000902, value); } }
        public bool IsResponse { get { return (CommandField & 0x8000) != 0; } }
        public bool IsPending { get { return Status == 0xFF00 || Status == 0xFF01; } }

        /// <summary>A command element's text ("" when missing).</summary>
        public string GetString(int tag)
        {
            DCXELMClass e = Command.Elements.FirstOrDefault(x => x.Tag == tag);
            return e == null ? "" : e.Value.Trim();
        }

        public void SetString(int tag, string value)
        {
            Command.SetString(tag, value);
        }

        public ushort GetUS(int tag)
        {
            ushort v;
            return ushort.TryParse(GetString(tag), out v) ? v : (ushort)0;
        }

        public void SetUS(int tag, ushort value)
        {
            Command.SetString(tag, value.ToString());
        }

        /// <summary>A request of the SOP class (Affected SOP Class UID; N-SET/N-ACTION set the Requested ones themselves).</summary>
        public static NetMessage CreateRequest(ushort commandField, string sopClassUID, DCXOBJClass dataset)
        {
            NetMessage m = new NetMessage();
            m.CommandField = commandField;
            if (commandField == NetCommand.NSetRQ || commandField == NetCommand.NActionRQ)
                m.RequestedSOPClassUID = sopClassUID;
            else
                m.AffectedSOPClassUID = sopClassUID;
            m.Dataset = dataset;
            return m;
        }

        /// <summary>The response to this request with the status, on the same context.</summary>
        public NetMessage CreateResponse(ushort status, DCXOBJClass dataset = null)
        {
            NetMessage r = new NetMessage();
            r.PresentationContextID = PresentationContextID;
            r.CommandField = (ushort)(CommandField | 0x8000);
            r.MessageIDBeingRespondedTo = MessageID;
            string sopClass = AffectedSOPClassUID != "" ? AffectedSOPClassUID : RequestedSOPClassUID;
            if (sopClass != "") r.AffectedSOPClassUID = sopClass;
            string sopInstance = AffectedSOPInstanceUID != "" ? AffectedSOPInstanceUID : RequestedSOPInstanceUID;
            if (sopInstance != "") r.AffectedSOPInstanceUID = sopInstance;
            r.Status = status;
            r.Dataset = dataset;
            return r;
        }

        public override string ToString()
        {
            return NetCommand.Name(CommandField) + (IsResponse ? " (to " + MessageIDBeingRespondedTo + ", status 0x" + Status.ToString("X4") + ")" : " (id " + MessageID + ")");
        }
    }

    /// <summary>Handles a request that arrives on an association: answers it with association.Send(request.CreateResponse(...)).</summary>
    public delegate void NetRequestHandler(NetAssociation association, NetMessage request);

    public partial class NetAssociation
    {
        ushort _NextMessageID = 1;
        List<byte> _CommandBytes = new List<byte>();
        List<byte> _DatasetBytes = new List<byte>();

        /// <summary>Requests from the peer that arrive while SendRequest waits for a response (e.g. N-EVENT-REPORT), and on the acceptor side.</summary>
        public NetRequestHandler RequestHandler;

        /// <summary>Sends a message; a context ID of 0 is set to the accepted context of its SOP class.</summary>
        public void Send(NetMessage message)
        {
            NetPresentationContext pc;
            if (message.PresentationContextID == 0)
            {
                string sopClass = message.AffectedSOPClassUID != "" ? message.AffectedSOPClassUID : message.RequestedSOPClassUID;
                pc = FindContext(sopClass);
                if (pc == null) throw Fail("No accepted presentation context for " + sopClass);
                message.PresentationContextID = pc.ID;
            }
            else
            {
                pc = _Contexts.FirstOrDefault(c => c.ID == message.PresentationContextID && c.Accepted);
                if (pc == null) throw Fail("Presentation context " + message.PresentationContextID + " is not accepted");
            }
            if (_Stream == null) throw Fail("The association is closed");
            message.SetUS(0x00000800, message.Dataset == null ? NetCommand.NoDataSet : (ushort)0);
            WriteLog(LOG_LEVEL.LOG_INFO, "Sending " + message);
            WriteDataset(LOG_LEVEL.LOG_DEBUG, message.Dataset, "  ");
            WritePData(pc.ID, true, message.Command.EncodeDataset(DCXTransferSyntax.ImplicitLittleEndian));
            if (message.Dataset != null)
                WritePData(pc.ID, false, message.Dataset.EncodeDataset(pc.TransferSyntax));
        }

        /// <summary>The next message from the peer; null when the peer released the association (answered and closed).</summary>
        public NetMessage Receive()
        {
            NetMessage message = null;
            _CommandBytes.Clear();
            _DatasetBytes.Clear();
            while (true)
            {
                byte type;
                byte[] body = ReadPdu(out type);
                if (type == ReleaseRQ)
                {
                    WriteLog(LOG_LEVEL.LOG_INFO, "A-RELEASE-RQ received");
                    WritePdu(ReleaseRP, new byte[4]);
                    Close();
                    return null;
                }
                if (type == Abort)
                {
                    Close();
                    throw Fail("Association aborted by the peer: " + AbortReason(body[2], body[3]));
                }
                if (type != PData)
                {
                    AbortAssociation();
                    throw Fail("Unexpected PDU type " + type + " while waiting for a message");
                }
                for (int pos = 0; pos + 6 <= body.Length; )
                {
                    int length = (body[pos] << 24) | (body[pos + 1] << 16) | (body[pos + 2] << 8) | body[pos + 3];
                    if (length < 2 || pos + 4 + length > body.Length)
                    {
                        AbortAssociation();
                        throw Fail("Malformed P-DATA-TF PDU");
                    }
                    byte contextID = body[pos + 4];
                    byte control = body[pos + 5];
                    List<byte> target = (control & 1) != 0 ? _CommandBytes : _DatasetBytes;
                    target.AddRange(new ArraySegment<byte>(body, pos + 6, length - 2));
                    pos += 4 + length;
                    if ((control & 2) == 0) continue;
                    NetPresentationContext pc = _Contexts.FirstOrDefault(c => c.ID == contextID && c.Accepted);
                    if (pc == null)
                    {
                        AbortAssociation();
                        throw Fail("Message on presentation context " + contextID + ", which is not accepted");
                    }
                    if ((control & 1) != 0)
                    {
                        message = new NetMessage();
                        message.PresentationContextID = contextID;
                        message.Command = DCXOBJClass.DecodeDataset(_CommandBytes.ToArray(), DCXTransferSyntax.ImplicitLittleEndian);
                        if (message.GetUS(0x00000800) != NetCommand.NoDataSet) continue;
                    }
                    else
                    {
                        if (message == null)
                        {
                            AbortAssociation();
                            throw Fail("Data set received before its command");
                        }
                        message.Dataset = DCXOBJClass.DecodeDataset(_DatasetBytes.ToArray(), pc.TransferSyntax);
                    }
                    WriteLog(LOG_LEVEL.LOG_INFO, "Received " + message);
                    WriteDataset(LOG_LEVEL.LOG_DEBUG, message.Dataset, "  ");
                    return message;
                }
            }
        }

        /// <summary>
        /// Sends the request (a new Message ID) and waits for its final response, which it returns.
        /// Pending responses go to onPending; when it returns false a C-CANCEL-RQ is sent. Requests
        /// of the peer in between go to RequestHandler.
        /// </summary>
        public NetMessage SendRequest(NetMessage request, Func<NetMessage, bool> onPending)
        {
            request.MessageID = _NextMessageID++;
            Send(request);
            bool canceled = false;
            while (true)
            {
                NetMessage m = Receive();
                if (m == null) throw Fail("The peer released the association before answering " + request);
                if (!m.IsResponse)
                {
                    if (RequestHandler == null) throw Fail("Unexpected " + m + " from the peer");
                    RequestHandler(this, m);
                    continue;
                }
                if (m.MessageIDBeingRespondedTo != request.MessageID)
                {
                    WriteLog(LOG_LEVEL.LOG_WARNING, "Ignored " + m + ": it answers no open request");
                    continue;
                }
                if (!m.IsPending) return m;
                if (onPending != null && !onPending(m) && !canceled)
                {
                    canceled = true;
                    NetMessage cancel = new NetMessage();
                    cancel.PresentationContextID = m.PresentationContextID;
                    cancel.CommandField = NetCommand.CCancelRQ;
                    cancel.MessageIDBeingRespondedTo = request.MessageID;
                    Send(cancel);
                }
            }
        }

        /// <summary>C-ECHO on the Verification context; throws when it fails.</summary>
        public void Echo()
        {
            NetMessage rsp = SendRequest(NetMessage.CreateRequest(NetCommand.CEchoRQ, NetSOPClass.Verification, null), null);
            if (rsp.Status != 0) throw Fail("C-ECHO failed: status 0x" + rsp.Status.ToString("X4") + " (" + NetCommand.StatusText(rsp.Status) + ")");
        }

        /// <summary>
        /// C-FIND with the identifier; each pending response's identifier goes to onResult, which
        /// returns false to cancel. Returns the final status (0 success, 0xFE00 canceled); throws on
        /// a failure status.
        /// </summary>
        public ushort Find(string sopClassUID, DCXOBJClass identifier, Func<DCXOBJClass, bool> onResult)
        {
            NetMessage rq = NetMessage.CreateRequest(NetCommand.CFindRQ, sopClassUID, identifier);
            rq.SetUS(0x00000700, 0);
            NetMessage rsp = SendRequest(rq, m => m.Dataset == null || onResult(m.Dataset));
            if (rsp.Status != 0 && rsp.Status != 0xFE00)
                throw Fail("C-FIND failed: status 0x" + rsp.Status.ToString("X4") + " (" + NetCommand.StatusText(rsp.Status) + ")" + (rsp.ErrorComment != "" ? ": " + rsp.ErrorComment : ""));
            return rsp.Status;
        }

        void WriteDataset(LOG_LEVEL level, DCXOBJClass dataset, string indent)
        {
            if (Log == null || dataset == null || Log.LogLevel < level) return;
            foreach (DCXELMClass e in dataset.Elements)
            {
                string tag = "(" + (e.Tag >> 16 & 0xFFFF).ToString("X4") + "," + (e.Tag & 0xFFFF).ToString("X4") + ") " + e.VR;
                if (e.Fragments != null || e.VR.StartsWith("O") || e.VR == "UN")
                {
                    WriteLog(level, indent + tag + " [" + (e.Fragments != null ? e.Fragments.Count + " fragments" : e.RawValue.Length + " bytes") + "]");
                    continue;
                }
                if (e.Items == null)
                {
                    string value = e.Value;
                    WriteLog(level, indent + tag + " [" + (value.Length > 64 ? value.Substring(0, 64) + "..." : value) + "]");
                    continue;
                }
                WriteLog(level, indent + tag + " " + e.Items.Count + " item(s)");
                foreach (DCXOBJClass item in e.Items)
                    WriteDataset(level, item, indent + "  ");
            }
        }
    }
}
