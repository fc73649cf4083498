using System;
using DICOMCommon;

namespace MODALIZER
{
    public delegate void OnAcquisitionProcessEnd(bool filesAcquired);

    /// <summary>Runs the external acquisition program (EXAP) for a patient.</summary>
    public class EXAPAcquisition
    {
        public string PathToExternalExecutable = "";
        public string InputFolder = "";
        public ProcedureInfo InputPatientInfo;
        public string OutputFolder = "";
        public OnAcquisitionProcessEnd OnAcquisitionProcessEndHandler;

        public EXAPAcquisition(string templatePath)
        {
            throw new NotImplementedException("[acquire-convert]");
        }

        public void StartAcquisitionProcess()
        {
            throw new NotImplementedException("[acquire-convert]");
        }
    }
}
