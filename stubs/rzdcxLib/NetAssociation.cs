// Stand-in for rzdcxLib's network side: a small DICOM upper layer (PS3.8) over TCP, optionally in
// TLS (SslStream): association negotiation with several presentation contexts, P-DATA-TF
// fragmentation both ways, release and abort. DIMSE messages and the C-ECHO/C-FIND operations are
// in NetDimse.cs, the acceptor side in NetListener.cs. See Application.cs.
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace rzdcxLib
{
    /// <summary>How the peer's TLS certificate is accepted (the settings' verification method).</summary>
    public enum NetVerification
    {
        None = 0,
        TrustChain = 1,
        Thumbprint = 2,
    }

    /// <summary>TLS settings of one link (requestor side).</summary>
    public class NetTlsSettings
    {
        /// <summary>Thumbprint of this side's certificate (with private key) in the My store; "" for none.</summary>
        public string ClientThumbprint = "";
        public StoreLocation StoreLocation = StoreLocation.LocalMachine;
        public NetVerification Verification = NetVerification.None;
        /// <summary>';'-separated thumbprints of the accepted server certificates (Verification Thumbprint).</summary>
        public string RemoteThumbprints = "";
    }

    /// <summary>One presentation context: proposed transfer syntaxes, then the peer's answer.</summary>
    public class NetPresentationContext
    {
        public byte ID;
        public string AbstractSyntax;
        public List<string> TransferSyntaxes = new List<string>();
        /// <summary>0 accepted, 1 user rejection, 2 no reason, 3 abstract syntax not supported, 4 transfer syntaxes not supported.</summary>
        public byte Result = 2;
        /// <summary>The accepted transfer syntax.</summary>
        public string TransferSyntax;
        public bool Accepted { get { return Result == 0 && TransferSyntax != null; } }
    }

    /// <summary>
    /// An association, requestor (new + AddPresentationContext + Connect) or acceptor (NetListener).
    /// Failures throw COMException with the reason; they are written to Log too.
    /// </summary>
    public partial class NetAssociation : IDisposable
    {
        const string ApplicationContext = "1.2.840.10008.3.1.1.1";
        const string ImplementationClassUID = "2.25.305113957853139532185958339516305463811";
        const string ImplementationVersionName = "RZDCX_STANDIN";
        const byte AssociateRQ = 1, AssociateAC = 2, AssociateRJ = 3, PData = 4, ReleaseRQ = 5, ReleaseRP = 6, Abort = 7;

        TcpClient _Client;
        Stream _Stream;
        readonly List<NetPresentationContext> _Contexts = new List<NetPresentationContext>();

        public string CallingAETitle { get; private set; }
        public string CalledAETitle { get; private set; }
        /// <summary>Largest PDU this side receives (announced to the peer).</summary>
        public uint MaxPduLength = 65536;
        /// <summary>Largest PDU the peer receives; 0 means no limit.</summary>
        public uint PeerMaxPduLength { get; private set; }
        /// <summary>Seconds for connecting and for every read.</summary>
        public int Timeout = 30;
        /// <summary>Where the association writes what it does; may be null.</summary>
        public DCXAPP Log;
        public IList<NetPresentationContext> PresentationContexts { get { return _Contexts; } }
        public bool IsOpen { get { return _Stream != null; } }

        public NetAssociation(string callingAETitle, string calledAETitle)
        {
            CallingAETitle = callingAETitle ?? "";
            CalledAETitle = calledAETitle ?? "";
        }

        /// <summary>Proposes an abstract syntax with the transfer syntaxes (implicit VR LE when none); returns its ID.</summary>
        public byte AddPresentationContext(string abstractSyntax, params string[] transferSyntaxes)
        {
            NetPresentationContext pc = new NetPresentationContext();
            pc.ID = (byte)(2 * _Contexts.Count + 1);
            pc.AbstractSyntax = abstractSyntax;
            pc.TransferSyntaxes.AddRange(transferSyntaxes.Length > 0 ? transferSyntaxes : new[] { DCXTransferSyntax.ImplicitLittleEndian });
            _Contexts.Add(pc);
            return pc.ID;
        }

        /// <summary>The accepted context for the abstract syntax, or null.</summary>
        public NetPresentationContext FindContext(string abstractSyntax)
        {
            return _Contexts.FirstOrDefault(pc => pc.Accepted && pc.AbstractSyntax == abstractSyntax);
        }

        /// <summary>Connects (in TLS when tls is not null) and negotiates the association.</summary>
        public void Connect(string host, int port, int timeoutSeconds, NetTlsSettings tls)
        {
            if (timeoutSeconds > 0) Timeout = timeoutSeconds;
            WriteLog(LOG_LEVEL.LOG_INFO, "Connecting to " + host + ":" + port + (tls != null ? " (TLS)" : "") + ", calling AE " + CallingAETitle + ", called AE " + CalledAETitle);
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult ar = client.BeginConnect(host, port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(Timeout * 1000))
                {
                    client.Close();
                    throw Fail("Connecting to " + host + ":" + port + " timed out after " + Timeout + " s");
                }
                client.EndConnect(ar);
            }
            catch (SocketException ex)
            {
                client.Close();
                throw Fail("Can not connect to " + host + ":" + port + ": " + ex.Message);
            }
            _Client = client;
            NetworkStream ns = client.GetStream();
            ns.ReadTimeout = Timeout * 1000;
            ns.WriteTimeout = Timeout * 1000;
            try
            {
                _Stream = tls != null ? StartTls(ns, host, tls) : ns;
            }
            catch
            {
                Close();
                throw;
            }

            WritePdu(AssociateRQ, BuildAssociate(AssociateRQ));
            byte type;
            byte[] body = ReadPdu(out type);
            if (type == AssociateRJ)
            {
                Close();
                throw Fail("Association rejected by " + CalledAETitle + ": " + RejectReason(body[1], body[2], body[3]));
            }
            if (type == Abort)
            {
                Close();
                throw Fail("Association aborted by the peer: " + AbortReason(body[2], body[3]));
            }
            if (type != AssociateAC)
            {
                AbortAssociation();
                throw Fail("Unexpected PDU type " + type + " in answer to A-ASSOCIATE-RQ");
            }
            ParseAssociate(body, false);
            foreach (NetPresentationContext pc in _Contexts)
                WriteLog(LOG_LEVEL.LOG_INFO, "Presentation context " + pc.ID + " " + pc.AbstractSyntax + ": " + (pc.Accepted ? "accepted, " + pc.TransferSyntax : ContextResult(pc.Result)));
            if (!_Contexts.Any(pc => pc.Accepted))
            {
                AbortAssociation();
                throw Fail("No presentation context accepted by " + CalledAETitle + " (" + string.Join(", ", _Contexts.Select(pc => pc.AbstractSyntax + ": " + ContextResult(pc.Result))) + ")");
            }
            WriteLog(LOG_LEVEL.LOG_INFO, "Association accepted, peer max PDU " + PeerMaxPduLength);
        }

        /// <summary>Releases the association (A-RELEASE-RQ, waits for A-RELEASE-RP) and closes it.</summary>
        public void Release()
        {
            if (_Stream == null) return;
            WriteLog(LOG_LEVEL.LOG_INFO, "Releasing association");
            WritePdu(ReleaseRQ, new byte[4]);
            byte type;
            do
            {
                ReadPdu(out type);
            }
            while (type == PData);
            Close();
            if (type != ReleaseRP) throw Fail("Unexpected PDU type " + type + " in answer to A-RELEASE-RQ");
        }

        /// <summary>Sends A-ABORT and closes; never throws.</summary>
        public void AbortAssociation()
        {
            if (_Stream == null) return;
            WriteLog(LOG_LEVEL.LOG_INFO, "Aborting association");
            try
            {
                WritePdu(Abort, new byte[4]);
            }
            catch (Exception) { }
            Close();
        }

        public void Dispose()
        {
            AbortAssociation();
        }

        #region Acceptor
        /// <summary>
        /// Reads the A-ASSOCIATE-RQ from a connected stream and answers it: contexts whose abstract
        /// syntax is in abstractSyntaxes are accepted with explicit (else implicit) VR LE. Returns
        /// null when the association was rejected (called AE title differs from aeTitle).
        /// </summary>
        internal static NetAssociation Accept(TcpClient client, Stream stream, string aeTitle, ICollection<string> abstractSyntaxes, int timeout, DCXAPP log)
        {
            NetAssociation a = new NetAssociation("", "");
            a._Client = client;
            a._Stream = stream;
            a.Timeout = timeout;
            a.Log = log;
            byte type;
            byte[] body = a.ReadPdu(out type);
            if (type != AssociateRQ)
            {
                a.AbortAssociation();
                throw a.Fail("Unexpected PDU type " + type + " instead of A-ASSOCIATE-RQ");
            }
            a.CalledAETitle = Encoding.ASCII.GetString(body, 4, 16).Trim();
            a.CallingAETitle = Encoding.ASCII.GetString(body, 20, 16).Trim();
            a.ParseAssociate(body, true);
            a.WriteLog(LOG_LEVEL.LOG_INFO, "A-ASSOCIATE-RQ from " + a.CallingAETitle + " to " + a.CalledAETitle);
            if (!string.IsNullOrEmpty(aeTitle) && a.CalledAETitle != aeTitle)
            {
                a.WriteLog(LOG_LEVEL.LOG_WARNING, "Rejected: called AE title " + a.CalledAETitle + " is not " + aeTitle);
                // Permanent, service user, called AE title not recognized.
                a.WritePdu(AssociateRJ, new byte[] { 0, 1, 1, 7 });
                a.Close();
                return null;
            }
            foreach (NetPresentationContext pc in a._Contexts)
            {
                if (!abstractSyntaxes.Contains(pc.AbstractSyntax))
                    pc.Result = 3;
                else
                {
                    pc.TransferSyntax = pc.TransferSyntaxes.Contains(DCXTransferSyntax.ExplicitLittleEndian) ? DCXTransferSyntax.ExplicitLittleEndian
                        : pc.TransferSyntaxes.Contains(DCXTransferSyntax.ImplicitLittleEndian) ? DCXTransferSyntax.ImplicitLittleEndian : null;
                    pc.Result = (byte)(pc.TransferSyntax != null ? 0 : 4);
                }
            }
            a.WritePdu(AssociateAC, a.BuildAssociate(AssociateAC));
            return a;
        }
        #endregion

        #region PDUs
        byte[] BuildAssociate(byte type)
        {
            MemoryStream s = new MemoryStream();
            WriteU16(s, 1);
            WriteU16(s, 0);
            s.Write(AE(CalledAETitle), 0, 16);
            s.Write(AE(CallingAETitle), 0, 16);
            s.Write(new byte[32], 0, 32);
            WriteItem(s, 0x10, Encoding.ASCII.GetBytes(ApplicationContext));
            foreach (NetPresentationContext pc in _Contexts)
            {
                MemoryStream item = new MemoryStream();
                item.WriteByte(pc.ID);
                item.WriteByte(0);
                if (type == AssociateRQ)
                {
                    item.WriteByte(0);
                    item.WriteByte(0);
                    WriteItem(item, 0x30, Encoding.ASCII.GetBytes(pc.AbstractSyntax));
                    foreach (string ts in pc.TransferSyntaxes)
                        WriteItem(item, 0x40, Encoding.ASCII.GetBytes(ts));
                }
                else
                {
                    item.WriteByte(pc.Result);
                    item.WriteByte(0);
                    WriteItem(item, 0x40, Encoding.ASCII.GetBytes(pc.TransferSyntax ?? pc.TransferSyntaxes[0]));
                }
                WriteItem(s, (byte)(type == AssociateRQ ? 0x20 : 0x21), item.ToArray());
            }
            MemoryStream user = new MemoryStream();
            byte[] max = { (byte)(MaxPduLength >> 24), (byte)(MaxPduLength >> 16), (byte)(MaxPduLength >> 8), (byte)MaxPduLength };
            WriteItem(user, 0x51, max);
            WriteItem(user, 0x52, Encoding.ASCII.GetBytes(ImplementationClassUID));
            WriteItem(user, 0x55, Encoding.ASCII.GetBytes(ImplementationVersionName));
            WriteItem(s, 0x50, user.ToArray());
            return s.ToArray();
        }

        /// <summary>Reads the items of an A-ASSOCIATE-RQ (proposed contexts) or -AC (answers to ours).</summary>
        void ParseAssociate(byte[] body, bool request)
        {
            PeerMaxPduLength = 0;
            int pos = 68;
            while (pos + 4 <= body.Length)
            {
                byte itemType = body[pos];
                int length = (body[pos + 2] << 8) | body[pos + 3];
                int start = pos + 4;
                pos = start + length;
                if (pos > body.Length) throw Fail("Malformed A-ASSOCIATE PDU");
                if (itemType == 0x20 && request)
                {
                    NetPresentationContext pc = new NetPresentationContext();
                    pc.ID = body[start];
                    for (int sub = start + 4; sub + 4 <= pos; )
                    {
                        int subLength = (body[sub + 2] << 8) | body[sub + 3];
                        string uid = Encoding.ASCII.GetString(body, sub + 4, subLength).TrimEnd('\0', ' ');
                        if (body[sub] == 0x30) pc.AbstractSyntax = uid;
                        else if (body[sub] == 0x40) pc.TransferSyntaxes.Add(uid);
                        sub += 4 + subLength;
                    }
                    _Contexts.Add(pc);
                }
                else if (itemType == 0x21 && !request)
                {
                    NetPresentationContext pc = _Contexts.FirstOrDefault(c => c.ID == body[start]);
                    if (pc == null) continue;
                    pc.Result = body[start + 2];
                    int sub = start + 4;
                    if (pc.Result == 0 && sub + 4 <= pos && body[sub] == 0x40)
                        pc.TransferSyntax = Encoding.ASCII.GetString(body, sub + 4, (body[sub + 2] << 8) | body[sub + 3]).TrimEnd('\0', ' ');
                }
                else if (itemType == 0x50)
                {
                    for (int sub = start; sub + 4 <= pos; )
                    {
                        int subLength = (body[sub + 2] << 8) | body[sub + 3];
                        if (body[sub] == 0x51 && subLength == 4)
                            PeerMaxPduLength = (uint)((body[sub + 4] << 24) | (body[sub + 5] << 16) | (body[sub + 6] << 8) | body[sub + 7]);
                        sub += 4 + subLength;
                    }
                }
            }
        }

        /// <summary>Sends one command or data set as P-DATA-TF PDUs no larger than the peer takes.</summary>
        void WritePData(byte contextID, bool command, byte[] data)
        {
            int maxFragment = (int)Math.Min(PeerMaxPduLength == 0 ? 65536u : PeerMaxPduLength, 1u << 20) - 6;
            int pos = 0;
            do
            {
                int n = Math.Min(maxFragment, data.Length - pos);
                bool last = pos + n == data.Length;
                byte[] body = new byte[6 + n];
                uint itemLength = (uint)(n + 2);
                body[0] = (byte)(itemLength >> 24);
                body[1] = (byte)(itemLength >> 16);
                body[2] = (byte)(itemLength >> 8);
                body[3] = (byte)itemLength;
                body[4] = contextID;
                body[5] = (byte)((command ? 1 : 0) | (last ? 2 : 0));
                Buffer.BlockCopy(data, pos, body, 6, n);
                WritePdu(PData, body);
                pos += n;
            }
            while (pos < data.Length);
        }

        void WritePdu(byte type, byte[] body)
        {
            byte[] header = { type, 0, (byte)(body.Length >> 24), (byte)(body.Length >> 16), (byte)(body.Length >> 8), (byte)body.Length };
            try
            {
                _Stream.Write(header, 0, 6);
                _Stream.Write(body, 0, body.Length);
                _Stream.Flush();
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is NotSupportedException)
            {
                Close();
                throw Fail("Connection lost while sending: " + ex.Message);
            }
        }

        byte[] ReadPdu(out byte type)
        {
            byte[] header = ReadExactly(6);
            type = header[0];
            uint length = (uint)((header[2] << 24) | (header[3] << 16) | (header[4] << 8) | header[5]);
            if (type < AssociateRQ || type > Abort || length > 1u << 28)
            {
                AbortAssociation();
                throw Fail("Received an invalid PDU (type " + type + ", length " + length + ")");
            }
            byte[] body = ReadExactly((int)length);
            if (type != PData && body.Length < 4)
            {
                AbortAssociation();
                throw Fail("Received a too short PDU of type " + type);
            }
            return body;
        }

        byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            try
            {
                while (done < count)
                {
                    int n = _Stream.Read(buffer, done, count - done);
                    if (n <= 0)
                    {
                        Close();
                        throw Fail("The peer closed the connection");
                    }
                    done += n;
                }
            }
            catch (IOException ex)
            {
                Close();
                SocketException se = ex.InnerException as SocketException;
                // Mono reports a read timeout as WouldBlock.
                if (se != null && (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock))
                    throw Fail("No answer from the peer within " + Timeout + " s");
                throw Fail("Connection lost: " + ex.Message);
            }
            catch (ObjectDisposedException)
            {
                throw Fail("The connection is closed");
            }
            return buffer;
        }

        static void WriteItem(Stream s, byte type, byte[] value)
        {
            s.WriteByte(type);
            s.WriteByte(0);
            WriteU16(s, value.Length);
            s.Write(value, 0, value.Length);
        }

        static void WriteU16(Stream s, int v)
        {
            s.WriteByte((byte)(v >> 8));
            s.WriteByte((byte)v);
        }

        static byte[] AE(string title)
        {
            byte[] b = Enumerable.Repeat((byte)' ', 16).ToArray();
            byte[] t = Encoding.ASCII.GetBytes(title);
            Buffer.BlockCopy(t, 0, b, 0, Math.Min(16, t.Length));
            return b;
        }

        static string ContextResult(byte result)
        {
            switch (result)
            {
                case 0: return "accepted";
                case 1: return "rejected by the user";
                case 3: return "abstract syntax not supported";
                case 4: return "transfer syntaxes not supported";
                default: return "rejected (no reason)";
            }
        }

        static string RejectReason(byte result, byte source, byte reason)
        {
            string text = "reason " + reason;
            if (source == 1 && reason == 1) text = "no reason given";
            else if (source == 1 && reason == 2) text = "application context name not supported";
            else if (source == 1 && reason == 3) text = "calling AE title not recognized";
            else if (source == 1 && reason == 7) text = "called AE title not recognized";
            else if (source == 2 && reason == 2) text = "protocol version not supported";
            else if (source == 3 && reason == 1) text = "temporary congestion";
            else if (source == 3 && reason == 2) text = "local limit exceeded";
            return text + (result == 2 ? " (transient)" : " (permanent)");
        }

        static string AbortReason(byte source, byte reason)
        {
            if (source == 0) return "aborted by the service user";
            string[] reasons = { "reason not specified", "unrecognized PDU", "unexpected PDU", "", "unrecognized PDU parameter", "unexpected PDU parameter", "invalid PDU parameter value" };
            return "service provider: " + (reason < reasons.Length ? reasons[reason] : "reason " + reason);
        }
        #endregion

        #region TLS
        Stream StartTls(Stream inner, string host, NetTlsSettings tls)
        {
            X509CertificateCollection certificates = new X509CertificateCollection();
            if (!string.IsNullOrEmpty(tls.ClientThumbprint))
            {
                X509Store store = new X509Store(StoreName.My, tls.StoreLocation);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, tls.ClientThumbprint.Trim(), false);
                store.Close();
                if (found.Count == 0)
                    throw Fail("Certificate " + tls.ClientThumbprint + " not found in the " + tls.StoreLocation + " store (My)");
                if (!found[0].HasPrivateKey)
                    throw Fail("Certificate " + tls.ClientThumbprint + " has no private key");
                certificates.Add(found[0]);
            }
            string rejected = null;
            RemoteCertificateValidationCallback validate = (sender, certificate, chain, errors) =>
            {
                if (certificate == null)
                {
                    rejected = "the server sent no certificate";
                    return false;
                }
                string thumbprint = new X509Certificate2(certificate).Thumbprint;
                WriteLog(LOG_LEVEL.LOG_INFO, "Server certificate " + certificate.Subject + ", thumbprint " + thumbprint);
                switch (tls.Verification)
                {
                    case NetVerification.TrustChain:
                        if (errors != SslPolicyErrors.None) rejected = "the server certificate is not trusted (" + errors + ")";
                        break;
                    case NetVerification.Thumbprint:
                        if (!(tls.RemoteThumbprints ?? "").Split(';').Any(t => string.Equals(t.Trim(), thumbprint, StringComparison.OrdinalIgnoreCase)))
                            rejected = "the server certificate's thumbprint " + thumbprint + " is not accepted";
                        break;
                }
                return rejected == null;
            };
            LocalCertificateSelectionCallback select = (sender, targetHost, local, remote, issuers) => local.Count > 0 ? local[0] : null;
            SslStream ssl = new SslStream(inner, false, validate, select);
            try
            {
                ssl.AuthenticateAsClient(host, certificates, SslProtocols.Tls12, false);
            }
            catch (Exception ex)
            {
                string reason = rejected ?? (ex.InnerException != null ? ex.Message + " " + ex.InnerException.Message : ex.Message);
                throw Fail("TLS handshake with " + host + " failed: " + reason);
            }
            WriteLog(LOG_LEVEL.LOG_INFO, "TLS established (" + ssl.SslProtocol + ")");
            return ssl;
        }
        #endregion

        void Close()
        {
            if (_Stream != null)
            {
                try { _Stream.Close(); } catch (Exception) { }
                _Stream = null;
            }
            if (_Client != null)
            {
                _Client.Close();
                _Client = null;
            }
        }

        void WriteLog(LOG_LEVEL level, string text)
        {
            if (Log != null) Log.WriteToLog(level, text);
        }

        /// <summary>Logs the reason and returns the exception to throw.</summary>
        COMException Fail(string reason)
        {
            WriteLog(LOG_LEVEL.LOG_ERROR, reason);
            return new COMException(reason);
        }
    }
}
