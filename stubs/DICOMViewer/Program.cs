// Stand-in for DICOMViewer.exe, the standalone DICOM viewer (outside code) that the Autorun.inf of
// an exported disc opens. [export-burn] It shows the DICOM files of its own folder (a disc's
// DICOMDIR), or of the folders and files given, in the program's viewer form
// (DICOMViewControlLibrary.DICOMViewerForm, from MODALIZER.exe, copied beside it), with no history.
using System;
using System.Windows.Forms;
using DICOMViewControlLibrary;

namespace DICOMViewer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            DICOMViewerForm viewer = new DICOMViewerForm(null);
            viewer.Shown += delegate
            {
                viewer.OpenPaths(args.Length > 0 ? args : new string[] { AppDomain.CurrentDomain.BaseDirectory });
            };
            Application.Run(viewer);
        }
    }
}
