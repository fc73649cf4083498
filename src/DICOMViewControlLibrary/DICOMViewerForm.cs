/*
 * Turns the given files and folders into a flat file list, reads each one through DCXOBJ into a
 * list row and a HistoryItem, and stores each opening as one HistorySet through the optional
 * history interface. OpenPaths drives the flow: GetActionType and GetFiles decide what to read,
 * ReadFile fills the rows, the first readable row is selected so the selection handler draws its
 * image, and RecordHistory writes the set and then refreshes the History tab. The History tab
 * lists the sets of the period chosen in cbPeriod. Opening one splits its stored path on
 * PathsSeparator and runs OpenPaths again. ShowImage owns the displayed image and disposes the one
 * it replaces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DICOMCommon;
using DICOMViewerDAL;
using rzdcxLib;

namespace DICOMViewControlLibrary
{
    /// <summary>
    /// Lists the DICOM files of the given files and folders with their patient, study and series,
    /// shows the selected one's image, and records each opening in the history.
    /// </summary>
    public partial class DICOMViewerForm : Form
    {
        /// <summary>A history set's path holds every opened path, joined by this.</summary>
        const char PathsSeparator = '|';

        /// <summary>The status column's text of a listed file.</summary>
        public const string Readable = "OK";
        /// <summary>
        /// The status text of a row whose file could not be opened or whose first frame could not
        /// be decoded; only rows with Readable are selected or drawn.
        /// </summary>
        public const string Unreadable = "Unreadable";

        /// <summary>
        /// Null when the form was built without history; it is set once in the constructor and
        /// checked before history is read or written.
        /// </summary>
        IHistoryInterface _History;

        /// <summary>history may be null: then nothing is recorded and no history is listed.</summary>
        public DICOMViewerForm(IHistoryInterface history)
        {
            InitializeComponent();
            _History = history;
            // Setting the index raises cbPeriod_SelectedIndexChanged, which loads the history
            // tree, so _History must already be assigned above this line.
            cbPeriod.SelectedIndex = 0;
            if (_History == null)
                tabControl.TabPages.Remove(tabHistory);
        }

        #region Opening

        /// <summary>Lists the DICOM files of the paths (a folder is searched, or read through its DICOMDIR) and records them as one history set.</summary>
        public void OpenPaths(string[] paths)
        {
            // The rows and the image are cleared first, so a new opening never mixes with the
            // previous list.
            lvFiles.Items.Clear();
            ShowImage(null);
            List<HistoryItem> opened = new List<HistoryItem>();
            // paths must hold at least one entry. The first entry alone picks the action type
            // recorded for the whole set, so a folder opened together with loose files is stored
            // as OpenFolder.
            HistoryActionType actionType = GetActionType(paths[0]);
            foreach (string file in GetFiles(paths))
            {
                HistoryItem item = ReadFile(file, actionType);
                if (item != null)
                    opened.Add(item);
            }
            // Selecting the first Readable row raises lvFiles_SelectedIndexChanged, which draws
            // its image; if no row is readable, the picture stays empty.
            foreach (ListViewItem row in lvFiles.Items)
            {
                if (row.SubItems[chStatus.Index].Text == Readable)
                {
                    row.Selected = true;
                    break;
                }
            }
            Text = "DICOM Viewer - " + string.Join(", ", paths);
            // Paths are joined with PathsSeparator, so "a" and "b" become "a|b", which
            // btnOpenSet_Click splits back into the same two paths.
            RecordHistory(actionType, string.Join(PathsSeparator.ToString(), paths), opened);
        }

        static HistoryActionType GetActionType(string path)
        {
            // The DICOMDIR checks come before Directory.Exists, so a folder holding a DICOMDIR at
            // its root counts as OpenDICOMDIR, not OpenFolder.
            if (Path.GetFileName(path) == "DICOMDIR" || File.Exists(Path.Combine(path, "DICOMDIR")))
                return HistoryActionType.OpenDICOMDIR;
            if (Directory.Exists(path))
                return HistoryActionType.OpenFolder;
            return HistoryActionType.OpenFiles;
        }

        /// <summary>A DICOMDIR (given, or in a folder's root) lists its files; otherwise a folder gives every file below it.</summary>
        static List<string> GetFiles(string[] paths)
        {
            // Files are gathered in the order of paths. A path that is neither a folder nor a
            // DICOMDIR is added as it is and left to ReadFile to open.
            List<string> files = new List<string>();
            foreach (string path in paths)
            {
                // A path naming a DICOMDIR file is turned into its folder, so a DICOMDIR given
                // directly and a folder containing one take the same branch.
                string folder = Path.GetFileName(path) == "DICOMDIR" ? Path.GetDirectoryName(path) : path;
                string dicomdir = Path.Combine(folder, "DICOMDIR");
                if (Directory.Exists(folder) && File.Exists(dicomdir))
                {
                    try
                    {
                        files.AddRange(new DICOMFilesCollection().LoadDICOMDIR(dicomdir, folder));
                    }
                    catch (Exception)
                    {
                        // A DICOMDIR that can't be read is listed as unreadable itself.
                        files.Add(dicomdir);
                    }
                }
                else if (Directory.Exists(path))
                {
                    // A folder without a root DICOMDIR is searched recursively, and any file named
                    // DICOMDIR in its subfolders is left out of the list.
                    foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        if (Path.GetFileName(file) != "DICOMDIR")
                            files.Add(file);
                }
                else
                    files.Add(path);
            }
            return files;
        }

        /// <summary>Lists the file; the history item of a DICOM file, or null when it is not DICOM.</summary>
        HistoryItem ReadFile(string file, HistoryActionType actionType)
        {
            // The row is added before the file is opened, so every path gets a row, readable or
            // not; Tag keeps the full path for the selection handler.
            ListViewItem row = new ListViewItem(Path.GetFileName(file));
            row.Tag = file;
            row.ToolTipText = file;
            lvFiles.Items.Add(row);
            DCXOBJ obj = new DCXOBJClass();
            try
            {
                obj.openFile(file);
            }
            catch (Exception)
            {
                // The eight cells fill the eight columns after File, with Unreadable in the status
                // column, and the file yields no history item.
                row.SubItems.AddRange(new string[] { "", "", "", "", "", "", "", Unreadable });
                return null;
            }

            // This element's string decides whether every text element read below is decoded as
            // UTF-8.
            bool utf8 = DCXFunctions.GetElementValueAsString(obj, 0x00080005, false).Contains("ISO_IR 192");
            // ActionId and SetId start at -1; RecordHistory puts in the set's id once the database
            // returns it.
            HistoryItem item = new HistoryItem(-1, actionType, DateTime.Now, file, -1,
                DCXFunctions.GetElementValueAsString(obj, 0x00100020, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00100010, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00100040, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00100030, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x0020000D, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00200010, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00080020, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00080050, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00080060, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00200011, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x0020000E, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00080016, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00080018, utf8),
                DCXFunctions.GetElementValueAsString(obj, 0x00200013, utf8));

            // A file that opens but whose first frame fails to decode still returns its item, so
            // it is recorded in the history while its row shows Unreadable.
            string status = Readable;
            try
            {
                // The frame is decoded only as a test and disposed at once; it is decoded again
                // when the row is selected.
                DICOMImage.GetFirstFrame(obj).Dispose();
            }
            catch (Exception)
            {
                status = Unreadable;
            }
            // The cell order must match the column order in the designer, ending with status; the
            // study description is read only here and is not kept in the item.
            row.SubItems.AddRange(new string[] { item.Patient_Name, item.Patient_ID, item.Study_Date,
                DCXFunctions.GetElementValueAsString(obj, 0x00081030, utf8), item.Modality, item.SeriesNumber,
                item.InstanceNumber, status });
            return item;
        }

        #endregion

        #region Image

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows marked Unreadable are never decoded again; an empty selection or such a row
            // clears the picture.
            if (lvFiles.SelectedItems.Count == 0 || lvFiles.SelectedItems[0].SubItems[chStatus.Index].Text != Readable)
            {
                ShowImage(null);
                return;
            }
            try
            {
                DCXOBJ obj = new DCXOBJClass();
                obj.openFile((string)lvFiles.SelectedItems[0].Tag);
                ShowImage(DICOMImage.GetFirstFrame(obj));
            }
            catch (Exception)
            {
                // Any failure to reopen or decode clears the picture instead of leaving the
                // previous file's image on screen.
                ShowImage(null);
            }
        }

        void ShowImage(Image image)
        {
            Image old = picImage.Image;
            // The new image is set before the old one is disposed, so the PictureBox never holds a
            // disposed image.
            picImage.Image = image;
            if (old != null)
                old.Dispose();
        }

        #endregion

        #region History

        void RecordHistory(HistoryActionType actionType, string path, List<HistoryItem> opened)
        {
            // Nothing is written and the tree is not refreshed when there is no history or when no
            // file opened as DICOM.
            if (_History == null || opened.Count == 0)
                return;
            try
            {
                HistorySet set = new HistorySet(-1, actionType, DateTime.Now, path);
                // AddSet returns the stored set's id, which each item takes before AddItems writes
                // them.
                int setId = _History.AddSet(set);
                foreach (HistoryItem item in opened)
                {
                    item.SetId = setId;
                    set.AddItem(item);
                }
                _History.AddItems(opened);
            }
            catch (Exception)
            {
                // Without a working database the files are still shown; only the history misses them.
            }
            // This runs even when writing failed, so the tree shows what the history source
            // returns.
            LoadHistory();
        }

        /// <summary>
        /// The array is indexed by cbPeriod.SelectedIndex, so its order must match the four combo
        /// items in the designer; All is not offered.
        /// </summary>
        static readonly HistoryPeriod[] Periods = { HistoryPeriod.Today, HistoryPeriod.LastWeek, HistoryPeriod.LastMonth, HistoryPeriod.Older };

        /// <summary>The sets of the chosen period, each with its opened files below it.</summary>
        void LoadHistory()
        {
            if (_History == null)
                return;
            // BeginUpdate holds off redrawing while the tree is rebuilt node by node.
            tvHistory.BeginUpdate();
            tvHistory.Nodes.Clear();
            foreach (HistorySet set in _History.GetSets(Periods[cbPeriod.SelectedIndex]))
            {
                // Each set node shows the time, the action, its paths with the separator turned
                // back into ", " and its item count; the node's Tag keeps the set for reopening.
                TreeNode setNode = tvHistory.Nodes.Add(set.OpenDate.ToString("yyyy-MM-dd HH:mm:ss") + "   " + set.ActionType + "   " + set.Path.Replace(PathsSeparator.ToString(), ", ") + "   (" + set.Items.Count + " files)");
                setNode.Tag = set;
                foreach (HistoryItem item in set.Items)
                    setNode.Nodes.Add(item.Patient_Name + "   " + item.Patient_ID + "   " + item.Study_Date + "   " + item.Modality + "   " + item.SeriesNumber + " / " + item.InstanceNumber + "   " + item.Path);
            }
            tvHistory.EndUpdate();
        }

        private void cbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadHistory();
        }

        private void btnOpenSet_Click(object sender, EventArgs e)
        {
            TreeNode node = tvHistory.SelectedNode;
            if (node == null)
                return;
            // A child node stands for one file; its parent set is opened instead, so a set is
            // always reopened whole.
            if (node.Parent != null)
                node = node.Parent;
            tabControl.SelectedTab = tabFiles;
            // Reopening goes through OpenPaths, so it is recorded again as a new set.
            OpenPaths(((HistorySet)node.Tag).Path.Split(PathsSeparator));
        }

        private void tvHistory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The node is selected first because btnOpenSet_Click reads SelectedNode, not the
            // clicked node.
            tvHistory.SelectedNode = e.Node;
            btnOpenSet_Click(sender, e);
        }

        #endregion
    }
}
