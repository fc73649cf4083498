using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>
    /// The main window: a start page with the program's entries, and a container that shows one
    /// wizard page at a time with its caption and Back/Next/Cancel.
    /// </summary>
    public partial class StartForm : Form
    {
        private Form _CurrentPage = null;
        private string[] _StartPaths = null;

        public StartForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            ShowStartPage();
        }

        /// <summary>Opens the given files or folders in the viewer once the window is shown.</summary>
        public StartForm(string[] paths) : this()
        {
            _StartPaths = paths;
        }

        #region Page container

        private IWizardForm CurrentWizard
        {
            get { return _CurrentPage as IWizardForm; }
        }

        internal void ShowPage(Form page)
        {
            ClosePage();
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            _CurrentPage = page;
            pnlStart.Visible = false;
            pnlContainer.Controls.Add(page);
            pnlNavigation.Visible = true;
            UpdateCaption();
            page.Show();
            page.BringToFront();
        }

        /// <summary>The page's caption, and whether it shows Cancel, come from the page itself.</summary>
        private void UpdateCaption()
        {
            bool showCancel = true;
            lblCaption.Text = CurrentWizard != null ? CurrentWizard.GetMainCaption(ref showCancel) : "MODALIZER";
            btnCancel.Visible = showCancel;
        }

        /// <summary>
        /// Closing the page runs its FormClosed handlers, such as the settings save. Closing also
        /// disposes the page, so it waits until the event that left the page has returned: a
        /// worklist row's double-click goes on using its grid after it opened the next page.
        /// </summary>
        private void ClosePage()
        {
            Form page = _CurrentPage;
            if (page == null)
                return;
            _CurrentPage = null;
            page.Hide();
            BeginInvoke(new MethodInvoker(() => ClosePage(page)));
        }

        private void ClosePage(Form page)
        {
            page.Close();
            pnlContainer.Controls.Remove(page);
            page.Dispose();
        }

        private void ShowStartPage()
        {
            lblCaption.Text = "MODALIZER";
            pnlNavigation.Visible = false;
            btnActivate.Visible = !GlobalObjects.HasLicense;
            lblLicense.Visible = !GlobalObjects.HasLicense;
            pnlStart.Visible = true;
        }

        /// <summary>Closes the current page and returns to the start page.</summary>
        public void ClearContainer(bool OperationDone)
        {
            ClosePage();
            ShowStartPage();
        }

        #endregion

        #region Entries used by the pages

        public void HandleDragDrop(Array files)
        {
            if (files == null || files.Length == 0)
                return;
            string[] paths = new string[files.Length];
            files.CopyTo(paths, 0);
            OpenView(paths, false, false, null);
        }

        public void OpenView(string[] paths, bool fromArchive, bool isRetrieve, ServerInfo server)
        {
            // The viewer opens beside the current page; the history is left out when the
            // database is unavailable.
            DICOMViewControlLibrary.DICOMViewerForm viewer = new DICOMViewControlLibrary.DICOMViewerForm(Program._HistoryHandler);
            viewer.Show(this);
            viewer.OpenPaths(paths);
        }

        /// <summary>
        /// Starts the current procedure and shows the convert page, which runs the acquisition. A
        /// failure to start the procedure is shown, and the current page stays.
        /// </summary>
        public void OpenConvertForm()
        {
            try
            {
                GlobalObjects.CurrentProcedure.MyState = ProcedureState.Started;
            }
            catch (Exception ex)
            {
                MessageForm mf = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "");
                mf.ShowDialog();
                return;
            }
            ShowPage(new ConvertForm(this));
        }

        /// <summary>
        /// With templates on, every configured template file must exist and be a DICOM file;
        /// otherwise this says so and returns false.
        /// </summary>
        public bool CheckTemplate()
        {
            if (!Program.config.GetBooleanValue("UseTemplate"))
                return true;
            foreach (string key in new string[] { "TemplatePath", "ImageTemplatePath", "PDFTemplatePath", "VideoTemplatePath" })
            {
                string path = Program.config.GetStringValue(key);
                if (path == "")
                    continue;
                string problem = "";
                if (!File.Exists(path))
                    problem = "Template file " + path + " does not exist!";
                else
                {
                    try
                    {
                        new rzdcxLib.DCXOBJClass().openFile(path);
                    }
                    catch (Exception)
                    {
                        problem = "Template file " + path + " is not a DICOM file!";
                    }
                }
                if (problem != "")
                {
                    MessageForm mf = new MessageForm(problem + "\r\nPlease check the template settings.", MessageType.Error, MessageButtons.OK, "");
                    mf.ShowDialog();
                    return false;
                }
            }
            return true;
        }

        private FormWindowState _StateBeforeAcquisition = FormWindowState.Normal;

        /// <summary>Gets the main window out of the acquisition program's way.</summary>
        public void SetMinimized()
        {
            if (WindowState != FormWindowState.Minimized)
                _StateBeforeAcquisition = WindowState;
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>Brings the main window back after the acquisition, whether it failed or not.</summary>
        public void RestoreState(bool failed)
        {
            WindowState = _StateBeforeAcquisition;
            Activate();
        }

        /// <summary>
        /// With "send to remote archive" on, sends the new study to the storage server and marks it
        /// Stored_Remotely; with "storage commit" on, asks the server to commit it and marks it
        /// Committed when every instance is. Each outcome is logged; a failure is shown, and the
        /// study keeps the status it reached.
        /// </summary>
        public void AfterConvert()
        {
            if (!Program.config.GetBooleanValue("SendToPACS"))
                return;
            ProcedureInfo info = GlobalObjects.CurrentProcedure.GetProcedureInfo();
            SendStudy(info.PatientInfo.Patient_ID, info.StudyInstanceUID, info.OutputPath);
        }

        /// <summary>
        /// C-STORE of the study folder to the storage server, then, with Commit, a storage
        /// commitment request; the study's status follows each success, and a failure is logged
        /// and shown.
        /// </summary>
        private void SendStudy(string patientId, string studyUID, string studyFolder)
        {
            string localAE = Program.config.GetStringValue("LocalAEEdit");
            string targetAE = Program.config.GetStringValue("TargetAEEdit");
            string host = Program.config.GetStringValue("HostEdit");
            ushort port = Program.config.GetUshortValue("PortEdit");
            int timeout = Program.config.GetIntegerValue("StorageTimeout");
            bool useTLS = Program.config.GetBooleanValue("UseTLS");
            string study = "Study " + studyUID + " of patient " + patientId;
            string step = "sent to";
            string logFile = "LastSendToPACS.log";
            string error = "";
            Cursor = Cursors.WaitCursor;
            try
            {
                var sent = StudySender.Send(logFile, studyFolder, localAE, targetAE, host, port, timeout, useTLS, Program._DicomSecurity, SecurityType.STORAGE);
                if (sent.NotStored.Count > 0)
                {
                    error = study + " was not stored on " + targetAE + ":\r\n" + string.Join("\r\n", sent.NotStored);
                    Logger.Information(error, EventIDs.StudyNotStored);
                }
                else
                {
                    if (GlobalObjects.DataBaseAvailable)
                        new DAL().UpdateStatus(patientId, studyUID, StudyStatus.Stored_Remotely);
                    Logger.Information(study + " stored on " + targetAE + " (" + sent.Stored.Count + " instances)", EventIDs.StudyStored);
                    if (Program.config.GetBooleanValue("Commit"))
                    {
                        step = "committed by";
                        logFile = "LastCommit.log";
                        var commit = StudySender.Commit(logFile, sent.Stored, localAE, targetAE, host, port, Program.config.GetIntegerValue("StorageLocalPort"),
                            timeout, useTLS, Program._DicomSecurity, SecurityType.STORAGE);
                        // An instance the report leaves out is not committed either.
                        var notCommitted = sent.Stored.Where(i => !commit.Committed.Any(c => c.SOPInstanceUID == i.SOPInstanceUID))
                            .Select(i => i.SOPInstanceUID + ": " + commit.Failed.Where(f => f.SOPInstanceUID == i.SOPInstanceUID)
                                .Select(f => rzdcxLib.NetCommand.StatusText(f.FailureReason)).DefaultIfEmpty("not reported").First()).ToList();
                        if (notCommitted.Count == 0)
                        {
                            if (GlobalObjects.DataBaseAvailable)
                                new DAL().UpdateStatus(patientId, studyUID, StudyStatus.Committed);
                            Logger.Information(study + " committed by " + targetAE, EventIDs.StudyCommited);
                        }
                        else
                        {
                            error = study + " was not committed by " + targetAE + " (" + notCommitted.Count + " of " + sent.Stored.Count + " instances):\r\n"
                                + string.Join("\r\n", notCommitted);
                            Logger.Information(error, EventIDs.StudyNotCommited);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = study + " could not be " + step + " " + targetAE + ":\r\n" + ex.Message;
                Logger.Information(error, EventIDs.SendToPACSError);
            }
            Cursor = Cursors.Default;
            if (error != "")
            {
                MessageForm mf = new MessageForm(error, MessageType.Error, MessageButtons.OK, logFile);
                mf.ShowDialog();
            }
        }

        public void OpenExport(ArchiveItem item)
        {
            MessageForm choice = new MessageForm("Study of " + item.Patient_Name + " (" + item.Patient_ID + ")\r\n\r\n" +
                "Yes: export it to a DICOMDIR folder (to burn it to disc)\r\nNo: send it to the storage server",
                MessageType.Information, MessageButtons.YesNoCancel);
            choice.ShowDialog(this);
            if (choice.Action != MessageAction.Yes && choice.Action != MessageAction.No)
                return;
            ItemAction action = choice.Action == MessageAction.Yes ? ItemAction.Export : ItemAction.Send;
            if (action == ItemAction.Send)
            {
                SendStudy(item.Patient_ID, item.Study_Instance_UID, Path.Combine(Program.GetLocalArchivePath(), item.Study_Instance_UID));
                return;
            }

            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Folder to export the study to";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                Cursor = Cursors.WaitCursor;
                string errors = DICOMDIRExport.ExportStudy(item.Study_Instance_UID, dlg.SelectedPath);
                Cursor = Cursors.Default;
                ShowPage(new EndOperationForm(dlg.SelectedPath, this, true, false, errors));
            }
        }

        public void ReturnToActivateStart(bool full)
        {
            ShowPage(new ActivationForm(this, full));
        }

        #endregion

        #region Buttons Click Methods

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (CurrentWizard != null)
                CurrentWizard.Back();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (CurrentWizard != null)
                CurrentWizard.Next();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ClearContainer(false);
        }

        private void btnWorklist_Click(object sender, EventArgs e)
        {
            ShowPage(new ModalityWorkListForm(this));
        }

        private void btnLocalArchive_Click(object sender, EventArgs e)
        {
            ShowPage(new LocalArchive("", this));
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            ShowPage(new GeneralSettings(this));
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            ReturnToActivateStart(false);
        }

        #endregion

        #region Drag and Drop

        private void StartForm_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void StartForm_DragDrop(object sender, DragEventArgs e)
        {
            HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
        }

        #endregion

        private void StartForm_Shown(object sender, EventArgs e)
        {
            if (_StartPaths != null)
                OpenView(_StartPaths, false, false, null);
        }

        private void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_CurrentPage != null)
                ClosePage(_CurrentPage);
        }
    }
}
