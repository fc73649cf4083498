/*
 * Contract for a wizard page that steps forward and back and supplies its caption.
 */
using System.Windows.Forms;

using DICOMViewControlLibrary;
using DICOMViewerDAL;


namespace DICOMIZER
{
    public interface IWizardForm
    {
        void Next();
        void Back();  
        /// <summary>
        /// Returns the caption text; the ref flag lets the page also set whether Cancel shows.
        /// </summary>
        string GetMainCaption(ref bool ShowCancel);
    };
}
