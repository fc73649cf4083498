/*
 * Keeps the TLS settings of the storage and worklist links and uses them for network work.
 * DicomSecurity holds one peer and TLS settings per SecurityType, and Echo asks it for them only
 * when TLS is on. NetLog.Start gives each operation a DCXAPP that logs to a file the caller names.
 * Certificator opens the My store of a location, copies and optionally filters its certificates,
 * and shows them in CertificateSelectForm. The form's rows follow the collection's order, so the
 * selected row index picks the certificate back out.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>The two links of the program: storage (PACS) and modality worklist.</summary>
    public enum SecurityType
    {
        STORAGE,
        MWL,
    }

    /// <summary>
    /// Peer and timing of one association. PerformedProcedureStep.Send uses the calling title as
    /// the local AE and the called title as the remote one, and passes Host, Port and Timeout to
    /// Connect.
    /// </summary>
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
        class Link
        {
            public string CalledAE;
            public string Host;
            public string Port;
            public NetTlsSettings Tls;
        }

        /// <summary>
        /// One Link per SecurityType; a later SetClientSecurity for the same type replaces the
        /// whole entry. Reads and writes take the dictionary's lock, so settings can change while
        /// another thread looks them up.
        /// </summary>
        readonly Dictionary<SecurityType, Link> _Links = new Dictionary<SecurityType, Link>();

        /// <summary>
        /// Keeps the link's peer and its TLS settings: this side's certificate (thumbprint in the My
        /// store of the location), the verification method (0 none, 1 trust chain, 2 thumbprint)
        /// and the accepted server thumbprints, ';'-separated.
        /// </summary>
        public void SetClientSecurity(SecurityType type, string calledAE, string host, string port, string clientThumbprint,
            int verificationMethod, string remoteThumbprints, StoreLocation store)
        {
            Link link = new Link();
            link.CalledAE = calledAE;
            link.Host = host;
            link.Port = port;
            link.Tls = new NetTlsSettings();
            // A null thumbprint or thumbprint list becomes an empty string, so these two settings
            // never hold null.
            link.Tls.ClientThumbprint = clientThumbprint ?? "";
            link.Tls.StoreLocation = store;
            // A negative method falls back to NetVerification.None; 0 and up are cast as they are,
            // e.g. 2 becomes thumbprint verification.
            link.Tls.Verification = verificationMethod < 0 ? NetVerification.None : (NetVerification)verificationMethod;
            link.Tls.RemoteThumbprints = remoteThumbprints ?? "";
            lock (_Links) _Links[type] = link;
        }

        /// <summary>The link's TLS settings; COMException when they were never set.</summary>
        public NetTlsSettings GetClientSecurity(SecurityType type)
        {
            Link link;
            lock (_Links)
                if (!_Links.TryGetValue(type, out link))
                    throw new COMException("The secure network settings of the " + type + " link are not set");
            return link.Tls;
        }
    }

    /// <summary>The log of one network operation, in GlobalObjects.PathToLogs.</summary>
    static class NetLog
    {
        /// <summary>
        /// Logging to a file starts only when both the log folder and the name are non-empty, and a
        /// failure to start it is swallowed. The caller always gets an object, and its WriteToLog
        /// calls go ahead either way.
        /// </summary>
        public static DCXAPP Start(string logName)
        {
            DCXAPP app = new DCXAPPClass();
            app.LogLevel = LOG_LEVEL.LOG_DEBUG;
            try
            {
                if (GlobalObjects.PathToLogs != "" && !string.IsNullOrEmpty(logName))
                    app.StartLogging(Path.Combine(GlobalObjects.PathToLogs, logName));
            }
            catch (Exception) { }
            return app;
        }
    }

    public static class Echo
    {
        /// <summary>"" on success, else the reason the C-ECHO failed.</summary>
        public static string SendEcho(string logName, string localAE, string targetAE, string host, ushort port, int timeout,
            bool useTLS, DicomSecurity security, SecurityType type)
        {
            DCXAPP log = NetLog.Start(logName);
            try
            {
                using (NetAssociation a = new NetAssociation(localAE, targetAE))
                {
                    a.Log = log;
                    // Only the verification context is proposed, with implicit little endian, the
                    // transfer syntax every DICOM peer must accept.
                    a.AddPresentationContext(NetSOPClass.Verification, DCXTransferSyntax.ImplicitLittleEndian);
                    // The TLS settings are looked up only when TLS is asked for. If they were
                    // never set, GetClientSecurity's COMException lands in the catch below, and
                    // its message is the return value.
                    a.Connect(host, port, timeout, useTLS ? security.GetClientSecurity(type) : null);
                    a.Echo();
                    a.Release();
                }
                log.WriteToLog(LOG_LEVEL.LOG_INFO, "C-ECHO succeeded");
                return "";
            }
            catch (Exception ex)
            {
                log.WriteToLog(LOG_LEVEL.LOG_ERROR, "C-ECHO failed: " + ex.Message);
                // Any failure, from connect, echo or release, comes back as its message, so a
                // caller can tell success only by an empty string.
                return ex.Message;
            }
        }
    }

    public static class Certificator
    {
        public static bool IsValidStoreLocationInt(int store)
        {
            // Only the two defined StoreLocation values pass; any other integer, e.g. 0, is
            // refused before it is cast.
            return store == (int)StoreLocation.CurrentUser || store == (int)StoreLocation.LocalMachine;
        }

        /// <summary>
        /// Lets the user pick a certificate of the store's My folder (only the valid ones unless
        /// showAll): its thumbprint, "No PK" when a private key is needed and it has none, "" on cancel.
        /// </summary>
        public static string SelectCertificate(bool needPrivateKey, StoreLocation store, bool showAll)
        {
            X509Certificate2Collection certificates;
            try
            {
                X509Store s = new X509Store(StoreName.My, store);
                s.Open(OpenFlags.ReadOnly);
                // A copy: Mono empties the store's own collection on Close.
                certificates = new X509Certificate2Collection(s.Certificates);
                s.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can not open the certificate store: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            // Only certificates whose validity period includes the current time stay; the false
            // argument keeps them without checking their chain.
            if (!showAll)
                certificates = certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            using (CertificateSelectForm form = new CertificateSelectForm(certificates, store))
            {
                // Cancel, the close box, or OK with nothing selected all give the same empty
                // string as a store that could not be opened.
                if (form.ShowDialog() != DialogResult.OK || form.SelectedCertificate == null)
                    return "";
                // Returned instead of a thumbprint, as a marker the caller can tell apart, when a
                // private key is needed and the chosen certificate has none.
                if (needPrivateKey && !form.SelectedCertificate.HasPrivateKey)
                    return "No PK";
                return form.SelectedCertificate.Thumbprint;
            }
        }
    }

    /// <summary>Lists the certificates of a store to choose one.</summary>
    class CertificateSelectForm : Form
    {
        private ListBox lbCertificates;
        private Label lblCaption;
        private Button btnOK;
        private Button btnCancel;
        private readonly X509Certificate2Collection _Certificates;

        public CertificateSelectForm(X509Certificate2Collection certificates, StoreLocation store)
        {
            InitializeComponent();
            _Certificates = certificates;
            lblCaption.Text = "Certificates in " + store + " / My:";
            // One row per certificate, in the collection's order, showing subject, issuer, expiry
            // and thumbprint; SelectedCertificate depends on row i being certificate i.
            foreach (X509Certificate2 c in certificates)
                lbCertificates.Items.Add(c.GetNameInfo(X509NameType.SimpleName, false) + "   (issued by " + c.GetNameInfo(X509NameType.SimpleName, true)
                    + ", valid to " + c.NotAfter.ToShortDateString() + ")   " + c.Thumbprint);
            // The first row is preselected, so OK or Enter returns a certificate at once.
            if (lbCertificates.Items.Count > 0) lbCertificates.SelectedIndex = 0;
        }

        public X509Certificate2 SelectedCertificate
        {
            // No selection (index -1, which includes an empty list) gives null.
            get { return lbCertificates.SelectedIndex >= 0 ? _Certificates[lbCertificates.SelectedIndex] : null; }
        }

        private void lbCertificates_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no selection does nothing; otherwise the dialog closes as if OK
            // were pressed.
            if (lbCertificates.SelectedIndex >= 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The list stretches with the window and the buttons stay at the bottom right. The
        /// buttons' DialogResult values, with AcceptButton and CancelButton, make Enter and Escape
        /// close the dialog with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbCertificates = new ListBox();
            this.lblCaption = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new Point(9, 9);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(120, 13);
            this.lblCaption.TabIndex = 0;
            // 
            // lbCertificates
            // 
            this.lbCertificates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbCertificates.HorizontalScrollbar = true;
            this.lbCertificates.Location = new Point(12, 28);
            this.lbCertificates.Name = "lbCertificates";
            this.lbCertificates.Size = new Size(560, 186);
            this.lbCertificates.TabIndex = 1;
            this.lbCertificates.DoubleClick += new EventHandler(this.lbCertificates_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(416, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(497, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // CertificateSelectForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(584, 261);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lbCertificates);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "CertificateSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select certificate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
