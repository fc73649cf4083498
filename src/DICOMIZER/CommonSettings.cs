using System.Windows.Forms;
using System.Xml.Serialization;

using DICOMViewControlLibrary;

namespace DICOMIZER
{
    public enum DeleteIfModes
    {
        CommittedSuccessfully,
        StoredSuccessfully,
        /// <summary>
        /// Always is set to 3, leaving 2 unused, so its value differs from DeleteIfMode.Always,
        /// which is 2.
        /// </summary>
        Always = 3,
    }
    public enum DeleteAfterModes
    {
        Never,
        OneDay,
        OneWeek,
        OneMonth,
    }


}
