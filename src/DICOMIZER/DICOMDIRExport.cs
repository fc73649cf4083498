using System;
using System.IO;
using rzdcxLib;

namespace DICOMIZER
{
    /// <summary>Exports a study of the local archive to a DICOMDIR folder (StartForm.OpenExport).</summary>
    internal static class DICOMDIRExport
    {
        /// <summary>The standalone viewer that Autorun.inf opens, and the assemblies it runs on.</summary>
        internal static readonly string[] ViewerFiles = { "DICOMViewer.exe", "MODALIZER.exe", "Stubs.dll" };

        /// <summary>
        /// Copies the study's files to folder/DICOM/STnnnnnn/SEnnnnnn/IMnnnnnn (ISO 9660 names, as
        /// the DICOMDIR needs; a study exported there before keeps its own STnnnnnn), with the
        /// CopyViewer setting also the viewer from the program's folder into folder, and writes
        /// folder/DICOMDIR indexing every study in the folder. Returns "" or the errors.
        /// </summary>
        internal static string ExportStudy(string studyUID, string folder)
        {
            string errors = "";
            try
            {
                string studyFolder = Path.Combine(Program.GetLocalArchivePath(), studyUID);
                string[] seriesFolders = Directory.GetDirectories(studyFolder, "*", SearchOption.AllDirectories);
                Array.Sort(seriesFolders, StringComparer.Ordinal);
                string dicomFolder = Path.Combine(folder, "DICOM");
                int st = 0;
                while (Directory.Exists(Path.Combine(dicomFolder, string.Format("ST{0:D6}", st))))
                    st++;
                string stFolder = Path.Combine(dicomFolder, string.Format("ST{0:D6}", st));
                int se = 0;
                // Files right in the study folder (no series UID) make a series of their own.
                foreach (string series in new string[] { studyFolder }.Concat(seriesFolders))
                {
                    string[] files = Directory.GetFiles(series);
                    if (files.Length == 0)
                        continue;
                    Array.Sort(files, StringComparer.Ordinal);
                    string seFolder = Path.Combine(stFolder, string.Format("SE{0:D6}", se++));
                    Directory.CreateDirectory(seFolder);
                    for (int im = 0; im < files.Length; im++)
                        File.Copy(files[im], Path.Combine(seFolder, string.Format("IM{0:D6}", im)));
                }

                if (Program.config.GetBooleanValue("CopyViewer"))
                {
                    foreach (string file in ViewerFiles)
                    {
                        string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
                        if (File.Exists(source))
                            File.Copy(source, Path.Combine(folder, file), true);
                        else
                            errors += "'" + source + "' not found\r\n";
                    }
                }

                new DCXDICOMDIRClass().CreateDICOMDIR(folder);
            }
            catch (Exception ex)
            {
                errors += ex.Message;
            }
            return errors;
        }
    }
}
