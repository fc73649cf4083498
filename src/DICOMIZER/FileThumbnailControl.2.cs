using System.Management;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using DICOMViewerDAL.Entities;
using DICOMViewControlLibrary;
using DICOMViewLibrary;
using System.Windows.Forms.VisualStyles;


namespace DICOMIZER
{
    /// <summary>
    /// Each handler receives the thumbnail that raised it, so one handler can serve many controls.
    /// </summary>
    public delegate void EditComment(FileThumbnailControl fromControl);
    public delegate void DisplayFile(FileThumbnailControl fromControl);
    public delegate void DeleteFileFromList(FileThumbnailControl fromControl);


}
