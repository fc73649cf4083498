/*
 * Declares the enum choices for a conversion and a class that carries them as public fields with
 * no logic. Every string field starts as an empty string, so it is never null unless someone sets
 * it so.
 */
namespace DICOMIZERInterfaces
{
    public enum ConversionAction
    {
        Export,
        Send,
    }

    public enum ConversionFormat
    {
        dcmFF,
    }

    public enum ReportFormat
    {
        Basic,
    }

    /// <summary>How DICOMFileWriter converts a procedure's media.</summary>
    public class ConversionParameters
    {
        /// <summary>
        /// An enum field that is never set holds its zero value, which is the first declared
        /// member: Export, dcmFF or Basic.
        /// </summary>
        public ConversionAction conversionAction;
        public ConversionFormat convFormat;
        public int compressionQuality;
        public ReportFormat repFormat;
        public string outputFolder = "";
        public bool isMultiframe;
        public bool useLocalArchive;
        public bool useTemplate;
        public string templatePath = "";
        public string imageTemplatePath = "";
        public string PDFTemplatePath = "";
        public string videoTemplatePath = "";
        public string SRTemplatePath = "";
        public bool useUnicode;
    }
}
