// Stand-in for the MPPS service of a worklist server and the storage commitment service of a PACS:
// no Debian server offers either (dcmtk's wlmscpfs has no MPPS, its storescp no commitment). This
// SCP records the Modality Performed Procedure Steps it receives (N-CREATE, N-SET; printed with the
// study UID and status) and answers Storage Commitment Push Model requests (N-ACTION) for the
// instances a storescp output folder holds, with the N-EVENT-REPORT on the same association. Every
// other association it passes on unchanged: worklist queries to the worklist server, storage to the
// storage server; so the program's storage and worklist settings can both point at this port.
// Usage: MppsScp.exe <port> <storescp output folder> [<storage host:port> [<worklist host:port>]]
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using rzdcxLib;

namespace MppsScp
{
    /// <summary>
    /// Starts one MppsScpServer on the given port, then sleeps forever, so the process ends only
    /// when it is killed. Bad arguments or a failed start print a message and return 1. The server
    /// keeps the MPPS steps it accepts only in memory, so a restart forgets them. It answers
    /// commitment requests by reading the files in the storescp output folder, not from a store of
    /// its own.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Usage: MppsScp.exe <port> <storescp output folder> [<storage host:port> [<worklist host:port>]]");
                return 1;
            }
            MppsScpServer server = new MppsScpServer(port, args[1], args.Length > 2 ? args[2] : null, args.Length > 3 ? args[3] : null);
            try
            {
                server.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>The SCP: a front port that serves MPPS, commitment and echo itself and passes the rest on.</summary>
    public class MppsScpServer : IDisposable
    {
        const string ModalityWorklistFind = "1.2.840.10008.5.1.4.31";

        readonly string _Folder;
        readonly string _Storage;
        readonly string _Worklist;
        TcpListener _Front;
        NetListener _Scp;
        readonly Dictionary<string, DCXOBJClass> _Steps = new Dictionary<string, DCXOBJClass>();

        /// <summary>The front port (the free one chosen when 0 was given, after Start).</summary>
        public int Port { get; private set; }

        public MppsScpServer(int port, string storescpFolder, string storage, string worklist)
        {
            Port = port;
            _Folder = storescpFolder;
            _Storage = storage;
            _Worklist = worklist;
        }

        public void Start()
        {
            _Scp = new NetListener("", 0);
            _Scp.AbstractSyntaxes.Add(NetMpps.SOPClass);
            _Scp.AbstractSyntaxes.Add(NetCommitment.SOPClass);
            _Scp.RequestHandler = OnRequest;
            _Scp.Start();
            _Front = new TcpListener(IPAddress.Any, Port);
            _Front.Start();
            Port = ((IPEndPoint)_Front.LocalEndpoint).Port;
            Thread t = new Thread(AcceptLoop);
            t.IsBackground = true;
            t.Start();
            Print("Listening on port " + Port + "; commitment from " + _Folder + "; storage to " + (_Storage ?? "-") + ", worklist to " + (_Worklist ?? "-"));
        }

        public void Dispose()
        {
            if (_Front != null) _Front.Stop();
            if (_Scp != null) _Scp.Stop();
        }

        static void Print(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text);
        }

        #region Front: route each association by the abstract syntaxes it proposes
        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _Front.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread t = new Thread(() => Route(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        void Route(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream ns = client.GetStream();
                    ns.ReadTimeout = 30000;
                    byte[] header = ReadExactly(ns, 6);
                    int length = (header[2] << 24) | (header[3] << 16) | (header[4] << 8) | header[5];
                    if (header[0] != 1 || length < 68 || length > 1 << 20)
                        return;
                    byte[] body = ReadExactly(ns, length);
                    List<string> syntaxes = AbstractSyntaxes(body);
                    string target;
                    if (syntaxes.Contains(NetMpps.SOPClass) || syntaxes.Contains(NetCommitment.SOPClass))
                        target = null;
                    else if (syntaxes.Contains(ModalityWorklistFind) && _Worklist != null)
                        target = _Worklist;
                    else if (syntaxes.Any(s => s != NetSOPClass.Verification) && _Storage != null)
                        target = _Storage;
                    else
                        target = null;
                    string from = Encoding.ASCII.GetString(body, 20, 16).Trim() + " to " + Encoding.ASCII.GetString(body, 4, 16).Trim();
                    if (target != null)
                        Print("Association " + from + " passed on to " + target);

                    using (TcpClient next = new TcpClient())
                    {
                        try
                        {
                            if (target == null)
                                next.Connect(IPAddress.Loopback, _Scp.Port);
                            else
                                next.Connect(target.Substring(0, target.LastIndexOf(':')), int.Parse(target.Substring(target.LastIndexOf(':') + 1)));
                        }
                        catch (SocketException ex)
                        {
                            Print("Association " + from + ": can not reach " + target + ": " + ex.Message);
                            return;
                        }
                        NetworkStream ts = next.GetStream();
                        ts.Write(header, 0, header.Length);
                        ts.Write(body, 0, body.Length);
                        ns.ReadTimeout = Timeout.Infinite;
                        Thread back = new Thread(() => Pump(ts, ns, client.Client));
                        back.IsBackground = true;
                        back.Start();
                        Pump(ns, ts, next.Client);
                        back.Join();
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>Copies until the source ends, then ends the sending side of the other connection.</summary>
        static void Pump(Stream from, Stream to, Socket toSocket)
        {
            try
            {
                from.CopyTo(to);
            }
            catch (Exception) { }
            try
            {
                toSocket.Shutdown(SocketShutdown.Send);
            }
            catch (Exception) { }
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = s.Read(buffer, done, count - done);
                if (n <= 0) throw new IOException("closed");
                done += n;
            }
            return buffer;
        }

        /// <summary>The abstract syntaxes of the presentation context items of an A-ASSOCIATE-RQ body.</summary>
        static List<string> AbstractSyntaxes(byte[] body)
        {
            List<string> list = new List<string>();
            for (int pos = 68; pos + 4 <= body.Length; )
            {
                int end = pos + 4 + ((body[pos + 2] << 8) | body[pos + 3]);
                if (body[pos] == 0x20)
                    for (int sub = pos + 8; sub + 4 <= end && sub + 4 <= body.Length; )
                    {
                        int subLength = (body[sub + 2] << 8) | body[sub + 3];
                        if (body[sub] == 0x30 && sub + 4 + subLength <= body.Length)
                            list.Add(Encoding.ASCII.GetString(body, sub + 4, subLength).TrimEnd('\0', ' '));
                        sub += 4 + subLength;
                    }
                pos = end;
            }
            return list;
        }
        #endregion

        #region SCP: MPPS and storage commitment
        void OnRequest(NetAssociation a, NetMessage m)
        {
            string sopClass = m.AffectedSOPClassUID != "" ? m.AffectedSOPClassUID : m.RequestedSOPClassUID;
            if (m.CommandField == NetCommand.NCreateRQ && sopClass == NetMpps.SOPClass)
                CreateStep(a, m);
            else if (m.CommandField == NetCommand.NSetRQ && sopClass == NetMpps.SOPClass)
                SetStep(a, m);
            else if (m.CommandField == NetCommand.NActionRQ && sopClass == NetCommitment.SOPClass)
                Commit(a, m);
            else if (!m.IsResponse)
                a.Send(m.CreateResponse(0x0211));
        }

        void CreateStep(NetAssociation a, NetMessage m)
        {
            string uid = m.AffectedSOPInstanceUID != "" ? m.AffectedSOPInstanceUID : new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_INSTANCE);
            string status = Text(m.Dataset, 0x00400252);
            ushort result = 0;
            string comment = "";
            lock (_Steps)
            {
                if (_Steps.ContainsKey(uid))
                {
                    result = 0x0111;
                    comment = "Duplicate SOP instance";
                }
                else if (status != "IN PROGRESS")
                {
                    result = 0x0106;
                    comment = "Performed Procedure Step Status must be IN PROGRESS, not '" + status + "'";
                }
                else
                    _Steps.Add(uid, m.Dataset);
            }
            Print("N-CREATE MPPS " + uid + " " + (result == 0 ? status : "refused: " + comment) + ", study " + StudyUID(m.Dataset)
                + ", patient " + Text(m.Dataset, 0x00100020) + " (" + Text(m.Dataset, 0x00100010) + "), from " + a.CallingAETitle);
            NetMessage rsp = m.CreateResponse(result);
            rsp.AffectedSOPInstanceUID = uid;
            if (comment != "") rsp.ErrorComment = comment;
            a.Send(rsp);
        }

        void SetStep(NetAssociation a, NetMessage m)
        {
            string uid = m.RequestedSOPInstanceUID;
            string status = Text(m.Dataset, 0x00400252);
            ushort result = 0;
            string comment = "";
            DCXOBJClass step;
            lock (_Steps)
            {
                if (!_Steps.TryGetValue(uid, out step))
                {
                    result = 0x0112;
                    comment = "No such MPPS instance";
                }
                else if (Text(step, 0x00400252) != "IN PROGRESS")
                {
                    result = 0x0110;
                    comment = "The step is " + Text(step, 0x00400252) + " and may no longer be updated";
                }
                else if (status != "" && status != "IN PROGRESS" && status != "COMPLETED" && status != "DISCONTINUED")
                {
                    result = 0x0106;
                    comment = "Invalid Performed Procedure Step Status '" + status + "'";
                }
                else if (m.Dataset != null)
                    foreach (DCXELMClass e in m.Dataset.Elements)
                        step.insertElement(e);
            }
            string series = "";
            if (result == 0)
            {
                DCXELMClass sq = step.Elements.FirstOrDefault(e => e.Tag == 0x00400340);
                int seriesCount = sq == null || sq.Items == null ? 0 : sq.Items.Count;
                int instances = seriesCount == 0 ? 0 : sq.Items.Sum(i => i.Elements.Where(e => (e.Tag == 0x00081140 || e.Tag == 0x00400220) && e.Items != null).Sum(e => e.Items.Count));
                series = ", " + seriesCount + " series, " + instances + " instance(s)";
            }
            Print("N-SET MPPS " + uid + " " + (result == 0 ? Text(step, 0x00400252) : "refused: " + comment)
                + (step != null ? ", study " + StudyUID(step) : "") + series + ", from " + a.CallingAETitle);
            NetMessage rsp = m.CreateResponse(result);
            if (comment != "") rsp.ErrorComment = comment;
            a.Send(rsp);
        }

        void Commit(NetAssociation a, NetMessage m)
        {
            string transaction = Text(m.Dataset, 0x00081195);
            if (m.GetUS(0x00001008) != 1 || transaction == "")
            {
                NetMessage refused = m.CreateResponse((ushort)(transaction == "" ? 0x0120 : 0x0123));
                a.Send(refused);
                Print("N-ACTION commitment refused: " + (transaction == "" ? "no Transaction UID" : "action type " + m.GetUS(0x00001008)));
                return;
            }
            List<NetCommitItem> items = NetCommitItem.FromSequence(m.Dataset, 0x00081199);
            NetMessage rsp = m.CreateResponse(0);
            rsp.SetUS(0x00001008, 1);
            a.Send(rsp);

            Dictionary<string, string> held = Held(items.Select(i => i.SOPInstanceUID).ToList());
            List<NetCommitItem> committed = new List<NetCommitItem>();
            List<NetCommitItem> failed = new List<NetCommitItem>();
            foreach (NetCommitItem i in items)
            {
                string sopClass;
                if (!held.TryGetValue(i.SOPInstanceUID, out sopClass))
                    i.FailureReason = 0x0112;
                else if (sopClass != i.SOPClassUID)
                    i.FailureReason = 0x0119;
                (i.FailureReason == 0 ? committed : failed).Add(i);
            }
            DCXOBJClass report = new DCXOBJClass();
            report.SetString(0x00081195, transaction);
            if (committed.Count > 0)
                report.insertElement(Sequence(0x00081199, committed));
            if (failed.Count > 0)
                report.insertElement(Sequence(0x00081198, failed));
            NetMessage ev = NetMessage.CreateRequest(NetCommand.NEventReportRQ, NetCommitment.SOPClass, report);
            ev.AffectedSOPInstanceUID = NetCommitment.SOPInstance;
            ev.SetUS(0x00001002, (ushort)(failed.Count == 0 ? 1 : 2));
            Print("N-ACTION commitment " + transaction + " from " + a.CallingAETitle + ": " + committed.Count + " committed, " + failed.Count + " failed"
                + string.Concat(failed.Select(f => "\n    not held: " + f.SOPInstanceUID + " (" + NetCommand.StatusText(f.FailureReason) + ")")));
            NetMessage answer = a.SendRequest(ev, null);
            Print("N-EVENT-REPORT " + transaction + " answered with status 0x" + answer.Status.ToString("X4"));
        }

        /// <summary>
        /// SOP class by SOP instance of the wanted instances the folder holds: storescp names a file
        /// by its SOP instance UID (modality prefix, a dot, the UID); the file meta says what it is.
        /// Files named otherwise are read when an instance is not found by name.
        /// </summary>
        Dictionary<string, string> Held(List<string> wanted)
        {
            Dictionary<string, string> held = new Dictionary<string, string>();
            string[] files = Directory.Exists(_Folder) ? Directory.GetFiles(_Folder, "*", SearchOption.AllDirectories) : new string[0];
            Action<string> read = path =>
            {
                try
                {
                    NetStoreFile f = NetStoreFile.Read(path);
                    if (wanted.Contains(f.SOPInstanceUID)) held[f.SOPInstanceUID] = f.SOPClassUID;
                }
                catch (Exception) { }
            };
            foreach (string uid in wanted)
            {
                string named = files.FirstOrDefault(f => Path.GetFileName(f) == uid || Path.GetFileName(f).EndsWith("." + uid) || Path.GetFileName(f) == uid + ".dcm");
                if (named != null) read(named);
            }
            if (wanted.Any(u => !held.ContainsKey(u)))
                foreach (string path in files)
                    read(path);
            return held;
        }

        static DCXELMClass Sequence(int tag, List<NetCommitItem> items)
        {
            DCXELMClass sq = new DCXELMClass(tag);
            sq.Items = items.Select(i => i.ToItem()).ToList();
            return sq;
        }

        static string StudyUID(DCXOBJClass step)
        {
            DCXELMClass sq = step == null ? null : step.Elements.FirstOrDefault(e => e.Tag == 0x00400270);
            return sq != null && sq.Items != null && sq.Items.Count > 0 ? Text(sq.Items[0], 0x0020000D) : "";
        }

        static string Text(DCXOBJClass obj, int tag)
        {
            DCXELMClass e = obj == null ? null : obj.Elements.FirstOrDefault(x => x.Tag == tag);
            return e == null ? "" : e.Value.Trim();
        }
        #endregion
    }
}
