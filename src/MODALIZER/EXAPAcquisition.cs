using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using DICOMCommon;

namespace MODALIZER
{
    public delegate void OnAcquisitionProcessEnd(bool filesAcquired);

    /// <summary>
    /// Runs the external acquisition program (EXAP) for a patient: the patient data file, made
    /// from the template, is written into InputFolder, and the program is started with that file
    /// and OutputFolder as its arguments. When it exits, OnAcquisitionProcessEndHandler is called
    /// on the thread that started it, telling whether OutputFolder holds any file.
    /// </summary>
    public class EXAPAcquisition
    {
        public string PathToExternalExecutable = "";
        public string InputFolder = "";
        public ProcedureInfo InputPatientInfo;
        public string OutputFolder = "";
        public OnAcquisitionProcessEnd OnAcquisitionProcessEndHandler;

        private string _TemplatePath;
        private string _Template = null;
        private SynchronizationContext _Context;

        /// <summary>A missing template is reported by StartAcquisitionProcess.</summary>
        public EXAPAcquisition(string templatePath)
        {
            _TemplatePath = FindFile(templatePath);
            if (File.Exists(_TemplatePath))
                _Template = File.ReadAllText(_TemplatePath);
        }

        /// <summary>
        /// An empty program setting starts the built-in EXAP, and an empty input folder means the
        /// temp folder. Throws when the template is missing or the program can't be started.
        /// </summary>
        public void StartAcquisitionProcess()
        {
            if (_Template == null)
                throw new FileNotFoundException("EXAP template " + _TemplatePath + " was not found");

            string inputFolder = InputFolder == "" ? Path.GetTempPath() : NativePath(InputFolder);
            string outputFolder = NativePath(OutputFolder);
            Directory.CreateDirectory(inputFolder);
            Directory.CreateDirectory(outputFolder);
            string patientFile = Path.Combine(inputFolder, "PatientData.xml");
            File.WriteAllText(patientFile, FillTemplate(outputFolder), Encoding.UTF8);

            string exe = PathToExternalExecutable == "" ? "BuiltInEXAP.exe" : PathToExternalExecutable;
            Process p = new Process();
            p.StartInfo = new ProcessStartInfo(FindFile(exe), "\"" + patientFile + "\" \"" + outputFolder + "\"");
            p.StartInfo.UseShellExecute = false;
            p.EnableRaisingEvents = true;
            p.Exited += Process_Exited;
            _Context = SynchronizationContext.Current;
            p.Start();
        }

        private void Process_Exited(object sender, EventArgs e)
        {
            ((Process)sender).Dispose();
            string outputFolder = NativePath(OutputFolder);
            bool filesAcquired = Directory.Exists(outputFolder)
                && Directory.GetFiles(outputFolder, "*.*", SearchOption.AllDirectories).Length > 0;
            if (OnAcquisitionProcessEndHandler == null)
                return;
            if (_Context != null)
                _Context.Post(state => OnAcquisitionProcessEndHandler(filesAcquired), null);
            else
                OnAcquisitionProcessEndHandler(filesAcquired);
        }

        private string FillTemplate(string outputFolder)
        {
            ProcedureInfo pi = InputPatientInfo;
            StringBuilder sb = new StringBuilder(_Template);
            Fill(sb, "PatientID", pi.PatientInfo.Patient_ID);
            Fill(sb, "PatientName", pi.PatientInfo.Patient_Name);
            Fill(sb, "PatientBirthDate", pi.PatientInfo.PatientBirthDate);
            Fill(sb, "PatientSex", pi.PatientInfo.PatientSex);
            Fill(sb, "AccessionNumber", pi.AccNo);
            Fill(sb, "StudyInstanceUID", pi.StudyInstanceUID);
            Fill(sb, "StudyDate", pi.StudyDate);
            Fill(sb, "StudyTime", pi.StudyTime);
            Fill(sb, "Modality", pi.Modality);
            Fill(sb, "RequestedProcedureID", pi.RequestedProcedureID);
            Fill(sb, "RequestedProcedureDescription", pi.RequestedProcedureDescription);
            Fill(sb, "ScheduledProcedureStepID", pi.ScheduledProcedureStepID);
            Fill(sb, "ScheduledProcedureStepDescription", pi.ScheduledProcedureStepDescription);
            Fill(sb, "ReferringPhysiciansName", pi.ReferringPhysiciansName);
            Fill(sb, "StationName", pi.StationName);
            Fill(sb, "OutputFolder", outputFolder);
            return sb.ToString();
        }

        private static void Fill(StringBuilder sb, string name, string value)
        {
            sb.Replace("{" + name + "}", SecurityElement.Escape(value ?? ""));
        }

        /// <summary>
        /// A relative path found in the working folder, else next to this program; otherwise it
        /// is left as given (a program is then looked for on the PATH).
        /// </summary>
        private static string FindFile(string path)
        {
            path = NativePath(path);
            if (Path.IsPathRooted(path))
                return path;
            if (File.Exists(path))
                return Path.GetFullPath(path);
            string besideExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            return File.Exists(besideExe) ? besideExe : path;
        }

        /// <summary>Windows separators as this system's, for paths handed to other programs.</summary>
        private static string NativePath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }
}
