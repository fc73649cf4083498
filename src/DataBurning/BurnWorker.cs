using System;
using System.Collections.Generic;
using System.ComponentModel;
using IMAPI2.Interop;

namespace DataBurning
{
    public delegate void ShowMessage(string text, string caption);

    /// <summary>Burns a folder to disc on a background worker.</summary>
    public static class BurnWorker
    {
        public static bool IsBurning;
        public static BackgroundWorker backgroundBurnWorker;
        public static ShowMessage ShowMessageDel;
        public static string DirFolder = "";
        static string _Error = "";

        /// <summary>Fills the list with the recorders found; true when there is any.</summary>
        public static bool IsBurningAvailable(ref List<MsftDiscRecorder2> recorders)
        {
            foreach (string uniqueId in new MsftDiscMaster2())
            {
                MsftDiscRecorder2 recorder = new MsftDiscRecorder2();
                recorder.InitializeDiscRecorder(uniqueId);
                recorders.Add(recorder);
            }
            return recorders.Count > 0;
        }

        /// <summary>A new worker each time, so the handlers of an earlier screen are gone.</summary>
        public static void InitBurnWorker()
        {
            backgroundBurnWorker = new BackgroundWorker();
            backgroundBurnWorker.WorkerReportsProgress = true;
            backgroundBurnWorker.WorkerSupportsCancellation = true;
            backgroundBurnWorker.DoWork += new DoWorkEventHandler(OnDoWork);
            backgroundBurnWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
        }

        public static void StartBurning(IDiscRecorder2 recorder)
        {
            IsBurning = true;
            backgroundBurnWorker.RunWorkerAsync(recorder);
        }

        /// <summary>
        /// Result 0 when DirFolder was written, 1 on an error, null when cancelled. e.Cancel is not
        /// set, because RunWorkerCompletedEventArgs.Result throws once the run counts as cancelled.
        /// </summary>
        static void OnDoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            MsftDiscFormat2Data format = new MsftDiscFormat2Data();
            format.Recorder = (IDiscRecorder2)e.Argument;
            format.Update += delegate (object s, object progress)
            {
                IDiscFormat2DataEventArgs args = (IDiscFormat2DataEventArgs)progress;
                if (worker.CancellationPending)
                    format.CancelWrite();
                else if (args.CurrentAction == IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA)
                    worker.ReportProgress(args.SectorCount == 0 ? 100 : (int)(100L * args.LastWrittenLba / args.SectorCount), "Writing ...");
                else if (args.CurrentAction == IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION)
                    worker.ReportProgress(100, "Finalizing ...");
            };
            _Error = "";
            try
            {
                format.Write(DirFolder);
                e.Result = 0;
            }
            catch (Exception ex)
            {
                if (worker.CancellationPending)
                    e.Result = null;
                else
                {
                    _Error = ex.Message;
                    e.Result = 1;
                }
            }
        }

        /// <summary>Runs before the screen's own handler: shows the error of a failed burn.</summary>
        static void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_Error != "" && ShowMessageDel != null)
                ShowMessageDel(_Error, "Burning failed");
        }

        /// <summary>The status text, e.g. "Writing ... 40%", and the percent for the progress bar.</summary>
        public static string OnProgressChanged(ProgressChangedEventArgs e, out int progress)
        {
            progress = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            return string.Format("{0} {1}%", e.UserState, progress);
        }
    }
}
