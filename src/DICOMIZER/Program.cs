/*
 * Starts the desktop application: reads the toolkit version, loads an optional buy-link text,
 * initialises global objects and the configuration, checks the license, then opens the start form
 * either empty or with a path from the command line. Meanwhile a background task deletes old taken
 * images, opens the history handler and cleans up the data layer. Any failure there is recorded in
 * CompactFailMessage and clears DataBaseAvailable. TLS client security is set from configuration
 * before any form runs, so config must be assigned first. User settings are saved after the form
 * closes.
 */
using System;
using System.Windows.Forms;
using DICOMViewerDAL;
using rzdcxLib;
using SOLVINIX.LicenseLib;
using System.IO;
using DICOMCommon;
using Microsoft.Win32;
using DICOMIZER.Properties;
using System.Security.Cryptography.X509Certificates;

namespace DICOMIZER
{
    static class Program
    {
        public static string BuyLink = "";
        public static string RZDCXVersion = "";
        /// <summary>
        /// Assigned in Main before any form runs; a failed Check only clears
        /// GlobalObjects.HasLicense.
        /// </summary>
        public static License _license;
        public static DicomSecurity _DicomSecurity = new DicomSecurity();
        /// <summary>
        /// Null until InitialCheckings creates it on the background task, and stays null if its
        /// constructor throws.
        /// </summary>
        public static HistoryHandler _HistoryHandler = null;
        public static ConfigurationHandler config = null;
        /// <summary>
        /// Empty means the database checks succeeded or have not finished yet; otherwise it holds
        /// the message of the first failing step.
        /// </summary>
        public static string CompactFailMessage = "";
        /// <summary>
        /// Needs config to be assigned, so calling it before Main sets config throws a
        /// NullReferenceException.
        /// </summary>
        public static string GetLocalArchivePath()
        {
            string result = config.GetStringValue("LocalStoragePath");
            if (result == string.Empty)
                result = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HRZ\LocalStorage\";
            // The path is returned even if creating the folder failed; the caller only sees the
            // message box.
            try
            {
                if (!Directory.Exists(result))
                    Directory.CreateDirectory(result);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Invalid local storage folder!!!");
            }
            return result;
        }
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                DCXAPP oXApp = new DCXAPP();
                RZDCXVersion = oXApp.Version;
                // A relative name, so it is resolved against the current working directory rather
                // than the executable folder.
                if (System.IO.File.Exists("MODALIZERBuyLink.txt"))
                    BuyLink = System.IO.File.ReadAllText("MODALIZERBuyLink.txt");

                string sCompany = "DALVONEX";
                GlobalObjects.OnStart(sCompany, "MODALIZER");
                GlobalObjects.LogLevel = LOG_LEVEL.LOG_LEVEL_NONE;

                // This is critical initialization.... if it fails application must not start up...
                string sError = "";
                config = new ConfigurationHandler(Application.ExecutablePath, out sError);
                // Any non-empty error ends Main before visual styles, the license check or any
                // form.
                if (sError != "")
                {
                    MessageForm msg = new MessageForm(sError, MessageType.Error, MessageButtons.OK);
                    msg.ShowDialog();
                    return;
                }
                config.IsUserLevel = Settings.Default.UserLevelConfig;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                string sCDPath = string.Empty;
                // Only the first argument is used; further arguments are ignored.
                if (args != null)
                    if (args.Length != 0)
                    {
                        sCDPath = args[0];
                        GlobalObjects.IsFromCD(sCDPath);
                    }
                _license = new License();
                if (!_license.Check())
                {
                    GlobalObjects.HasLicense = false;
                }

                // InitialCheckings runs in parallel with the UI, so _HistoryHandler,
                // CompactFailMessage and DataBaseAvailable may still be unset when StartForm first
                // reads them; a start with a path waits for it, as its viewer records the opening
                // in the history.
                Task initialCheckings = Task.Factory.StartNewBackground(new Action(() => InitialCheckings()));
                // Runs on the UI thread while InitialCheckings may still be running, but reads
                // only config.
                LoadCertificates();
                if (sCDPath == string.Empty)
                    Application.Run(new StartForm());
                else
                {
                    // Without a license or viewer-only mode the path is ignored and an empty start
                    // form is shown.
                    if (GlobalObjects.HasLicense || GlobalObjects.ViewerOnly)
                    {
                        // If the path is neither an existing file nor a directory, no form runs at
                        // all and Main goes straight to shutdown.
                        if (File.Exists(sCDPath) || Directory.Exists(sCDPath))
                        {
                            // Exceptions inside the task are not rethrown by WaitAny, so a failed
                            // check still opens the form.
                            Task.WaitAny(initialCheckings);
                            Application.Run(new StartForm(new string[] { sCDPath }));
                        }
                    }
                    else
                        Application.Run(new StartForm());
                }

                // Reached on every normal exit path, including when no form was shown.
                GlobalObjects.Finishing();
                try
                {
                    // A failure to save user settings is swallowed so shutdown still completes.
                    Settings.Default.Save();
                }
                catch
                {
                    ;
                }
                
            }
            catch (ApplicationException ex)
            {
                // Only ApplicationException is caught here; other exception types escape Main.
                MessageBox.Show(ex.Message, "Error");
            }
        }
        /// <summary>
        /// The cleanup step runs only when the history handler was created, so CompactFailMessage
        /// keeps just the first failure.
        /// </summary>
        private static void InitialCheckings()
        {
            GlobalObjects.DeleteOldTakenImages();
            try
            {
                _HistoryHandler = new HistoryHandler();
            }
            catch (Exception ex)
            {
                CompactFailMessage = ex.Message;
                GlobalObjects.DataBaseAvailable = false;
            }
            if (CompactFailMessage == "")
            {
                try
                {
                    DAL dal = new DAL();
                    dal.CleanUp();
                }
                catch (Exception ex)
                {
                    CompactFailMessage = ex.Message;
                    GlobalObjects.DataBaseAvailable = false;
                }
            }
        }
        /// <summary>
        /// Each block runs only when its flag key exists and is true. The port integer is turned
        /// into a string, and the store integer is cast to StoreLocation, for example 1 to
        /// CurrentUser and 2 to LocalMachine.
        /// </summary>
        private static void LoadCertificates()
        {
            //UseTLS
            if (config.IsKeyExists("UseTLS"))
                if (config.GetBooleanValue("UseTLS"))
                    _DicomSecurity.SetClientSecurity(SecurityType.STORAGE,
                        config.GetStringValue("TargetAEEdit"),
                        config.GetStringValue("HostEdit"),
                        config.GetIntegerValue("PortEdit").ToString(),
                        config.GetStringValue("ClientCertificate"),
                        config.GetIntegerValue("VerificationMethod"),
                        config.GetStringValue("RemoteCertificate"),
                        (StoreLocation)config.GetIntegerValue("CertificatesStore")
                        );
            // The worklist connection repeats the storage setup using the MW-prefixed keys and its
            // own store key.
            if (config.IsKeyExists("MWUseTLS"))
                if (config.GetBooleanValue("MWUseTLS"))
                    _DicomSecurity.SetClientSecurity(SecurityType.MWL,
                        config.GetStringValue("MWTargetAEEdit"),
                        config.GetStringValue("MWHostEdit"),
                        config.GetIntegerValue("MWPortEdit").ToString(),
                        config.GetStringValue("MWClientCertificate"),
                        config.GetIntegerValue("MWVerificationMethod"),
                        config.GetStringValue("MWRemoteCertificate"),
                        (StoreLocation)config.GetIntegerValue("MWLCertificatesStore")
                        );
        }
    }
}
