// Stand-in for IMAPI2 (Windows Image Mastering API v2: the disc recorder, a device), which can't be
// had here. [export-burn]
// The one recorder's "disc" is the folder named by the environment variable MODALIZER_DISC_FOLDER;
// without it there is no recorder. Writing the disc copies a folder's files into it at a disc
// drive's speed, reporting progress like IMAPI2's data writer.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace IMAPI2.Interop
{
    /// <summary>The unique ids of the recorders found (IMAPI2's MsftDiscMaster2).</summary>
    public class MsftDiscMaster2 : IEnumerable<string>
    {
        public const string DiscFolderVariable = "MODALIZER_DISC_FOLDER";

        public IEnumerator<string> GetEnumerator()
        {
            string folder = System.Environment.GetEnvironmentVariable(DiscFolderVariable);
            if (!string.IsNullOrEmpty(folder))
                yield return Path.GetFullPath(folder);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public interface IDiscRecorder2
    {
        string[] VolumePathNames { get; }
        string ProductId { get; }
    }

    public class MsftDiscRecorder2 : IDiscRecorder2
    {
        string _DiscFolder;

        public void InitializeDiscRecorder(string recorderUniqueId)
        {
            _DiscFolder = recorderUniqueId;
        }

        public string[] VolumePathNames { get { return new string[] { _DiscFolder }; } }
        public string ProductId { get { return "DISC FOLDER"; } }
    }

    public enum IMAPI_FORMAT2_DATA_WRITE_ACTION
    {
        IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA = 5,
        IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION = 6,
        IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED = 7,
    }

    /// <summary>The progress of a write (IMAPI2's IDiscFormat2DataEventArgs): sectors of 2048 bytes.</summary>
    public class IDiscFormat2DataEventArgs
    {
        public IMAPI_FORMAT2_DATA_WRITE_ACTION CurrentAction { get; internal set; }
        public int SectorCount { get; internal set; }
        public int LastWrittenLba { get; internal set; }
    }

    public delegate void DiscFormat2Data_EventsHandler(object sender, object progress);

    /// <summary>Writes data to the recorder's disc (IMAPI2's MsftDiscFormat2Data).</summary>
    public class MsftDiscFormat2Data
    {
        const int SectorSize = 2048;
        /// <summary>4x CD speed: 4 * 75 sectors a second.</summary>
        const int SectorsPerSecond = 300;
        const int SectorsPerUpdate = 64;

        volatile bool _Cancel;

        public IDiscRecorder2 Recorder { get; set; }
        public event DiscFormat2Data_EventsHandler Update;

        /// <summary>
        /// Writes the folder's files to the blank disc (IMAPI2 writes a file system image made of
        /// the folder; here the files are copied as they are). Throws COMException when the disc is
        /// missing or not blank, or when CancelWrite stopped the write.
        /// </summary>
        public void Write(string sourceFolder)
        {
            string disc = Recorder.VolumePathNames[0];
            if (!Directory.Exists(disc) || Directory.EnumerateFileSystemEntries(disc).Any())
                throw new COMException("No blank disc in the recorder " + disc);
            string source = Path.GetFullPath(sourceFolder);
            string[] files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
            IDiscFormat2DataEventArgs progress = new IDiscFormat2DataEventArgs();
            progress.CurrentAction = IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_WRITING_DATA;
            progress.SectorCount = files.Sum(f => (int)((new FileInfo(f).Length + SectorSize - 1) / SectorSize));
            byte[] buffer = new byte[SectorSize * SectorsPerUpdate];
            foreach (string file in files)
            {
                string target = Path.Combine(disc, file.Substring(source.Length).TrimStart('/', '\\'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (FileStream from = File.OpenRead(file))
                using (FileStream to = File.Create(target))
                {
                    int read;
                    while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        to.Write(buffer, 0, read);
                        int sectors = (read + SectorSize - 1) / SectorSize;
                        Thread.Sleep(sectors * 1000 / SectorsPerSecond);
                        progress.LastWrittenLba += sectors;
                        RaiseUpdate(progress);
                        if (_Cancel)
                            throw new COMException("The write was cancelled");
                    }
                }
            }
            progress.CurrentAction = IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_FINALIZATION;
            RaiseUpdate(progress);
            progress.CurrentAction = IMAPI_FORMAT2_DATA_WRITE_ACTION.IMAPI_FORMAT2_DATA_WRITE_ACTION_COMPLETED;
            RaiseUpdate(progress);
        }

        void RaiseUpdate(IDiscFormat2DataEventArgs progress)
        {
            if (Update != null)
                Update(this, progress);
        }

        /// <summary>Stops a write in progress; Write then throws.</summary>
        public void CancelWrite()
        {
            _Cancel = true;
        }
    }
}
