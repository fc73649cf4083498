// Stand-in for rzdcxLib's network side, acceptor: listens on a port, accepts associations (each on
// its own thread), answers C-ECHO itself and hands every other request to a NetRequestHandler.
// See Application.cs and NetAssociation.cs.
using System.Net;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Threading;

namespace rzdcxLib
{
    public class NetListener : IDisposable
    {
        TcpListener _Listener;
        Thread _Thread;
        volatile bool _Stopping;

        /// <summary>Called AE title the associations must name; "" accepts any.</summary>
        public string AETitle;
        /// <summary>Accepted abstract syntaxes besides Verification.</summary>
        public List<string> AbstractSyntaxes = new List<string>();
        /// <summary>Gets every request but C-ECHO; it answers with association.Send(request.CreateResponse(...)).</summary>
        public NetRequestHandler RequestHandler;
        public DCXAPP Log;
        /// <summary>Seconds to wait for each PDU.</summary>
        public int Timeout = 30;
        /// <summary>The port listened on (the free one chosen when 0 was given, after Start).</summary>
        public int Port { get; private set; }

        public NetListener(string aeTitle, int port)
        {
            AETitle = aeTitle ?? "";
            Port = port;
        }

        /// <summary>Starts listening on all interfaces; throws COMException when the port is taken.</summary>
        public void Start()
        {
            try
            {
                _Listener = new TcpListener(IPAddress.Any, Port);
                _Listener.Start();
            }
            catch (SocketException ex)
            {
                throw new COMException("Can not listen on port " + Port + ": " + ex.Message);
            }
            Port = ((IPEndPoint)_Listener.LocalEndpoint).Port;
            _Stopping = false;
            _Thread = new Thread(AcceptLoop);
            _Thread.IsBackground = true;
            _Thread.Start();
            if (Log != null) Log.WriteToLog(LOG_LEVEL.LOG_INFO, "Listening on port " + Port + " as " + AETitle);
        }

        public void Stop()
        {
            _Stopping = true;
            if (_Listener != null) _Listener.Stop();
            if (_Thread != null) _Thread.Join(5000);
            _Listener = null;
            _Thread = null;
        }

        public void Dispose()
        {
            Stop();
        }

        void AcceptLoop()
        {
            while (!_Stopping)
            {
                TcpClient client;
                try
                {
                    client = _Listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        void Serve(TcpClient client)
        {
            NetAssociation a = null;
            try
            {
                NetworkStream ns = client.GetStream();
                ns.ReadTimeout = Timeout * 1000;
                ns.WriteTimeout = Timeout * 1000;
                List<string> syntaxes = new List<string>(AbstractSyntaxes);
                syntaxes.Add(NetSOPClass.Verification);
                a = NetAssociation.Accept(client, ns, AETitle, syntaxes, Timeout, Log);
                if (a == null) return;
                a.RequestHandler = RequestHandler;
                NetMessage m;
                while ((m = a.Receive()) != null)
                {
                    if (m.CommandField == NetCommand.CEchoRQ)
                        a.Send(m.CreateResponse(0));
                    else if (RequestHandler != null)
                        RequestHandler(a, m);
                    else
                        a.Send(m.CreateResponse(0x0211));
                }
            }
            catch (Exception ex)
            {
                // Already logged when it came from the association.
                if (Log != null && !(ex is COMException)) Log.WriteToLog(LOG_LEVEL.LOG_ERROR, "Association failed: " + ex.Message);
            }
            finally
            {
                if (a != null) a.AbortAssociation();
                client.Close();
            }
        }
    }
}
