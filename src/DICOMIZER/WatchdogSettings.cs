/*
 * Enumerations for deletion condition and delay; here Stored is 0 and Commited is 1, the reverse
 * of DeleteIfModes.
 */
using System.Xml.Serialization;

namespace DICOMIZER
{
    public enum DeleteIfMode
    {
        Stored,
        Commited,
        Always,
    }
    public enum DeleteAfterMode
    {
        Never,
        OneDay,
        OneWeek,
        OneMonth,
    }
}
