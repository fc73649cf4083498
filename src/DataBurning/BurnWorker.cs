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

        public static bool IsBurningAvailable(ref List<MsftDiscRecorder2> recorders) { throw new NotImplementedException("[export-burn]"); }
        public static void InitBurnWorker() { throw new NotImplementedException("[export-burn]"); }
        public static void StartBurning(IDiscRecorder2 recorder) { throw new NotImplementedException("[export-burn]"); }
        public static string OnProgressChanged(ProgressChangedEventArgs e, out int progress) { throw new NotImplementedException("[export-burn]"); }
    }
}
