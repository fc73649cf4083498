/*
 * Lets the user edit, and keeps, the settings for the storage and worklist connections, their TLS
 * certificates, the local archive, EXAP, conversion and DICOM templates. LoadConfiguration copies
 * Program.config into the controls when the form is shown. SaveConfiguration writes them back when
 * the form closes, and also when the per-user toggle flips between the two configuration levels.
 * Five path fields hold one template file per template type; the type combo chooses which of them
 * txtTemplateFile shows, and UpdateTemplatePath writes that box back. Each section is a caption
 * label over a panel, and RebuildSectionsLayout stacks them from the top down after any section
 * collapses or expands.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DICOMIZERInterfaces;
using DICOMCommon;

namespace DICOMIZER
{
    public partial class GeneralSettings : Form, IWizardForm
    {
        /// <summary>
        /// Host form. When it is null, Back closes this form itself and dropped files are ignored.
        /// </summary>
        private StartForm _parForm = null;
        /// <summary>
        /// Only the "Rebuild from files" button uses this.
        /// </summary>
        private DAL _DataLayer = new DAL();
        /// <summary>
        /// Selects which of the five path fields below txtTemplateFile mirrors. UpdateTemplatePath
        /// and the type-combo handler both switch on it.
        /// </summary>
        private TemplateTypes _CurrentTemplateType = TemplateTypes.Common;
        /// <summary>
        /// SaveConfiguration saves these five fields, not txtTemplateFile. A path typed or chosen
        /// for a type is therefore kept only after UpdateTemplatePath has copied it here.
        /// </summary>
        private string _CommonTemplatePath = "";
        private string _ImageTemplatePath = "";
        private string _PDFTemplatePath = "";
        private string _VideoTemplatePath = "";
        private string _SRTemplatePath = "";
        /// <summary>
        /// Kept as the int value of StoreLocation, as the radio button Tags are ("1" CurrentUser,
        /// "2" LocalMachine). It picks the store for certificate selection and SetClientSecurity,
        /// and it is saved as "CertificatesStore".
        /// </summary>
        private int _CurrentCertStore = (int)StoreLocation.LocalMachine;
        /// <summary>
        /// Same as above for the worklist connection, saved as "MWLCertificatesStore".
        /// </summary>
        private int _CurrentMWLCertStore = (int)StoreLocation.LocalMachine;

        public GeneralSettings(StartForm parForm)
        {
            _parForm = parForm;

            // Double buffering for the whole form, set before any controls are created.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            InitializeComponent();
            // Local archive, EXAP, conversion and template start collapsed, at height 0. Storage
            // and worklist keep their expanded height and their Collapse icon.
            CollapseSection(lblLocalArchive, pnlLocalArchive);
            if (!GlobalObjects.DataBaseAvailable)
            {
                // Without a database the caption turns into a red notice with no icon and a
                // default cursor.
                lblLocalArchive.Image = null;
                lblLocalArchive.Cursor = Cursors.Default;                
                lblLocalArchive.Text = "Local Archive Data Base is unavailable on this platform";
                lblLocalArchive.ForeColor = Color.Red;
            }
            CollapseSection(lblEXAPConfiguration, pnlEXAPConfiguration);
            CollapseSection(lblConvertionSettings, pnlConvertionSettings);
            CollapseSection(lblTemplateCaption, pnlEditTemplate);  
            // The controls' own Top values assume other heights, so the sections are restacked
            // here to close the gaps that the collapsed panels leave.
            RebuildSectionsLayout();
        }

        #region IWizardForm Members

        /// <summary>
        /// Only the template is written here: its tags go into the current file, and the path goes
        /// into "TemplatePath" when it differs. All other settings are saved by SaveConfiguration
        /// on FormClosed.
        /// </summary>
        public void Back()
        {
            if (txtTemplateFile.Text != string.Empty)
            {
                dicObjectEdit.DICOMObjectSaveTags(txtTemplateFile.Text, chbUseUnicode.Checked);
            }
            if (txtTemplateFile.Text != Program.config.GetStringValue("TemplatePath"))
            {
                Program.config.ResetOneSettingValue("TemplatePath", txtTemplateFile.Text);
            }
            // Inside a host form, the host clears its container. Standing alone, the form closes,
            // which raises FormClosed and so saves.
            if (_parForm != null)
            {
                _parForm.ClearContainer(false);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Nothing follows this page, so Next does nothing.
        /// </summary>
        public void Next()
        {
        }

        public string GetMainCaption(ref bool ShowCancel)
        {
            // The settings page never offers Cancel.
            ShowCancel = false;
            return "Settings";
        }

        #endregion

        /// <summary>
        /// LogName is the log file for this echo and also goes to the error dialog. echoBtn shows
        /// the outcome through the imgs list: index 0 ("green-28x28.png") on success, index 1
        /// ("red-28x28.png") on failure.
        /// </summary>
        private void SendEcho(string LogName, string LocalAE, string TargetAE, string Host, string Port, string TimeOut, bool UseTLS, Button echoBtn, SecurityType pSecType)
        {
            Cursor = Cursors.WaitCursor;
            // An empty or non-numeric port or timeout, for example "" or "70000", sends no echo and
            // fails like one.
            UInt16 port;
            int timeout;
            string res = UInt16.TryParse(Port, out port) && int.TryParse(TimeOut, out timeout)
                ? Echo.SendEcho(LogName, LocalAE, TargetAE, Host, port, timeout, UseTLS, Program._DicomSecurity, pSecType)
                : "Invalid remote port or timeout.";
            // Echo.SendEcho returns an empty string on success; any other text is the error
            // message shown in the dialog.
            if (res != string.Empty)
            {
                echoBtn.ImageIndex = 1;
                MessageForm mf = new MessageForm("C-ECHO failed.\r\n" + res, MessageType.Error, MessageButtons.OK, LogName);
                mf.ShowDialog();
            }
            else echoBtn.ImageIndex = 0;
            Cursor = Cursors.Default;
        }

        private void btnEcho_Click(object sender, EventArgs e)
        {
            // The on-screen values, not the saved ones, are pushed into the shared security object
            // before the echo, so certificate edits can be tested before the form closes.
            Program._DicomSecurity.SetClientSecurity(SecurityType.STORAGE, TargetAEEdit.Text, HostEdit.Text, PortEdit.Text, txtClientCertificate.Text, cmbVerificationMethod.SelectedIndex, txtRemoteCertificate.Text, (StoreLocation)_CurrentCertStore);
            SendEcho("LastEchoToStorageServer.log", LocalAEEdit.Text, TargetAEEdit.Text, HostEdit.Text, PortEdit.Text, txtStorageTimeout.Text, chbUseSecureNetwork.Checked, btnEcho, SecurityType.STORAGE);
        }

        private void btnMWEcho_Click(object sender, EventArgs e)
        {
            // Same as for storage, using the worklist's own controls and store.
            Program._DicomSecurity.SetClientSecurity(SecurityType.MWL, txtMWTargetAE.Text, txtMWHost.Text, txtMWPort.Text, txtMWClientCertificate.Text, cmbMWLVerificationMethod.SelectedIndex, txtMWLRemoteCertificate.Text, (StoreLocation)_CurrentMWLCertStore);
            // The worklist timeout box has no default text; without a number in it the echo fails.
            SendEcho("LastEchoToWorklistServer.log", txtMWLocalAE.Text, txtMWTargetAE.Text, txtMWHost.Text, txtMWPort.Text, txtWorklistTimeout.Text, chbMWUseSecureNetwork.Checked, btnMWEcho, SecurityType.MWL);
        }

        /// <summary>
        /// Only runs while the template panel is expanded, meaning its height is more than 1. A
        /// collapsed panel has height 0, or 1 under Mono when it was collapsed before its window
        /// existed (a window is at least 1 pixel high); the section toggles test for that.
        /// </summary>
        public void OnFormResize()
        {
            try
            {
                if (pnlEditTemplate.Height > 1)
                {
                    pnlEditTemplate.Width = this.Width - 10;
                    // The panel fills the space from below its caption down to the bottom panel,
                    // less a 5 px gap. For example, 1092 - (846 + 30 + 24 + 5) = 187, which the
                    // next check raises to 250.
                    pnlEditTemplate.Height = this.Height - (lblTemplateCaption.Top + lblTemplateCaption.Height + pnlConfigurationLevel.Height + 5);
                    if (pnlEditTemplate.Height < 250)
                    {
                        pnlEditTemplate.Height = 250;
                    }

                    // 52 px is left above the editor for the type/file row and the hint label; the
                    // editor itself sits at Y 47. At the 250 minimum the editor gets 198 px.
                    dicObjectEdit.Height = pnlEditTemplate.Height - 52;
                    dicObjectEdit.Width = pnlEditTemplate.Width;
                    // Any exception while resizing is swallowed, so a failure here can leave the
                    // sizes partly updated.
                    dicObjectEdit.DICOMObjectEditResize();
                }
            }
            catch (Exception) { }//do nothing
        }

        /// <summary>
        /// Returns false only when the COM editor throws. A file that does not exist is skipped and
        /// counts as success, and the editor keeps what it already showed. Automatic loads pass
        /// ResetCheckBox true, so a failure unticks "Use template". Browse passes false, so on
        /// failure the path is simply not taken.
        /// </summary>
        private bool LoadTemplate(string filename, bool ResetCheckBox)
        {
            try
            {
                if (File.Exists(filename))
                {
                    dicObjectEdit.LoadTemplate(filename, chbUseUnicode.Checked);
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                MessageBox.Show("Error opening template file: " + e.Message + (ResetCheckBox ? "\r\nEmpty template will be created" : ""), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (ResetCheckBox) cbUseTemplate.Checked = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// The handlers are detached first because setting the checkbox and combo values would
        /// otherwise fire their handlers. The user-level handler would save and reload again; the
        /// template-type handler would swap the template in mid-load; the "Use template" handler
        /// would untick a saved true while the template path is not loaded yet (LoadOneTemplate
        /// attaches it again).
        /// </summary>
        private void LoadConfiguration()
        {
            //Remove the event handler so all setting will not be dumped anywhere :)
            cbUserLevel.CheckedChanged -= new EventHandler(cbUserLevel_CheckedChanged);
            cmbTemplateType.SelectedIndexChanged -= new EventHandler(cmbTemplateType_SelectedIndexChanged);
            cbUseTemplate.CheckedChanged -= new EventHandler(cbUseTemplate_CheckedChanged);

            // Setting Checked here cannot trigger cbUseTemplate_CheckedChanged, because that
            // handler was detached above.
            cbAutomaticMPPS.Checked = Program.config.GetBooleanValue("AutomaticMPPS");
            chbForToday.Checked = Program.config.GetBooleanValue("MWForToday");
            chbForThisAE.Checked = Program.config.GetBooleanValue("MWForThisAE");
            cbUseTemplate.Checked = Program.config.GetBooleanValue("UseTemplate");

            LocalAEEdit.Text = Program.config.GetStringValue("LocalAEEdit");
            TargetAEEdit.Text = Program.config.GetStringValue("TargetAEEdit");
            HostEdit.Text = Program.config.GetStringValue("HostEdit");
            // The stored index must be -1 or a valid item index (0 C-MOVE, 1 C-GET). The ComboBox
            // setter throws for anything else.
            cbRetrieveMethod.SelectedIndex = Program.config.GetIntegerValue("RetrieveMethod");
            txtLocalPort.Text = Program.config.GetStringValue("StorageLocalPort");
            txtStorageTimeout.Text = Program.config.GetStringValue("StorageTimeout");
            // This raises chbUseSecureNetwork_CheckedChanged, which enables or disables the
            // security panel and the store group to match.
            chbUseSecureNetwork.Checked = Program.config.GetBooleanValue("UseTLS");
            txtClientCertificate.Text = Program.config.GetStringValue("ClientCertificate");
            cmbVerificationMethod.SelectedIndex = Program.config.GetIntegerValue("VerificationMethod");
            // This raises txtRemoteCertificate_TextChanged, which enables the verify box or turns
            // it off.
            txtRemoteCertificate.Text = Program.config.GetStringValue("RemoteCertificate");
            PortEdit.Text = Program.config.GetStringValue("PortEdit");
            // Without the key, the store keeps its default of LocalMachine and the radio buttons
            // stay as they are. Only the CurrentUser button is ticked here.
            if (Program.config.IsKeyExists("CertificatesStore"))
            {
                if (Program.config.GetIntegerValue("CertificatesStore") == (int)StoreLocation.CurrentUser)
                    rbCurrentUser.Checked = true;
                _CurrentCertStore = Program.config.GetIntegerValue("CertificatesStore");
                // A stored number that is no store location falls back to LocalMachine. Both
                // thumbprint boxes are cleared, since they were chosen from an unknown store.
                if (!Certificator.IsValidStoreLocationInt(_CurrentCertStore))
                {
                    _CurrentCertStore = (int)StoreLocation.LocalMachine;
                    txtClientCertificate.Text = "";
                    txtRemoteCertificate.Text = "";
                }
            }

            txtMWLocalAE.Text = Program.config.GetStringValue("MWLocalAEEdit");
            txtMWTargetAE.Text = Program.config.GetStringValue("MWTargetAEEdit");
            txtMWHost.Text = Program.config.GetStringValue("MWHostEdit");
            txtWorklistTimeout.Text = Program.config.GetStringValue("MWTimeout");
            txtMWPort.Text = Program.config.GetStringValue("MWPortEdit");
            // This is set before the remote list below. An empty list then raises TextChanged and
            // turns the box off again, even if the saved value was true.
            chbVerifyMWLRemoteCert.Checked = Program.config.GetBooleanValue("MWVerifyCertificate");
            chbMWUseSecureNetwork.Checked = Program.config.GetBooleanValue("MWUseTLS");
            txtMWClientCertificate.Text = Program.config.GetStringValue("MWClientCertificate");
            cmbMWLVerificationMethod.SelectedIndex = Program.config.GetIntegerValue("MWVerificationMethod");
            txtMWLRemoteCertificate.Text = Program.config.GetStringValue("MWRemoteCertificate");
            if (Program.config.IsKeyExists("MWLCertificatesStore"))
            {
                if (Program.config.GetIntegerValue("MWLCertificatesStore") == (int)StoreLocation.CurrentUser)
                    rbMWLCurrentUser.Checked = true;
                _CurrentMWLCertStore = Program.config.GetIntegerValue("MWLCertificatesStore");
                if (!Certificator.IsValidStoreLocationInt(_CurrentMWLCertStore))
                {
                    _CurrentMWLCertStore = (int)StoreLocation.LocalMachine;
                    txtMWLRemoteCertificate.Text = "";
                    txtMWClientCertificate.Text = "";
                }
            }

            //Load available templates
            _CurrentTemplateType = TemplateTypes.Common;
            _CommonTemplatePath = Program.config.GetStringValue("TemplatePath");
            _ImageTemplatePath = Program.config.GetStringValue("ImageTemplatePath");
            _PDFTemplatePath = Program.config.GetStringValue("PDFTemplatePath");
            _VideoTemplatePath = Program.config.GetStringValue("VideoTemplatePath");
            _SRTemplatePath = Program.config.GetStringValue("SRTemplatePath");
            cmbTemplateType.SelectedIndex = (int)TemplateTypes.Common;
            txtTemplateFile.Text = _CommonTemplatePath;            
            // Read before LoadOneTemplate, because the editor loads the file using
            // chbUseUnicode.Checked.
            chbUseUnicode.Checked = Program.config.GetBooleanValue("UseUnicode");
            // LoadOneTemplate attaches the "Use template" handler again, and the type handler is
            // attached just after it.
            LoadOneTemplate();
            cmbTemplateType.SelectedIndexChanged += new EventHandler(cmbTemplateType_SelectedIndexChanged);

            //Restore event handler
            cbUserLevel.CheckedChanged += new EventHandler(cbUserLevel_CheckedChanged);
            //Local archive settings
            checkBoxMultiFrame.Checked = Program.config.GetBooleanValue("multiFrame");
            cbSendToPACS.Checked = Program.config.GetBooleanValue("SendToPACS");
            cbCommit.Checked = Program.config.GetBooleanValue("Commit");
            // Indices match the combo items: DeleteAfter 0 Never to 3 One Month, DeleteIf 0
            // Committed to 2 Always.
            cmbDeleteAfter.SelectedIndex = Program.config.GetIntegerValue("DeleteAfter");
            cmbDeleteIf.SelectedIndex = Program.config.GetIntegerValue("DeleteIf");
            cbCopyApplication.Checked = Program.config.GetBooleanValue("CopyViewer");
            string folderpath = Program.config.GetStringValue("LocalStoragePath");
            if (folderpath == string.Empty)
            {
                // With no path saved, the default is HRZ\LocalStorage under the common application
                // data folder.
                folderpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HRZ\LocalStorage\";
            }
            try
            {
                if (!Directory.Exists(folderpath))
                {
                    Directory.CreateDirectory(folderpath);
                }
            }
            catch (Exception ex)
            {
                // If the folder cannot be created, only a message is shown; the path is still
                // displayed and later saved.
                MessageBox.Show(ex.Message, "Invalid local storage folder!!!");
            }
            txtLocalArchiveFolder.Text = folderpath;

            //EXAP settings
            string EXAPApp = Program.config.GetStringValue("EXAPApplication");
            // An empty setting becomes the bare built-in name. A path that does not exist but
            // contains the built-in name is reduced to that name. Any other path that does not
            // exist raises a warning but is kept.
            if (EXAPApp == string.Empty)
            {
                EXAPApp = "BuiltInEXAP.exe";
            }
            else
            {
                if (!File.Exists(EXAPApp))
                {
                    if (!EXAPApp.Contains("BuiltInEXAP.exe"))
                        MessageBox.Show("Invalid EXAP file!!!");
                    else
                        EXAPApp = "BuiltInEXAP.exe";
                }
            }
            txtEXAPApplication.Text = EXAPApp;

            string sharedfd = Program.config.GetStringValue("SharedFolder");
            // An empty setting falls back to the default shared folder, which is created if
            // needed. A saved folder that no longer exists raises a warning but is still shown and
            // saved.
            if (sharedfd == string.Empty)
            {
                SetDefaultEXAPs(true);
            }
            else
            {
                if (!Directory.Exists(sharedfd))
                {
                    MessageBox.Show("Invalid EXAP shared folder!!!");
                }
                txtSharedFolder.Text = sharedfd;
            }

            string EXAPTemplate = Program.config.GetStringValue("PathToEXAPTemplate");
            if (EXAPTemplate == string.Empty)
            {
                // The default is a bare file name and is not checked for existence.
                EXAPTemplate = "PatientDataTemplate.xml";                
            }
            txtPathToTemplate.Text = EXAPTemplate;
        }

        /// <summary>
        /// Because the "Use template" handler is removed and then added, exactly one subscription
        /// remains, whether or not it was attached on entry. Removing a delegate that is not
        /// attached does nothing.
        /// </summary>
        private void LoadOneTemplate()
        {
            cbUseTemplate.CheckedChanged -= new EventHandler(cbUseTemplate_CheckedChanged);
            if (txtTemplateFile.Text != string.Empty)
            {
                LoadTemplate(txtTemplateFile.Text, true);
            }
            else
            {
                // An empty path clears the editor, so tags from the previous type do not carry
                // over.
                dicObjectEdit.ClearList();
            }
            dicObjectEdit.UnselectTags();
            cbUseTemplate.CheckedChanged += new EventHandler(cbUseTemplate_CheckedChanged);
        }

        /// <summary>
        /// With true, only the shared folder is reset. With false, the application name also goes
        /// back to the built-in one.
        /// </summary>
        private void SetDefaultEXAPs(bool SharedFolderOnly)
        {
            if (!SharedFolderOnly) txtEXAPApplication.Text = "BuiltInEXAP.exe";
            string sharedfd = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HRZ\EXAP\";
            try
            {
                if (!Directory.Exists(sharedfd))
                {
                    Directory.CreateDirectory(sharedfd);
                }
            }
            catch (Exception ex)
            {
                // If creation fails, a message is shown and the default path is still put in the
                // box.
                MessageBox.Show(ex.Message, "Default EXAP shared folder can not be created!!!");
            }
            txtSharedFolder.Text = sharedfd;
        }

        private void SaveConfiguration()
        {
            //Get last value before saving. In some scenario this will be overwritten 
            if (txtTemplateFile.Text != string.Empty)
            {
                // The editor's tags go into the currently shown template file before any setting
                // is written.
                dicObjectEdit.DICOMObjectSaveTags(txtTemplateFile.Text, chbUseUnicode.Checked);
            }

            Program.config.ResetOneBooleanSettingValue("AutomaticMPPS", cbAutomaticMPPS.Checked);
            Program.config.ResetOneBooleanSettingValue("MWForToday", chbForToday.Checked);
            Program.config.ResetOneBooleanSettingValue("MWForThisAE", chbForThisAE.Checked);
            Program.config.ResetOneBooleanSettingValue("UseTemplate", cbUseTemplate.Checked);
            Program.config.ResetOneBooleanSettingValue("UseTLS", chbUseSecureNetwork.Checked);
            Program.config.ResetOneBooleanSettingValue("MWUseTLS", chbMWUseSecureNetwork.Checked);

            Program.config.ResetOneSettingValue("LocalAEEdit", LocalAEEdit.Text);
            Program.config.ResetOneSettingValue("TargetAEEdit", TargetAEEdit.Text);
            Program.config.ResetOneSettingValue("HostEdit", HostEdit.Text);
            Program.config.ResetOneSettingValue("PortEdit", PortEdit.Text);
            // Combo indices are saved as strings and read back with GetIntegerValue. With nothing
            // selected, -1 is stored.
            Program.config.ResetOneSettingValue("RetrieveMethod", cbRetrieveMethod.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("ClientCertificate", txtClientCertificate.Text);
            Program.config.ResetOneSettingValue("VerificationMethod", cmbVerificationMethod.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("RemoteCertificate", txtRemoteCertificate.Text);
            Program.config.ResetOneSettingValue("CertificatesStore", _CurrentCertStore.ToString());
            Program.config.ResetOneSettingValue("StorageLocalPort", txtLocalPort.Text);
            Program.config.ResetOneSettingValue("StorageTimeout", txtStorageTimeout.Text);

            Program.config.ResetOneSettingValue("MWLocalAEEdit", txtMWLocalAE.Text);
            Program.config.ResetOneSettingValue("MWTargetAEEdit", txtMWTargetAE.Text);
            Program.config.ResetOneSettingValue("MWHostEdit", txtMWHost.Text);
            Program.config.ResetOneSettingValue("MWTimeout", txtWorklistTimeout.Text);
            Program.config.ResetOneSettingValue("MWPortEdit", txtMWPort.Text);
            Program.config.ResetOneSettingValue("MWClientCertificate", txtMWClientCertificate.Text);
            Program.config.ResetOneSettingValue("MWVerificationMethod", cmbMWLVerificationMethod.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("MWRemoteCertificate", txtMWLRemoteCertificate.Text);
            Program.config.ResetOneSettingValue("MWLCertificatesStore", _CurrentMWLCertStore.ToString());

            // The saved paths come from the per-type fields, so a type that was never updated
            // keeps the path it had when loaded.
            Program.config.ResetOneSettingValue("TemplatePath", _CommonTemplatePath);
            Program.config.ResetOneSettingValue("ImageTemplatePath", _ImageTemplatePath);
            Program.config.ResetOneSettingValue("PDFTemplatePath", _PDFTemplatePath);
            Program.config.ResetOneSettingValue("VideoTemplatePath", _VideoTemplatePath);
            Program.config.ResetOneSettingValue("SRTemplatePath", _SRTemplatePath);
            
            Program.config.ResetOneBooleanSettingValue("multiFrame", checkBoxMultiFrame.Checked);
            Program.config.ResetOneBooleanSettingValue("SendToPACS", cbSendToPACS.Checked);
            Program.config.ResetOneBooleanSettingValue("Commit", cbCommit.Checked);
            Program.config.ResetOneSettingValue("DeleteAfter", cmbDeleteAfter.SelectedIndex.ToString());
            Program.config.ResetOneSettingValue("DeleteIf", cmbDeleteIf.SelectedIndex.ToString());
            Program.config.ResetOneBooleanSettingValue("CopyViewer", cbCopyApplication.Checked);
            Program.config.ResetOneSettingValue("LocalStoragePath", txtLocalArchiveFolder.Text);
            Program.config.ResetOneSettingValue("EXAPApplication", txtEXAPApplication.Text);
            Program.config.ResetOneSettingValue("SharedFolder", txtSharedFolder.Text);
            Program.config.ResetOneSettingValue("PathToEXAPTemplate", txtPathToTemplate.Text);            
            Program.config.ResetOneBooleanSettingValue("UseUnicode", chbUseUnicode.Checked);

            try
            {
                // Save can throw when the machine-level configuration is not writable. That case
                // is taken to mean missing administrator rights.
                Program.config.Save();
            }
            catch (Exception)
            {
                MessageBox.Show("To change settings on system level you have to start application 'As Administrator'");
            }            
        }

        private void GeneralSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every close saves, whichever way the form is closed.
            SaveConfiguration();
        }

        private void GeneralSettings_Shown(object sender, EventArgs e)
        {
            // Settings load on Shown rather than in the constructor, after the form and its
            // controls exist.
            LoadConfiguration();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "DICOM files | *.dcm";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The path is set before the box is ticked. The "Use template" handler then sees a
                // non-empty path and does not untick it.
                if (LoadTemplate(openFileDialog1.FileName, false))
                {                    
                    txtTemplateFile.Text = openFileDialog1.FileName;
                    cbUseTemplate.Checked = true;
                    // Records the new file under the current template type, so SaveConfiguration
                    // keeps it.
                    UpdateTemplatePath();
                }
            }
        }

        /// <summary>
        /// Copies txtTemplateFile into the path field of the type that is now selected.
        /// </summary>
        private void UpdateTemplatePath()
        {
            switch (_CurrentTemplateType)
            {
                case TemplateTypes.Common:
                    _CommonTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.Image:
                    _ImageTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.PDF:
                    _PDFTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.Video:
                    _VideoTemplatePath = txtTemplateFile.Text;
                    break;
                case TemplateTypes.SR:
                    _SRTemplatePath = txtTemplateFile.Text;
                    break;
            }
        }

        private void GeneralSettings_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, shown as a copy.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void GeneralSettings_DragDrop(object sender, DragEventArgs e)
        {
            if (_parForm != null)
            {
                // The dropped file names are passed on to the host form.
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
        }

        private void GeneralSettings_Resize(object sender, EventArgs e)
        {
            OnFormResize();
        }

        private void cbUseTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking without a file shows the prompt and unticks. The untick re-enters this
            // handler, but the condition is then false, so it stops.
            if (cbUseTemplate.Checked && txtTemplateFile.Text == string.Empty)
            {
                MessageBox.Show("Please select template file or create new one");
                cbUseTemplate.Checked = false;
            }
        }

        /// <summary>
        /// Writes an empty DICOM object to the chosen file so the editor has a real file to load
        /// and later save tags into. A COM object is released whether or not that succeeds.
        /// </summary>
        private void btnNewTemplate_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                rzdcxLib.DCXOBJ dcx = new rzdcxLib.DCXOBJClass();
                try
                {
                    dcx.saveFile(saveFileDialog1.FileName);
                    txtTemplateFile.Text = saveFileDialog1.FileName;
                    // The new file is loaded at once, so the editor saves tags into it later.
                    dicObjectEdit.LoadTemplate(saveFileDialog1.FileName, chbUseUnicode.Checked);
                    // This comes after the path is set, so the "Use template" handler accepts it.
                    cbUseTemplate.Checked = true;
                    UpdateTemplatePath();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    MessageBox.Show("Empty template file can not be saved!!! \r\n" + ex.Message);
                }
                finally
                {
                    if (System.Runtime.InteropServices.Marshal.IsComObject(dcx)) System.Runtime.InteropServices.Marshal.ReleaseComObject(dcx);
                }
            }
        }

        /// <summary>
        /// The order matters. The screen is saved to the current level first, then the level is
        /// switched, then the screen is reloaded from the new level. Switching first would write
        /// the old screen into the new level. The checkbox is also bound to the UserLevelConfig
        /// application setting. LoadConfiguration detaches this handler, so the reload does not
        /// recurse.
        /// </summary>
        private void cbUserLevel_CheckedChanged(object sender, EventArgs e)
        {
            //Save current config
            SaveConfiguration();
            //User/Machine settings switch
            Program.config.IsUserLevel = cbUserLevel.Checked;
            //Refresh the section with the new configuration
            LoadConfiguration();
        }

        /// <summary>
        /// A collapsed section has height 0 and shows the Expand icon; the caller restacks the
        /// layout afterwards.
        /// </summary>
        private void CollapseSection(Label SectionCaption, Panel SectionPanel)
        {
            SectionCaption.Image = global::DICOMIZER.Properties.Resources.Expand;
            SectionPanel.Height = 0;
        }

        /// <summary>
        /// Shows the Collapse icon and sets the height the caller passes in.
        /// </summary>
        private void ExpandSection(Label SectionCaption, Panel SectionPanel, int ExpandToHeight)
        {
            SectionCaption.Image = global::DICOMIZER.Properties.Resources.Collapse;
            SectionPanel.Height = ExpandToHeight;
        }

        /// <summary>
        /// Each caption sits 5 px below the panel above it, and each panel starts 1 px inside its
        /// caption so the borders overlap. For example, storage at Top 38 and Height 165 puts the
        /// worklist caption at 208 and its panel at 237. Collapsed to 0, the caption moves to 43
        /// and the panel to 72. The storage section itself never moves.
        /// </summary>
        private void RebuildSectionsLayout()
        {
            //Always go from the begining down
            //Storage
            lblWorklistServer.Top = pnlStorageServer.Top + pnlStorageServer.Height + 5;
            pnlWorklistServer.Top = lblWorklistServer.Top + lblWorklistServer.Height - 1;
            // The worklist echo button sits on its caption and moves with it.
            btnMWEcho.Top = lblWorklistServer.Top;
            //Local archive
            lblLocalArchive.Top = pnlWorklistServer.Top + pnlWorklistServer.Height + 5;
            pnlLocalArchive.Top = lblLocalArchive.Top + lblLocalArchive.Height - 1;
            //EXAP
            lblEXAPConfiguration.Top = pnlLocalArchive.Top + pnlLocalArchive.Height + 5;
            pnlEXAPConfiguration.Top = lblEXAPConfiguration.Top + lblEXAPConfiguration.Height - 1;
            //Convetrion
            lblConvertionSettings.Top = pnlEXAPConfiguration.Top + pnlEXAPConfiguration.Height + 5;
            pnlConvertionSettings.Top = lblConvertionSettings.Top + lblConvertionSettings.Height - 1;
            //Template
            lblTemplateCaption.Top = pnlConvertionSettings.Top + pnlConvertionSettings.Height + 5;            
            pnlEditTemplate.Top = lblTemplateCaption.Top + lblTemplateCaption.Height - 1;
            // "Use template" is drawn over the template caption, 5 px below its top.
            cbUseTemplate.Top = lblTemplateCaption.Top + 5;
            // Only an open template panel is resized; OnFormResize then checks again for a height
            // above 1.
            if (pnlEditTemplate.Height > 0)
            {
                OnFormResize();
            }
        }

        private void ExpanderClick(Panel pnl, Label lbl, int ExpandedHeight)
        {
            // A height of 0 or 1 counts as collapsed; see OnFormResize for why 1 occurs.
            if (pnl.Height <= 1)
            {
                ExpandSection(lbl, pnl, ExpandedHeight);
            }
            else
            {
                CollapseSection(lbl, pnl);
            }
            RebuildSectionsLayout();
        }

        private void lblStorageServer_Click(object sender, EventArgs e)
        {
            ExpanderClick(pnlStorageServer, lblStorageServer, 165);
        }

        private void lblWorklistServer_Click(object sender, EventArgs e)
        {
            ExpanderClick(pnlWorklistServer, lblWorklistServer, 180);
        }

        private void lblTemplateCaption_Click(object sender, EventArgs e)
        {
            // 325 lasts only briefly. RebuildSectionsLayout calls OnFormResize, which resizes the
            // panel to fill the form, with 250 as the minimum.
            ExpanderClick(pnlEditTemplate, lblTemplateCaption, 325);
        }

        private void lblConvertionSettings_Click(object sender, EventArgs e)
        {
            ExpanderClick(pnlConvertionSettings, lblConvertionSettings, 45);
        }

        private void lblLocalArchive_Click(object sender, EventArgs e)
        {
            ExpanderClick(pnlLocalArchive, lblLocalArchive, 157);
        }

        private void lblEXAPConfiguration_Click(object sender, EventArgs e)
        {
            ExpanderClick(pnlEXAPConfiguration, lblEXAPConfiguration, 110);
        }

        private void btnDefaultEXAP_Click(object sender, EventArgs e)
        {
            // Resets both the EXAP application and its shared folder.
            SetDefaultEXAPs(false);
        }

        private void btnBrowseEAXPApplication_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Executable files | *.exe; *.bat";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string FileExt = Path.GetExtension(openFileDialog1.FileName).ToLower();
                // Checks that the extension contains the text "exe" or "bat", in any case. Anything
                // else is silently ignored, since the filter can be bypassed by typing a name.
                if (FileExt.Contains("exe") || FileExt.Contains("bat"))
                {
                    txtEXAPApplication.Text = openFileDialog1.FileName;
                }
            }
        }

        private void btnBrowseLocalArchiveFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtLocalArchiveFolder.Text = folderBrowserDialog1.SelectedPath;                
            }
        }

        private void btnBrowseSharedFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSharedFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnRebuildFromFiles_Click(object sender, EventArgs e)
        {
            // "Done" appears after the call returns, whatever the rebuild did.
            _DataLayer.RebuildFromFiles(null, null);
            MessageBox.Show("Done");
        }

        private void btnBrowsePathToTemplate_Click(object sender, EventArgs e)
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                txtPathToTemplate.Text = openFileDialog2.FileName;
            }
        }

        private void cmbTemplateType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on the item order (Common, Image, PDF, Video, Structure report)
            // matching the TemplateTypes values.
            _CurrentTemplateType = (TemplateTypes)cmbTemplateType.SelectedIndex;
            switch (_CurrentTemplateType)
            {
                case TemplateTypes.Common:
                    txtTemplateFile.Text = _CommonTemplatePath;
                    break;
                case TemplateTypes.Image:
                    txtTemplateFile.Text = _ImageTemplatePath;
                    break;
                case TemplateTypes.PDF:
                    txtTemplateFile.Text = _PDFTemplatePath;
                    break;
                case TemplateTypes.Video:
                    txtTemplateFile.Text = _VideoTemplatePath;
                    break;
                case TemplateTypes.SR:
                    txtTemplateFile.Text = _SRTemplatePath;
                    break;
            }
            // Reloads the editor from the newly shown path, or clears it when that path is empty.
            LoadOneTemplate();
        }

        private void bthSelectMWLCert_Click(object sender, EventArgs e)
        {
            // "No PK" is the marker for a certificate without a private key. It shows an error and
            // leaves the box unchanged. Any other returned string replaces the box's text.
            string CertThumbprint = Certificator.SelectCertificate(true, (StoreLocation)_CurrentMWLCertStore, false);
            if (CertThumbprint == "No PK")
            {
                MessageForm mf = new MessageForm("Selected certificate doesn't have private key", MessageType.Error, MessageButtons.OK, "");
                mf.ShowDialog(this);
            }
            else
                txtMWClientCertificate.Text = CertThumbprint;
        }
        private void btnSelectStorageCert_Click(object sender, EventArgs e)
        {
            // Same as for the worklist, using the storage store and text box.
            string CertThumbprint = Certificator.SelectCertificate(true, (StoreLocation)_CurrentCertStore, false);
            if (CertThumbprint == "No PK")
            {
                MessageForm mf = new MessageForm("Selected certificate doesn't have private key", MessageType.Error, MessageButtons.OK, "");
                mf.ShowDialog(this);
            }
            else
                txtClientCertificate.Text = CertThumbprint;
        }

        private void btnSelectRemoteCert_Click(object sender, EventArgs e)
        {
            DICOMViewControlLibrary.AddCerThumbForm form = new DICOMViewControlLibrary.AddCerThumbForm();
            Point loc = btnSelectRemoteCert.PointToScreen(Point.Empty);
            // Places the dialog 70 px above and 400 px left of the Add button.
            form.Top = loc.Y - 70;
            form.Left = loc.X - 400;
            if (form.ShowDialog() == DialogResult.OK)
            {
                string currentThumbprint = form.CertThumbprint;
                if (currentThumbprint != "")
                {
                    // Thumbprints form a ";"-separated list. The duplicate test is a substring
                    // match that ignores case. For example, with "AB12CD" listed, adding "ab12" or
                    // "cd" is rejected as already listed. An empty result from the dialog is
                    // ignored.
                    if (!txtRemoteCertificate.Text.ToUpper().Contains(currentThumbprint.ToUpper()))
                    {
                        txtRemoteCertificate.Text = txtRemoteCertificate.Text + (txtRemoteCertificate.Text != "" ? ";" : "") + currentThumbprint;
                    }
                    else
                    {
                        MessageBox.Show("Selected thumbnail already listed!");
                    }
                }
            }
        }

        private void btnSelectMWLRemoteCert_Click(object sender, EventArgs e)
        {
            DICOMViewControlLibrary.AddCerThumbForm form = new DICOMViewControlLibrary.AddCerThumbForm();
            Point loc = btnSelectMWLRemoteCert.PointToScreen(Point.Empty);
            // Same placement and list rules as for the storage remote list.
            form.Top = loc.Y - 70;
            form.Left = loc.X - 400;
            if (form.ShowDialog() == DialogResult.OK)
            {
                string currentThumbprint = form.CertThumbprint;
                if (currentThumbprint != "")
                {
                    if (!txtMWLRemoteCertificate.Text.ToUpper().Contains(currentThumbprint.ToUpper()))
                    {
                        txtMWLRemoteCertificate.Text = txtMWLRemoteCertificate.Text + (txtMWLRemoteCertificate.Text != "" ? ";" : "") + currentThumbprint;
                    }
                    else
                    {
                        MessageBox.Show("Selected thumbnail already listed!");
                    }
                }
            }
        }

        private void chbUseSecureNetwork_CheckedChanged(object sender, EventArgs e)
        {
            // The panel and the store group are enabled together. Both start disabled, so they
            // stay off until TLS is ticked.
            pnlSecurity.Enabled = chbUseSecureNetwork.Checked;
            gbCertStore.Enabled = chbUseSecureNetwork.Checked;
        }

        private void chbMWUseSecureNetwork_CheckedChanged(object sender, EventArgs e)
        {
            pnlMWLSecurity.Enabled = chbMWUseSecureNetwork.Checked;
            gbMWLCertStore.Enabled = chbMWUseSecureNetwork.Checked;
        }

        private void txtRemoteCertificate_TextChanged(object sender, EventArgs e)
        {
            // The verify box (hidden on screen) is enabled only while a remote list exists.
            // Clearing the list also unticks it.
            bool isEmpty = txtRemoteCertificate.Text == "";
            chbVerifyRemoteCert.Enabled = !isEmpty;
            if (isEmpty) chbVerifyRemoteCert.Checked = false;
        }

        private void txtMWLRemoteCertificate_TextChanged(object sender, EventArgs e)
        {
            bool isEmpty = txtMWLRemoteCertificate.Text == "";
            chbVerifyMWLRemoteCert.Enabled = !isEmpty;
            if (isEmpty) chbVerifyMWLRemoteCert.Checked = false;
        }

        private void btnClearStorageCert_Click(object sender, EventArgs e)
        {
            txtClientCertificate.Text = "";
        }

        private void btnClearRemoteCert_Click(object sender, EventArgs e)
        {
            txtRemoteCertificate.Text = "";
        }

        private void btnClearMWLCert_Click(object sender, EventArgs e)
        {
            txtMWClientCertificate.Text = "";
        }

        private void btnClearMWLRemoteCert_Click(object sender, EventArgs e)
        {
            txtMWLRemoteCertificate.Text = "";
        }

        private void SwitchCertStore(RadioButton rb)
        {
            // Tag "1" or "2" becomes the StoreLocation int. Clicking the store that is already
            // selected changes nothing. A real switch clears both thumbprint boxes, because those
            // were picked from the other store.
            int selectedCertStore = Convert.ToInt32(rb.Tag);
            if (_CurrentCertStore != selectedCertStore)
            {
                txtRemoteCertificate.Text = "";
                txtClientCertificate.Text = "";
                _CurrentCertStore = selectedCertStore;
            }
        }
        private void SwitchMWLCertStore(RadioButton rb)
        {
            // Same as SwitchCertStore, for the worklist store and its two boxes.
            int selectedCertStore = Convert.ToInt32(rb.Tag);
            if (_CurrentMWLCertStore != selectedCertStore)
            {
                txtMWClientCertificate.Text = "";
                txtMWLRemoteCertificate.Text = "";
                _CurrentMWLCertStore = selectedCertStore;
            }
        }

        /// <summary>
        /// These are Click handlers, not CheckedChanged. Setting Checked in LoadConfiguration
        /// therefore does not run the switch or clear the loaded thumbprints.
        /// </summary>
        private void rbLocalMachine_Click(object sender, EventArgs e)
        {
            SwitchCertStore(rbLocalMachine);
        }

        private void rbCurrentUser_Click(object sender, EventArgs e)
        {
            SwitchCertStore(rbCurrentUser);
        }
        private void rbMWLLocalMachine_Click(object sender, EventArgs e)
        {
            SwitchMWLCertStore(rbMWLLocalMachine);
        }

        private void rbMWLCurrentUser_Click(object sender, EventArgs e)
        {
            SwitchMWLCertStore(rbMWLCurrentUser);
        }
    }
}
