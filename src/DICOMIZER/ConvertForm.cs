/*
 * Wizard step that runs an external acquisition program, collects the files it writes, and
 * converts them into DICOM files in the local archive. When the form is shown, it picks a fresh
 * folder stamped with the time, minimizes the parent and starts EXAPAcquisition with that folder
 * as its output. The acquisition's end callback, LoadEXAPFiles, adds each usable file to
 * GlobalObjects.CurrentProcedure and then calls StartConvertion, which reads its settings from
 * Program.config. If multi-frame output fails because the images differ in size, the user chooses
 * between single frames and stopping. After conversion, buttons finish the procedure, open the
 * output in the viewer, or cancel. Finishing and cancelling both delete the taken-images folder
 * and clear the parent's container.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DICOMIZERInterfaces;
using DICOMCommon;
using System.IO;
using WMPLib;
using MODALIZER;

namespace DICOMIZER
{
	public class ConvertForm : System.Windows.Forms.Form, IWizardForm
	{
        /// <summary>
        /// Folder the acquisition writes into, which DeleteTakenImages removes. The Shown handler
        /// recomputes it and overwrites the value set in the constructor. The format uses "hh", a
        /// 12-hour clock.
        /// </summary>
        string ImagesPath;
		private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.ToolTip tt;
		private System.Windows.Forms.ProgressBar pb1;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Button btnSelectFiles;
        /// <summary>
        /// Set by CreateMediaPlayer in the Shown handler; while it is false, AddFileToList skips
        /// video files.
        /// </summary>
        bool IsMediaPlayerAvailable = false;
        private System.Windows.Forms.Button btnCancel;

        DAL _DataLayer = new DAL();
        private StartForm _parForm = null;
        private List<BaseMedia> _Files = null;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Turns on double-buffered user painting before the designer code builds the controls.
		/// </summary>
		public ConvertForm(StartForm parForm)
		{
			_Files = new List<BaseMedia>();

            ImagesPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "MODALIZERPLUS\\TAKEN_IMAGES");
            ImagesPath = Path.Combine(ImagesPath, DateTime.Now.ToString("yyyyMMddhhmmssttt"));

			_parForm = parForm;
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

        /// <summary>
        /// Probes for the media player COM object by creating one; any failure, such as an
        /// unregistered class, marks video as unsupported.
        /// </summary>
        void CreateMediaPlayer()
        {
            try
            {
                WMPLib.WindowsMediaPlayer Player = new WMPLib.WindowsMediaPlayerClass();
                IsMediaPlayerAvailable = true;
            }
            catch (Exception)
            {
                IsMediaPlayerAvailable = false;
            }
        }

		#region IWizardForm Members

		/// <summary>
		/// Returns through ClearContainer(false), whereas the finish and cancel paths pass true.
		/// </summary>
		public void Back()
		{
			if(_parForm != null)
			{
				_parForm.ClearContainer(false);
			}			
		}

		public void Next()
		{
			
			
		}

		/// <summary>
		/// ShowCancel is always cleared; cancelling is offered only through btnCancel once
		/// conversion has ended.
		/// </summary>
		public string GetMainCaption(ref bool ShowCancel)
		{
			ShowCancel = false;
			return "Convert to DICOM";
		}
        #endregion

	    /// <summary>
	    /// Progress callback for WriteDICOMFiles. Each value must lie between 0 and pb1.Maximum, or
	    /// ProgressBar throws ArgumentOutOfRangeException.
	    /// </summary>
	    private void UpdateProgressBarFromConvertion(int newValue)
	    {
	        pb1.Value = newValue; 
	    }

		private void StartConvertion()
		{
			
			pb1.Visible = true;
			pb1.Value = 0;
		    lblInfo.Visible = false;
			// One step above the file count, so 4 files give a maximum of 5.
			pb1.Maximum = GlobalObjects.CurrentProcedure.FilesCount + 1;
            if (Program.config.GetBooleanValue("multiFrame"))
            {
                lblInfo.Visible = true;
                lblInfo.Text = "Creating multiframe file...";
            }
			// The repaint happens before WriteDICOMFiles runs synchronously on this thread, which
			// keeps the UI from repainting until it returns.
			Cursor = Cursors.WaitCursor;
			Refresh();

            string outputPath = Program.GetLocalArchivePath();
            ConversionParameters parameters = new ConversionParameters();
            try
            {
                parameters.conversionAction = ConversionAction.Export;
                parameters.convFormat = ConversionFormat.dcmFF;
                parameters.compressionQuality = 100;
                parameters.repFormat = ReportFormat.Basic;
                parameters.outputFolder = outputPath;
                parameters.isMultiframe = Program.config.GetBooleanValue("multiFrame");
                parameters.useLocalArchive = true;
                parameters.useTemplate = Program.config.GetBooleanValue("UseTemplate");
                parameters.templatePath = Program.config.GetStringValue("TemplatePath");
                parameters.imageTemplatePath = Program.config.GetStringValue("ImageTemplatePath");
                parameters.PDFTemplatePath = Program.config.GetStringValue("PDFTemplatePath");
                parameters.videoTemplatePath = Program.config.GetStringValue("VideoTemplatePath");
                parameters.SRTemplatePath = Program.config.GetStringValue("SRTemplatePath");
                parameters.useUnicode = Program.config.GetBooleanValue("UseUnicode");

                // The buttons below appear only if this write returns without throwing.
                DICOMFileWriter.WriteDICOMFiles(GlobalObjects.CurrentProcedure, parameters, new UpdateProgressBar(UpdateProgressBarFromConvertion));

                btnSelectFiles.Visible = true;
                btnDone.Visible = true;
                btnCancel.Visible = true;
            }
            catch (Exception ex)
            {
                // The error is recognised only by its message text, so any other wording falls
                // through to the generic branch.
                if (ex.Message.Contains("For multi-frame all images must be the same size"))
                {
                    if (MessageBox.Show("For multi-frame all images must be the same size!\r\nClick 'Yes' to create single frame images\r\nClick 'No' to cancel procedure",
                                        "Multi-frame image error", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        // Answering No deletes the study folder and the taken images, resets the
                        // procedure to Started, and clears the parent's container.
                        Logger.Information("Stop procedure", EventIDs.StopProcedure);
                        _DataLayer.DeleteStudyFolder(GlobalObjects.CurrentProcedure.GetProcedureInfo().StudyInstanceUID);
                        DeleteTakenImages();
                        if (_parForm != null)
                        {
                            try
                            {
                                GlobalObjects.CurrentProcedure.MyState = ProcedureState.Started;
                            }
                            catch (Exception ee)
                            {
                                MessageForm mm = new MessageForm(ee.Message, MessageType.Error, MessageButtons.OK, "");
                                mm.ShowDialog();
                            }
                            _parForm.ClearContainer(true);
                        }
                    }
                    else
                    {
                        parameters.isMultiframe = false;
                        try
                        {
                            // Before the single-frame retry, every subfolder of the study's
                            // archive folder is deleted and failures are ignored; files lying
                            // directly in that folder stay.
                            string path = Path.Combine(Program.GetLocalArchivePath(),
                                            GlobalObjects.CurrentProcedure.GetProcedureInfo().StudyInstanceUID);
                            if (Directory.Exists(path))
                            {
                                string[] allfolders = Directory.GetDirectories(path, "*.*", SearchOption.TopDirectoryOnly);
                                foreach (string s in allfolders)
                                {
                                    try
                                    {
                                        Directory.Delete(s, true);
                                    }
                                    catch (Exception)
                                    {
                                    }

                                }
                            }

                            DICOMFileWriter.WriteDICOMFiles(GlobalObjects.CurrentProcedure, parameters, new UpdateProgressBar(UpdateProgressBarFromConvertion));

                            btnSelectFiles.Visible = true;
                            btnDone.Visible = true;
                            btnCancel.Visible = true;
                        }
                        catch (Exception eee)
                        {
                            MessageBox.Show(eee.Message);
                            // On a failed retry only the cancel button is shown, so the user can
                            // still discard the procedure.
                            btnCancel.Visible = true;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(ex.Message);
                    btnCancel.Visible = true;
                }
            }
            // Runs on every path, including after the parent's container has been cleared.
            Cursor = Cursors.Default;
            pb1.Visible = false;
            lblInfo.Visible = false;
			

		}

        /// <summary>
        /// Files already in the procedure, files with extensions that cannot be converted, and
        /// videos when no media player is available are all skipped.
        /// </summary>
        private void AddFileToList(string FilePath)
        {
            if (GlobalObjects.CurrentProcedure.GetMediaByFilePath(FilePath) != null)
                return;
            // Upper-cased with its dot, for example ".MP4", before the convertibility and video
            // checks.
            string ext = new FileInfo(FilePath).Extension.ToUpper();
            if (!DCXFunctions.IsFileConvertable(ext))
                return;

            bool isVideo = DCXFunctions.IsFileVideo(ext);

            if (!IsMediaPlayerAvailable && isVideo)
            {
                return;
            }
            BaseMedia _MyMedia = MediaFactory.CreateFromFile(FilePath, Program.config.GetBooleanValue("UseUnicode"));

            // MediaFactory decides the media type; only video media needs properties read through
            // the player.
            if (_MyMedia.Type == MediaTypes.Video)
            {
                WindowsMediaPlayer wmp = null;
                try
                {
                    VideoMedia _VideoMedia = _MyMedia as VideoMedia;
                    wmp = new WMPLib.WindowsMediaPlayerClass();
                    IWMPMedia media = wmp.newMedia(FilePath);

                    VideoFormat vf = VideoFormat.MPEG;
                    // The MP4 and M4V extensions map to MPEG4; every other video maps to MPEG.
                    if (ext.Contains("MP4") || ext.Contains("M4V"))
                        vf = VideoFormat.MPEG4;

                    string s = media.getItemInfo("Framerate");

                    double frameRate = Convert.ToDouble(s);
                    double frameTime = Math.Round(1000.0 / frameRate * 1000.0, MidpointRounding.ToEven);

                    s = media.getItemInfo("duration");
                    double duration = Convert.ToDouble(s) * 1000;
                    double framesCount = duration / frameTime;

                    // The casts truncate; the frame count is an int, as a video of 23 minutes at
                    // 25 fps already has more frames than a short holds. Any parse or player
                    // failure lands in the catch, and the video is left out of the procedure.
                    _VideoMedia.
                        SetVideoProperties((short)frameTime, Convert.ToInt16(media.getItemInfo("VideoHeight")),
                        Convert.ToInt16(media.getItemInfo("VideoWidth")), (int)framesCount, Convert.ToInt16(media.getItemInfo("PixelAspectRatioX")), Convert.ToInt16(media.getItemInfo("PixelAspectRatioY")), vf);
                }
                catch (Exception)
                {
                    return;
                }
                finally
                {
                    // Releases the player's COM object on every path, including the early return
                    // in the catch.
                    if (wmp != null && System.Runtime.InteropServices.Marshal.IsComObject(wmp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(wmp);
                }
            }
            // Reached only for non-video media, or for video whose properties were set without
            // error.
            GlobalObjects.CurrentProcedure.AddMedia(_MyMedia);
        }

        /// <summary>
        /// Deletes every file under ImagesPath, ignoring failures, and then tries to remove the
        /// folder itself. The folder must exist, because Directory.GetFiles throws if it does not.
        /// The non-recursive Directory.Delete fails silently while any subfolder remains.
        /// </summary>
        private void DeleteTakenImages()
        {

            string[] allfiles = Directory.GetFiles(ImagesPath, "*.*", SearchOption.AllDirectories);
            foreach (string s in allfiles)
            {
                try
                {
                    File.Delete(s);
                }
                catch (Exception)
                {
                }

            }
            try
            {
                Directory.Delete(ImagesPath);
            }
            catch (Exception)
            {
            }
        }
		#region Windows Form Designer generated code
		private void ConvertForm_Load(object sender, System.EventArgs e)
		{
		}
        /// <summary>
        /// End callback of the acquisition. When no files were acquired, it restores the parent and
        /// returns to the previous step without converting.
        /// </summary>
        private void LoadEXAPFiles(bool FilesAcquired)
        {
            Logger.Information("EXAP ended", EventIDs.EXAPEnded);

            if (!FilesAcquired)
            {
                _parForm.RestoreState(true);
                Back();
                return;
            }
            string[] allfiles = Directory.GetFiles(ImagesPath, "*.*", SearchOption.AllDirectories);
            foreach (string s in allfiles)
            {
                AddFileToList(s);
            }

            // The parent is restored before conversion so that progress and the buttons show on
            // this form.
            _parForm.RestoreState(false);
			StartConvertion();
        }

		/// <summary>
		/// The media player probe runs before any file is added, and ImagesPath is fixed before it
		/// is handed over as OutputFolder.
		/// </summary>
		private void ConvertForm_Shown(object sender, System.EventArgs e)
		{
            CreateMediaPlayer();

            ImagesPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "MODALIZERPLUS\\TAKEN_IMAGES");
            ImagesPath = Path.Combine(ImagesPath, DateTime.Now.ToString("yyyyMMddhhmmssttt"));
            // Recorded globally so the folder is known outside this form.
            GlobalObjects.TakenImageFolders.Add(ImagesPath);

			_parForm.SetMinimized();

            string pathToEXAPTemplate = Program.config.GetStringValue("PathToEXAPTemplate");
            // An empty setting falls back to a relative file name, which is resolved against the
            // current directory.
            if (pathToEXAPTemplate == "")
                pathToEXAPTemplate = "PatientDataTemplate.xml";
            EXAPAcquisition _EXAP = new EXAPAcquisition(pathToEXAPTemplate);

            // The callback is attached before StartAcquisitionProcess so the end of acquisition
            // reaches LoadEXAPFiles.
            _EXAP.OnAcquisitionProcessEndHandler = new OnAcquisitionProcessEnd(LoadEXAPFiles);

			_EXAP.PathToExternalExecutable = Program.config.GetStringValue("EXAPApplication");
			_EXAP.InputFolder = Program.config.GetStringValue("SharedFolder");
            _EXAP.InputPatientInfo = GlobalObjects.CurrentProcedure.GetProcedureInfo();
			_EXAP.OutputFolder = ImagesPath;			
			try
			{
				Logger.Information("EXAP started", EventIDs.EXAPStarted);
				_EXAP.StartAcquisitionProcess();
			}
			catch(Exception ex)
			{
				// If the program cannot start, the parent is restored, the error is shown and the
				// wizard goes back.
				_parForm.RestoreState(true);
				MessageForm mf = new MessageForm("EXAP can not be started!!! Please check your configuration\r\n" + ex.Message, MessageType.Error, MessageButtons.OK, "");
				mf.ShowDialog();
				Back();
			}
		}


		/// <summary>
		/// Only file drops get the Copy effect; for anything else the effect is None, so no drop
		/// takes place.
		/// </summary>
		private void ConvertForm_DragEnter(object sender, DragEventArgs e)
		{
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Dropped paths are passed to the parent to handle.
		/// </summary>
		private void ConvertForm_DragDrop(object sender, DragEventArgs e)
		{
            if (_parForm != null)
            {
                _parForm.HandleDragDrop((Array)e.Data.GetData(DataFormats.FileDrop));
            }
		}

        /// <summary>
        /// Centres the three buttons and stacks them with 20 px gaps, so the block is three heights
        /// plus 40. With the default 696x405 size and 189x30 buttons, left is (696-189)/2 = 253 and
        /// the tops are 137, 187 and 237.
        /// </summary>
        private void ConvertForm_Resize(object sender, EventArgs e)
        {
            int buttonLeft = (this.Width - btnSelectFiles.Width) / 2;
            btnSelectFiles.Left = buttonLeft;
            btnCancel.Left = buttonLeft;
            btnDone.Left = buttonLeft;

            int buttonTop = (this.Height - (btnSelectFiles.Height * 3 + 40)) / 2;
            btnSelectFiles.Top = buttonTop;
            btnCancel.Top = btnSelectFiles.Top + btnSelectFiles.Height + 20;
            btnDone.Top = btnCancel.Top + btnCancel.Height + 20;

            Refresh();
        }

        /// <summary>
        /// Wired to btnSelectFiles, captioned "Procedure completed". The study is saved only when
        /// the database is available. The state becomes Finished after AfterConvert and before
        /// ClearContainer(true).
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            Logger.Information("End procedure", EventIDs.EndProcedure);
            if(GlobalObjects.DataBaseAvailable)
            _DataLayer.InsertNewStudy(GlobalObjects.CurrentProcedure.GetProcedureInfo());
            DeleteTakenImages();
            if (_parForm != null)
            {
                _parForm.AfterConvert();
                GlobalObjects.CurrentProcedure.MyState = ProcedureState.Finished;
                _parForm.ClearContainer(true);
            }
        }

        /// <summary>
        /// Wired to btnDone, captioned "Preview"; it opens the procedure's output path in the
        /// viewer.
        /// </summary>
        private void btnSelectFiles_Click(object sender, EventArgs e)
        {
            if(_parForm != null)
            {
                _parForm.OpenView(new string[] { GlobalObjects.CurrentProcedure.GetProcedureInfo().OutputPath }, true, false, null);
            }
        }

        /// <summary>
        /// Deleting the converted study is optional, but the taken images are always removed. An
        /// error while resetting the state to Started is shown, and the container is still cleared
        /// afterwards.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logger.Information("Stop procedure", EventIDs.StopProcedure);
            if (MessageBox.Show("Do you want to delete converted files?", "Cancel procedure", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                _DataLayer.DeleteStudyFolder(GlobalObjects.CurrentProcedure.GetProcedureInfo().StudyInstanceUID);
            }
            DeleteTakenImages();
            if (_parForm != null)
            {
                try
                {
                    GlobalObjects.CurrentProcedure.MyState = ProcedureState.Started;
                }
                catch (Exception ex)
                {
                    MessageForm mm = new MessageForm(ex.Message, MessageType.Error, MessageButtons.OK, "");
                    mm.ShowDialog();
                }
                _parForm.ClearContainer(true);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// All three buttons start hidden until StartConvertion reveals them. btnDone's Click calls
		/// btnSelectFiles_Click, and btnSelectFiles' Click calls btnDone_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.btnDone = new System.Windows.Forms.Button();
            this.btnSelectFiles = new System.Windows.Forms.Button();
            this.pb1 = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fbd
            // 
            this.fbd.ShowNewFolderButton = false;
            // 
            // tt
            // 
            this.tt.AutoPopDelay = 20000;
            this.tt.InitialDelay = 500;
            this.tt.ReshowDelay = 100;
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.Color.SlateGray;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDone.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.Location = new System.Drawing.Point(254, 215);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(189, 30);
            this.btnDone.TabIndex = 64;
            this.btnDone.Text = "Preview";
            this.tt.SetToolTip(this.btnDone, "Open converted files in the Viewer");
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Visible = false;
            this.btnDone.Click += new System.EventHandler(this.btnSelectFiles_Click);
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.BackColor = System.Drawing.Color.SlateGray;
            this.btnSelectFiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectFiles.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSelectFiles.ForeColor = System.Drawing.Color.White;
            this.btnSelectFiles.Location = new System.Drawing.Point(254, 141);
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(189, 30);
            this.btnSelectFiles.TabIndex = 63;
            this.btnSelectFiles.Text = "Procedure completed";
            this.tt.SetToolTip(this.btnSelectFiles, "Return to start window");
            this.btnSelectFiles.UseVisualStyleBackColor = false;
            this.btnSelectFiles.Visible = false;
            this.btnSelectFiles.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // pb1
            // 
            this.pb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb1.Location = new System.Drawing.Point(24, 357);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(660, 23);
            this.pb1.TabIndex = 61;
            this.pb1.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.White;
            this.lblInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInfo.Location = new System.Drawing.Point(91, 362);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(41, 13);
            this.lblInfo.TabIndex = 62;
            this.lblInfo.Text = "label1";
            this.lblInfo.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SlateGray;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(254, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(189, 30);
            this.btnCancel.TabIndex = 65;
            this.btnCancel.Text = "Cancel procedure";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ConvertForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(119)))), ((int)(((byte)(155)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(696, 405);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnSelectFiles);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pb1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ConvertForm";
            this.ShowInTaskbar = false;
            this.Text = "Convert to DICOM";
            this.Load += new System.EventHandler(this.ConvertForm_Load);
            this.Shown += new System.EventHandler(this.ConvertForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ConvertForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ConvertForm_DragEnter);
            this.Resize += new System.EventHandler(this.ConvertForm_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
