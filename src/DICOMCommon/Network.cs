using System;
using System.Security.Cryptography.X509Certificates;

namespace DICOMCommon
{
    /// <summary>The two links of the program: storage (PACS) and modality worklist.</summary>
    public enum SecurityType
    {
        STORAGE,
        MWL,
    }

    public class NetConnectionInfo
    {
        public string CalledETitle;
        public string CallingAETitle;
        public string Host;
        public ushort Port;
        public int Timeout;
    }

    /// <summary>TLS settings of each link.</summary>
    public class DicomSecurity
    {
        public void SetClientSecurity(SecurityType type, string calledAE, string host, string port, string clientThumbprint,
            int verificationMethod, string remoteThumbprints, StoreLocation store)
        {
            throw new NotImplementedException("[worklist]");
        }
    }

    public static class Echo
    {
        /// <summary>"" on success, else the reason the C-ECHO failed.</summary>
        public static string SendEcho(string logName, string localAE, string targetAE, string host, ushort port, int timeout,
            bool useTLS, DicomSecurity security, SecurityType type)
        {
            throw new NotImplementedException("[worklist]");
        }
    }

    public static class Certificator
    {
        public static bool IsValidStoreLocationInt(int store)
        {
            throw new NotImplementedException("[worklist]");
        }

        /// <summary>The chosen certificate's thumbprint, or "No PK" when it has no private key.</summary>
        public static string SelectCertificate(bool needPrivateKey, StoreLocation store, bool showAll)
        {
            throw new NotImplementedException("[worklist]");
        }
    }
}
