/*
 * Shows the final step of the wizard, in one of two modes. Normally it offers to burn the output
 * folder to disc, to open that folder in the desktop's file browser, or to view retrieved files.
 * When DirFolder is the "**Activated**" marker, it shows a short thank-you screen instead.
 * EnableBurnUI fills the recorder list and attaches this form's progress and completion handlers
 * to the shared BurnWorker. btnBurn_Click then starts or cancels a burn, and those handlers
 * restore the buttons afterwards. Back, Next and btnDone_Click all return to the parent StartForm,
 * choosing ReturnToActivateStart or ClearContainer by the same marker, and the Resize handler
 * re-centres the layout around btnBurn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using IMAPI2.Interop;
using DataBurning;
using DICOMCommon;
using DICOMViewerDAL;
namespace DICOMIZER
{
    public partial class EndOperationForm : Form,IWizardForm
    {
        /// <summary>
        /// Holds either the converted-files folder or the literal "**Activated**", which switches
        /// the constructor and every navigation handler into the post-activation mode.
        /// </summary>
        string DirFolder;
        bool _BurnAvailable;
        bool _IsDICOMDIR;
        bool _IsRetrieve;
        /// <summary>
        /// Set only in activated mode, from ErrMes being exactly "FULL"; it is passed back through
        /// ReturnToActivateStart.
        /// </summary>
        bool _IsFULLVersion;
        /// <summary>
        /// Reflects BurnWorker's flag, not a field of this form; OnBurnWorkerRunCompleted clears it
        /// when a burn ends.
        /// </summary>
        public bool IsBurning
        {
            get { return BurnWorker.IsBurning; }
        }

        private StartForm _parForm = null;

        public EndOperationForm(string destFolder, StartForm parForm,bool IsDICOMDIR,bool IsRetrieve,string ErrMes)
        {
            _parForm = parForm;
            DirFolder = destFolder;
            _IsDICOMDIR = IsDICOMDIR;
            _IsRetrieve = IsRetrieve;

            // These styles are set before InitializeComponent so the whole form paints
            // double-buffered, matching DoubleBuffered in the designer.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
            // Activated mode hides every burn, device, Done and Commit control, leaving
            // btnSelectFiles relabelled as the only way back.
            if (destFolder == "**Activated**")
            {
                btnSelectFiles.Text = "Thank you!";

                btnBurn.Visible = false;
                devicesComboBox.Visible = false;
                lblDevices.Visible = false;
                btnDone.Visible = false;
                btnCommit.Visible = false;
                tt.SetToolTip(btnSelectFiles, "Return to main menu");

                _IsFULLVersion = ErrMes == "FULL";
            }
            else
            {
                // In normal mode a non-empty ErrMes is shown under an error header; EnableBurnUI
                // runs only here, so no burn handlers are attached in activated mode.
                if (ErrMes != string.Empty)
                {
                    lblError.Text = "ERROR!!!\r\n\r\n" + ErrMes;
                }
                EnableBurnUI();
            }
        }
        #region IWizardForm Members
        public void Back()
        {
            // While a burn runs, Back does nothing; with no parent form it simply closes this
            // form. It passes false to ClearContainer, whereas btnDone_Click passes true.
            if (!BurnWorker.IsBurning)
            {
                if (_parForm != null)
                {
                    if (DirFolder == "**Activated**")
                        _parForm.ReturnToActivateStart(_IsFULLVersion);
                    else
                        _parForm.ClearContainer(false);
                }
                else
                {
                    Close();
                }
            }
        }
        public void Next()
        {
            // Calls the Done handler directly, so it does not depend on btnDone being enabled.
            btnDone_Click(null, null);
        }
        public string GetMainCaption(ref bool ShowCancel)
        {
            // Tells the caller to hide its Cancel button on this last step.
            ShowCancel = false;
            return "Operation performed";
        }
        #endregion
        #region Buttons Click Methods
        private void btnDone_Click(object sender, EventArgs e)
        {
            if (_parForm != null)
            {
                if (DirFolder == "**Activated**")
                    _parForm.ReturnToActivateStart(_IsFULLVersion);
                else
                    _parForm.ClearContainer(true);
            }
        }
        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            // In activated mode this button acts as the return-to-menu action set up in the
            // constructor.
            if (DirFolder == "**Activated**")
            {
                _parForm.ReturnToActivateStart(_IsFULLVersion);
            }
            else
            {
                // Mono (6.6 on) no longer hands a bare folder to the desktop's opener, so the
                // opener is named: xdg-open there, Explorer on Windows.
                if (Directory.Exists(DirFolder))
                    Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer.exe", "\"" + DirFolder + "\"");
                else MessageBox.Show("Folder '" + DirFolder + "' doesn't exists");
            }
        }
        #endregion
        #region OnResize

        private void EndOperationForm_Resize(object sender, EventArgs e)
        {
            // Centres the four buttons horizontally; with the designer sizes, (473 - 189) / 2
            // gives 142.
            int left = (this.Width - btnSelectFiles.Width) / 2;
            btnSelectFiles.Left = left;
            btnDone.Left = left;
            btnBurn.Left = left;
            btnCommit.Left = left;


            // Centres a block of three 30-pixel buttons plus two 20-pixel gaps; for height 355
            // this is (355 - 130) / 2 = 112 by integer division. The device label then sits at 70,
            // the combo at 85 and the progress bar at 126.
            int top = (this.Height - (btnSelectFiles.Height * 3 + 40)) / 2;
            btnBurn.Top = top;
            lblDevices.Left = btnBurn.Left;
            lblDevices.Top = btnBurn.Top - 42;
            devicesComboBox.Left = btnBurn.Left;
            devicesComboBox.Top = btnBurn.Top - 27;
            statusProgressBar.Left = btnBurn.Left + 190;
            statusProgressBar.Top = btnBurn.Top + 14;
            labelStatusText.Left = btnBurn.Left + 190;
            labelStatusText.Top = devicesComboBox.Top;


            // Each following button is stacked one height plus 20 below the previous one: 162 for
            // btnSelectFiles, then 212 and 262 when Commit is shown.
            btnSelectFiles.Top = top + btnSelectFiles.Height + 20;
            if (btnCommit.Visible)
            {
                btnCommit.Top = btnSelectFiles.Top + btnSelectFiles.Height + 20;
                btnDone.Top = btnCommit.Top + btnCommit.Height + 20;
            }
            else
            {
                btnDone.Top = btnSelectFiles.Top + btnSelectFiles.Height + 20;
            }

            // The error label fills the rest of the form to the right of the buttons and down to
            // the bottom edge.
            lblError.Top = btnSelectFiles.Top;
            lblError.Left = btnSelectFiles.Left + btnSelectFiles.Width + 10;
            lblError.Width = this.Width - lblError.Left;
            lblError.Height = this.Height - lblError.Top;
            this.Refresh();
        }
        #endregion
        #region Drag and Drop
        private void EndOperationForm_DragEnter(object sender, DragEventArgs e)
        {
            //Validate that file or files are being drug
            //Don't allow controls to be dragged onto the form
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Dropped file paths are handed to the parent form as an array; without a parent the drop
        /// is ignored.
        /// </summary>
        private void EndOperationForm_DragDrop(object sender, DragEventArgs e)
        {
            if (_parForm != null)
            {
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
        }
        #endregion
        #region Burning
        private void ShowErrorFromBurning(string MessText, string Caption)
        {
            MessageBox.Show(MessText, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        private void btnBurn_Click(object sender, EventArgs e)
        {
            // In retrieve mode the button reads "View files" and opens the viewer on DirFolder,
            // with server and TLS settings read from the configuration.
            if (_IsRetrieve)
            {
                if (_parForm != null)
                {
                    _parForm.OpenView(new string[] { DirFolder }, false, true,
                        new ServerInfo(Program.config.GetStringValue("TargetAEEdit"),
                                        Program.config.GetStringValue("HostEdit"),
                                        Program.config.GetUshortValue("PortEdit"), "",
                                        Program.config.GetBooleanValue("UseTLS"),
                                        Program.config.GetStringValue("ClientCertificate"),
                                        Program.config.GetBooleanValue("VerifyCertificate"),
                                        Program.config.GetStringValue("RemoteCertificate"),
                                        Program.config.GetIntegerValue("CertificatesStore"),
                                        Program.config.GetIntegerValue("RetrieveMethod"),
                                        Program.config.GetIntegerValue("VerificationMethod")));
                }
            }
            else
            {

                // Without a selected recorder a click does nothing; EnableBurnUI selects the first
                // device, so this only happens when the list is empty.
                if (devicesComboBox.SelectedIndex == -1)
                {
                    return;
                }
                // A second click during a burn requests cancellation. The button stays disabled
                // until OnBurnWorkerRunCompleted re-enables it.
                if (BurnWorker.IsBurning)
                {
                    // stops the burning process
                    btnBurn.Enabled = false;
                    BurnWorker.backgroundBurnWorker.CancelAsync();

                }
                else
                {
                    // starts burning the files
                    btnDone.Enabled = false;
                    statusProgressBar.Visible = true;
                    statusProgressBar.Value = 0;
                    // Autorun.inf is written into the folder before burning so that it ends up on
                    // the disc. Opening a StreamWriter on a path replaces any existing file there.
                    if (_IsDICOMDIR && Program.config.GetBooleanValue("CopyViewer"))
                    {
                        using (StreamWriter w = new StreamWriter(DirFolder + System.IO.Path.DirectorySeparatorChar + "Autorun.inf"))
                        {
                            w.WriteLine("[autorun]");
                            w.WriteLine("open=DICOMViewer.exe");
                            w.WriteLine(@"icon=DICOMViewer.exe,0");
                            w.WriteLine(@"label=View DICOMDIR");
                        }
                    }
                    // The combo items are the recorder objects themselves, so the selected item is
                    // cast directly to IDiscRecorder2.
                    BurnWorker.StartBurning((IDiscRecorder2)devicesComboBox.Items[devicesComboBox.SelectedIndex]);
                }
            }
        }

        void OnBurnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = 0;
            // BurnWorker turns the progress event into status text and returns the percentage
            // through the out parameter for the bar.
            labelStatusText.Text = BurnWorker.OnProgressChanged(e, out progress);
            statusProgressBar.Value = progress;
            this.Refresh();
        }

        void OnBurnWorkerRunCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null Result is reported as not burned; 0 means success and any other integer means
            // failure.
            if (e.Result != null)
                labelStatusText.Text = ((int)e.Result == 0) ? "Finished Burning Disc!" : "Error Burning Disc!";
            else labelStatusText.Text = "Not burned";

            statusProgressBar.Value = 0;
            statusProgressBar.Visible = false;

            // The flag is reset here rather than by the worker, and both buttons are re-enabled
            // together.
            BurnWorker.IsBurning = false;
            btnBurn.Enabled = true;
            btnDone.Enabled = true;

        }
        #endregion
        #region Combo Box media devices
        void devicesComboBox_Format(object sender, ListControlConvertEventArgs e)
        {
            // Displays a recorder as its volume paths joined by commas followed by its product id
            // in brackets; no leading comma is added before the first path.
            IDiscRecorder2 recorder = (IDiscRecorder2)e.ListItem;
            string driveLetters = string.Empty;
            foreach (string driveLetter in recorder.VolumePathNames)
            {
                if (!string.IsNullOrEmpty(driveLetters))
                {
                    driveLetters += ",";
                }
                driveLetters += driveLetter;
            }

            e.Value = string.Format("{0} [{1}]", driveLetters, recorder.ProductId);
        }
        private void EnableBurnUI()
        {
            // Only DICOMDIR output can be burned. Handlers are attached and DirFolder is passed to
            // BurnWorker only when at least one recorder is found, while the returned availability
            // flag alone decides what is shown.
            if (_IsDICOMDIR)
            {
                List<MsftDiscRecorder2> devsArr = new List<MsftDiscRecorder2>();
                _BurnAvailable = BurnWorker.IsBurningAvailable(ref devsArr);
                if (devsArr.Count > 0)
                {
                    foreach (MsftDiscRecorder2 msft_rec2 in devsArr)
                    {
                        devicesComboBox.Items.Add(msft_rec2);
                    }
                    // Selecting the first device lets a burn start without the user opening the
                    // list.
                    devicesComboBox.SelectedIndex = 0;
                    BurnWorker.InitBurnWorker();
                    BurnWorker.backgroundBurnWorker.ProgressChanged += new ProgressChangedEventHandler(OnBurnWorkerProgressChanged);
                    BurnWorker.backgroundBurnWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBurnWorkerRunCompleted);
                    BurnWorker.ShowMessageDel = ShowErrorFromBurning;
                    BurnWorker.DirFolder = DirFolder;
                }
                btnBurn.Enabled = _BurnAvailable;
                devicesComboBox.Visible = _BurnAvailable;
                lblDevices.Visible = _BurnAvailable;
            }
            else
            {
                devicesComboBox.Visible = false;
                lblDevices.Visible = false;
                // Without DICOMDIR output the device list is hidden; btnBurn is either repurposed
                // for viewing retrieved files or hidden.
                if (_IsRetrieve)
                {
                    btnBurn.Enabled = true;
                    btnBurn.Text = "View files";

                }
                else
                {
                    btnBurn.Visible = false;
                }
            }
        }
        #endregion
    }
}
