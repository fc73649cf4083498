using System;
using System.Windows.Forms;

namespace DICOMViewControlLibrary
{
    /// <summary>Asks for a remote certificate's thumbprint.</summary>
    public class AddCerThumbForm : Form
    {
        public string CertThumbnail
        {
            get { throw new NotImplementedException("[worklist]"); }
        }
    }
}
