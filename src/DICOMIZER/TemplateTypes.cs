/*
 * Enumeration of template kinds, valued 0 through 4 in declaration order.
 */
using System.Drawing;
using System.Windows.Forms;

using DICOMViewControlLibrary;
using DICOMViewerDAL;


namespace DICOMIZER
{
    public enum TemplateTypes
    {
        Common,
        Image,
        PDF,
        Video,
        SR
    }
}
