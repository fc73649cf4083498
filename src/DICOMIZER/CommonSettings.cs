/*
 * Enumerations for when a file may be deleted and how long to wait first; values count up from
 * zero in declaration order.
 */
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
        /// The explicit 2 is the same value it would get anyway as the third member.
        /// </summary>
        Always = 2,
    }
    public enum DeleteAfterModes
    {
        Never,
        OneDay,
        OneWeek,
        OneMonth,
    }


}
