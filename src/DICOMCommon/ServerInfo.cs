/*
 * Holds how to reach one remote DICOM server: its AE title, host and port, TLS and certificate
 * settings, and the numbers chosen for retrieving and verifying.
 */
namespace DICOMCommon
{
    /// <summary>A remote DICOM server and how to reach it.</summary>
    public class ServerInfo
    {
        public string AETitle;
        public string Host;
        /// <summary>
        /// As a ushort, the port can only be 0 through 65535.
        /// </summary>
        public ushort Port;
        public string Description;
        public bool UseTLS;
        public string ClientCertificate;
        public bool VerifyCertificate;
        public string RemoteCertificate;
        public int CertificatesStore;
        public int RetrieveMethod;
        public int VerificationMethod;

        /// <summary>
        /// Copies each argument unchanged into the field of the same name, with no checks, so null
        /// or empty strings stay as given.
        /// </summary>
        public ServerInfo(string aeTitle, string host, ushort port, string description, bool useTLS, string clientCertificate,
            bool verifyCertificate, string remoteCertificate, int certificatesStore, int retrieveMethod, int verificationMethod)
        {
            AETitle = aeTitle;
            Host = host;
            Port = port;
            Description = description;
            UseTLS = useTLS;
            ClientCertificate = clientCertificate;
            VerifyCertificate = verifyCertificate;
            RemoteCertificate = remoteCertificate;
            CertificatesStore = certificatesStore;
            RetrieveMethod = retrieveMethod;
            VerificationMethod = verificationMethod;
        }
    }
}
